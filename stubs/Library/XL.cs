// Stand-in for the maker's shared library, namespace AddinExpress.AddIns.XL: helpers over Excel's
// application, worksheets, ranges and cell values. That library cannot be had; this is a small
// working replacement written from the add-in's calls, over Excel's interop types.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;

namespace AddinExpress.AddIns.XL
{
    /// <summary>Excel versions by their major version number; exNone is a version not supported.</summary>
    public enum ExcelVersion
    {
        exNone = 0,
        ex2007 = 12,
        ex2010 = 14,
        ex2013 = 15,
        ex2016 = 16
    }

    /// <summary>The Excel application the add-in runs in, as adxExcelUtils.Application gives it.</summary>
    public class adxExcelApplication
    {
        private readonly _Application excelApplication;
        private readonly CultureInfo systemStartupCulture;

        internal adxExcelApplication(_Application excelApplication)
        {
            this.excelApplication = excelApplication;
            this.systemStartupCulture = CultureInfo.CurrentCulture;
        }

        public _Application excelApp
        {
            get { return excelApplication; }
        }

        /// <summary>The culture the add-in started in, before it switched to excelCulture.</summary>
        public CultureInfo SystemStartupCulture
        {
            get { return systemStartupCulture; }
        }

        /// <summary>
        /// A writable copy of the start-up culture whose number separators are Excel's own when
        /// Excel does not use the system separators.
        /// </summary>
        public CultureInfo excelCulture
        {
            get
            {
                CultureInfo culture = (CultureInfo)systemStartupCulture.Clone();
                if (excelApplication != null && !excelApplication.UseSystemSeparators)
                {
                    culture.NumberFormat.NumberDecimalSeparator = excelApplication.DecimalSeparator;
                    culture.NumberFormat.NumberGroupSeparator = excelApplication.ThousandsSeparator;
                }
                return culture;
            }
        }

        /// <summary>The version of Excel, exNone for one older than Excel 2007 or unknown.</summary>
        public ExcelVersion appVersion
        {
            get
            {
                double version;
                if (excelApplication == null || !double.TryParse(excelApplication.Version, NumberStyles.Float, CultureInfo.InvariantCulture, out version))
                    return ExcelVersion.exNone;
                int major = (int)version;
                if (major >= (int)ExcelVersion.ex2016)
                    return ExcelVersion.ex2016;
                return Enum.IsDefined(typeof(ExcelVersion), major) ? (ExcelVersion)major : ExcelVersion.exNone;
            }
        }

        public object ActiveSheet
        {
            get { return excelApplication.ActiveSheet; }
        }

        public Workbook ActiveWorkbook
        {
            get { return excelApplication.ActiveWorkbook; }
        }

        public Workbooks Workbooks
        {
            get { return excelApplication.Workbooks; }
        }

        /// <summary>The cells two ranges share, or null when they share none.</summary>
        public Range Intersect(Range range1, Range range2)
        {
            return excelApplication.Intersect(range1, range2);
        }

        /// <summary>Whether copied cells wait to be pasted; setting false ends the copy mode.</summary>
        public bool CutCopyMode
        {
            get { return excelApplication.CutCopyMode != 0; }
            set { excelApplication.CutCopyMode = value ? XlCutCopyMode.xlCopy : 0; }
        }

        public string ConvertToString(object value)
        {
            return value.ConvertToString();
        }
    }

    /// <summary>The Excel application of the add-in, and conversions of cell values.</summary>
    public static class adxExcelUtils
    {
        private static adxExcelApplication application;

        /// <summary>The Excel application given to Initialize, null before.</summary>
        public static adxExcelApplication Application
        {
            get { return application; }
        }

        public static void Initialize(_Application excelApplication, object addinModule)
        {
            application = new adxExcelApplication(excelApplication);
        }

        /// <summary>Frees the Excel objects no longer referenced after a long task.</summary>
        public static void ReleaseMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>A cell value as text in the current culture; an empty cell gives "".</summary>
        public static string ConvertToString(this object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>Releases Excel's COM objects.</summary>
    public static class adxUtils
    {
        /// <summary>Releases the object when it is a COM object; anything else is left alone.</summary>
        public static void ReleaseComObject(object obj)
        {
            if (obj != null && Marshal.IsComObject(obj))
                Marshal.ReleaseComObject(obj);
        }
    }

    /// <summary>Worksheet checks.</summary>
    public static class adxWorksheetUtils
    {
        internal const string ProtectedSheetMessage = "The worksheet is protected. Unprotect it and try again.";

        /// <summary>Whether a sheet is a worksheet (and not a chart sheet).</summary>
        public static bool IsWorksheet(object sheet)
        {
            return sheet is Worksheet;
        }

        /// <summary>Whether the cells of a worksheet are protected; a warning says so when asked.</summary>
        public static bool IsProtected(Worksheet sheet, bool showMessage, string title, Icon icon)
        {
            if (!sheet.ProtectContents)
                return false;
            if (showMessage)
                AddinExpress.AddIns.Common.Messages.ShowWarning(icon, ProtectedSheetMessage, title);
            return true;
        }
    }

    /// <summary>Ranges by address and back, counts, emptiness, tables, merged cells and selection.</summary>
    public static class adxRangeUtils
    {
        /// <summary>
        /// The range of an A1 address such as "$A$1:$B$4,$D$2", "Sheet1!$A$1:$B$4,$D$2" or "[Book1]Sheet1!$A$1".
        /// Without a sheet name the address is on the active sheet; a sheet name stays in force
        /// for the areas after it. A wrong address throws.
        /// </summary>
        public static Range RangeByAddressLocal(string address)
        {
            _Application app = adxExcelUtils.Application.excelApp;
            Range result = null;
            string sheetPrefix = string.Empty;
            foreach (string part in splitAreas(address))
            {
                string area = part.Trim();
                int bang = area.LastIndexOf('!');
                if (bang >= 0)
                    sheetPrefix = area.Substring(0, bang + 1);
                else
                    area = sheetPrefix + area;
                Range range = app.get_Range(area);
                result = result == null ? range : app.Union(result, range);
            }
            if (result == null)
                throw new ArgumentException("No range address.", "address");
            return result;
        }

        /// <summary>
        /// The absolute A1 address of a range, areas separated by commas; external puts the
        /// workbook and sheet before it ("[Book1]Sheet1!$A$1:$B$4,$D$2").
        /// </summary>
        public static string GetLocalAddress(Range range, bool external)
        {
            return range.get_Address(true, true, XlReferenceStyle.xlA1, external);
        }

        /// <summary>The number of cells of every area.</summary>
        public static int CellsCount(this Range range)
        {
            long count = 0;
            Areas areas = range.Areas;
            for (int i = 1; i <= areas.Count; i++)
                count += (long)RowsCount(areas[i]) * ColumnsCount(areas[i]);
            return (int)Math.Min(count, int.MaxValue);
        }

        /// <summary>The number of rows of the (first area of the) range.</summary>
        public static int RowsCount(Range range)
        {
            return range.Rows.Count;
        }

        /// <summary>The number of columns of the (first area of the) range.</summary>
        public static int ColumnsCount(Range range)
        {
            return range.Columns.Count;
        }

        /// <summary>Whether no used cell of the range holds a value.</summary>
        public static bool IsEmptyValuesRange(Range range)
        {
            Areas areas = range.Areas;
            for (int i = 1; i <= areas.Count; i++)
            {
                Range area = areas[i];
                Range used = adxExcelUtils.Application.Intersect(area, area.Worksheet.UsedRange);
                if (used == null)
                    continue;
                object value = CellValue.GetValue(used);
                object[,] values = value as object[,];
                if (values == null)
                {
                    if (!isEmpty(value))
                        return false;
                    continue;
                }
                foreach (object item in values)
                    if (!isEmpty(item))
                        return false;
            }
            return true;
        }

        /// <summary>Whether two ranges share cells; ranges on different sheets share none.</summary>
        public static bool IsIntersected(Range range1, Range range2)
        {
            if (!sameSheet(range1.Worksheet, range2.Worksheet))
                return false;
            return adxExcelUtils.Application.Intersect(range1, range2) != null;
        }

        /// <summary>Whether the range lies in a table that has a table style.</summary>
        public static bool HasTableStyle(this Range range)
        {
            ListObject table = GetListObject(range) as ListObject;
            return table != null && !string.IsNullOrEmpty(Convert.ToString(table.TableStyle));
        }

        /// <summary>Whether the range lies in a table (list object).</summary>
        public static bool HasListObject(Range range)
        {
            return GetListObject(range) != null;
        }

        /// <summary>The table (list object) the range lies in, or null.</summary>
        public static object GetListObject(Range range)
        {
            return range.ListObject;
        }

        /// <summary>Whether any cell of the range is merged.</summary>
        public static bool ContainsMergedCells(Range range)
        {
            Areas areas = range.Areas;
            for (int i = 1; i <= areas.Count; i++)
            {
                // MergeCells is false when no cell is merged, true when all are, null when some are.
                object merged = areas[i].MergeCells;
                if (!(merged is bool) || (bool)merged)
                    return true;
            }
            return false;
        }

        /// <summary>Activates the range's sheet and selects the range.</summary>
        public static void RangeSelect(Range range)
        {
            range.Worksheet.Activate();
            range.Select();
        }

        private static bool isEmpty(object value)
        {
            return value == null || (value is string && ((string)value).Length == 0);
        }

        private static bool sameSheet(Worksheet sheet1, Worksheet sheet2)
        {
            return sheet1.Name == sheet2.Name && ((Workbook)sheet1.Parent).Name == ((Workbook)sheet2.Parent).Name;
        }

        /// <summary>Splits an address at the commas that are not inside a quoted sheet name.</summary>
        private static List<string> splitAreas(string address)
        {
            List<string> areas = new List<string>();
            bool quoted = false;
            int start = 0;
            for (int i = 0; i < address.Length; i++)
            {
                if (address[i] == '\'')
                    quoted = !quoted;
                else if (address[i] == ',' && !quoted)
                {
                    areas.Add(address.Substring(start, i - start));
                    start = i + 1;
                }
            }
            areas.Add(address.Substring(start));
            return areas;
        }
    }

    /// <summary>The value of a cell or a block of cells.</summary>
    public static class CellValue
    {
        /// <summary>
        /// null for an empty cell, the value of a single cell, or a 1-based object[,] of the values
        /// of a block (of its first area). Dates come as DateTime.
        /// </summary>
        public static object GetValue(Range cell)
        {
            return cell.get_Value(Type.Missing);
        }
    }
}

namespace AddinExpress.AddIns.XL.Library
{
    /// <summary>The result of a timed run; the add-in names it but uses nothing of it.</summary>
    public class TimeResult
    {
    }
}
