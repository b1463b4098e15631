// A host standing in for Excel: it does Excel's part for the add-in and no more. It creates the
// in-memory Excel with one workbook (filled from a CSV file named on the command line), creates the
// add-in module as Excel would and connects it through the framework stand-in, then shows the
// add-in's ribbon tab, the active sheet and the task panes in one window (HostWindow).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Excel;

namespace TextToolkit.Example
{
    internal static class Program
    {
        /// <summary>
        /// example.exe [file.csv]: the rows of the file fill the first sheet from A1.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            ApplicationClass excel = new ApplicationClass();

            // Excel loads its add-ins (initialize, ribbon, startup complete) before it opens the
            // first workbook, whose activation the add-in then sees.
            AddinModule module = new AddinModule();
            ADXExcelHost.Connect(module, excel);

            Workbook workbook;
            if (args.Length > 0)
            {
                workbook = excel.Workbooks.Open(args[0]);
                fill((Worksheet)workbook.Worksheets[1], readCsv(File.ReadAllText(args[0])));
            }
            else
                workbook = excel.Workbooks.Add();

            System.Windows.Forms.Application.Run(new HostWindow(excel, module, workbook));
        }

        /// <summary>
        /// Writes the rows from A1 as Excel opens a CSV file: text that reads as a number becomes a
        /// number.
        /// </summary>
        private static void fill(Worksheet sheet, List<List<string>> rows)
        {
            int columns = 0;
            foreach (List<string> row in rows)
                columns = Math.Max(columns, row.Count);
            if (columns == 0)
                return;
            object[,] values = new object[rows.Count, columns];
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < columns; c++)
                    values[r, c] = c < rows[r].Count ? rows[r][c] : "";
            sheet.get_Range("A1").get_Resize(rows.Count, columns).Value = values;
        }

        /// <summary>
        /// Splits CSV text into rows of fields: comma separated, fields in double quotes may hold
        /// commas, line breaks and doubled quotes.
        /// </summary>
        private static List<List<string>> readCsv(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch != '"')
                        field.Append(ch);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        field.Append(text[++i]);
                    else
                        quoted = false;
                }
                else if (ch == '"')
                    quoted = true;
                else if (ch == ',' || ch == '\n')
                {
                    row.Add(field.ToString());
                    field.Clear();
                    if (ch == '\n')
                    {
                        rows.Add(row);
                        row = new List<string>();
                    }
                }
                else if (ch != '\r')
                    field.Append(ch);
            }
            if (field.Length > 0 || row.Count > 0)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }
            return rows;
        }
    }
}
