/*
 * Removes digit characters from constant cell values as a DataManagerOperation step. Process
 * accepts a cell whose value is a string, decimal or double and that has no formula, and converts
 * the value to text. The output of exclude is written back only if it differs.
 */
using System;
using System.Linq;
using System.Text;
using AddinExpress.AddIns.XL;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class RemoveDigitalCharacters: DataManagerOperation
    {
        internal RemoveDigitalCharacters(DataManager dataManager)
            : base(dataManager)
        {
        }

        /// <summary>
        /// Keeps only the characters that Char.IsDigit rejects, so 'A1-2b' becomes 'A-b'.
        /// Char.IsDigit also matches decimal digits from other scripts.
        /// </summary>
        private string exclude(string value)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];

                if (!Char.IsDigit(c))
                    sb.Append(c);
            }

            return sb.ToString();
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            // Numbers are turned into text under the current culture, so 12.5 becomes '.' alone,
            // and that string is what reaches SetCellValue.
            if (CellValue.GetValue(cell) is string || CellValue.GetValue(cell) is decimal || CellValue.GetValue(cell) is double)
            {
                if (!Convert.ToBoolean(cell.HasFormula))
                {
                    string value = Convert.ToString(CellValue.GetValue(cell));

                    // Empty text is skipped, which leaves result as the caller set it and returns
                    // false.
                    if (value.Length > 0)
                    {
                        string str = exclude(value);

                        modified = !string.Equals(str, value, StringComparison.InvariantCulture);

                        if (modified)
                        {
                            // save the cell value
                            result = CellHelper.SetCellValue(cell, str);
                        }
                    }
                }
            }

            return modified;
        }
    }
}
