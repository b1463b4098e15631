/*
 * Removes control and other listed invisible characters from constant cell values as a
 * DataManagerOperation step. Process accepts a cell whose value is a string, decimal or double and
 * that has no formula, and converts the value to text. The text is filtered by exclude and written
 * back through CellHelper.SetCellValue only when it changed. The method returns true exactly when
 * a write was attempted.
 */
using System;
using System.Linq;
using System.Text;
using AddinExpress.AddIns.XL;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class RemoveNonPrintingCharacters: DataManagerOperation
    {
        internal RemoveNonPrintingCharacters(DataManager dataManager) : base(dataManager)
	    {
	    }

        /// <summary>
        /// Keeps characters whose code is above 31, except 127, the unassigned control codes 129, 141,
        /// 143, 144 and 157, and 8203. Tab, line feed and carriage return are all below 32, so they
        /// are removed too.
        /// </summary>
        private string exclude(string value)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                // The test works on UTF-16 code units, so each half of a surrogate pair is checked
                // on its own, and both halves pass because their codes lie outside every excluded
                // value.
                int code = c;

                if (code > 31 && code != 127 && code != 129 && code != 141 && code !=143 && code != 144 && code != 157 && code != 8203 ) 
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            if (CellValue.GetValue(cell) is string || CellValue.GetValue(cell) is decimal || CellValue.GetValue(cell) is double)
            {
                if (!Convert.ToBoolean(cell.HasFormula))
                {
                    // A line break typed inside a cell is stripped here, so 'a', line feed, 'b'
                    // becomes 'ab'.
                    string value = Convert.ToString(CellValue.GetValue(cell));

                    if (value.Length > 0)
                    {
                        string str = exclude(value);

                        // Text with nothing to strip leaves the cell and result untouched.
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
