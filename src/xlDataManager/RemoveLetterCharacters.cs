/*
 * Removes letters from constant cell values as a DataManagerOperation step. Process accepts a cell
 * whose value is a string, decimal or double and that has no formula, and converts the value to
 * text. The text is filtered by Exclude and written back only when something was removed.
 */
using System;
using System.Linq;
using System.Text;
using AddinExpress.AddIns.XL;
using Microsoft.Office.Interop.Excel;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class RemoveLetterCharacters : DataManagerOperation
    {
        internal RemoveLetterCharacters(DataManager dataManager)
            : base(dataManager)
        {
        }

        /// <summary>
        /// Keeps only the characters that Char.IsLetter rejects, so 'Ab-12c' becomes '-12'. Letters
        /// from every script are dropped, not just Latin ones.
        /// </summary>
        private string Exclude(string value)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (!Char.IsLetter(c))
                    sb.Append(c);
            }

            return sb.ToString();
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            // A number usually has no letters, but a double rendered in exponent form does: 1E+20
            // loses its E and becomes '1+20'.
            if (CellValue.GetValue(cell) is string || CellValue.GetValue(cell) is decimal || CellValue.GetValue(cell) is double)
            {
                if (!Convert.ToBoolean(cell.HasFormula))
                {
                    string value = Convert.ToString(CellValue.GetValue(cell));
                    if (value.Length > 0)
                    {
                        string str = Exclude(value);
                        // If no letter was found the cell is left alone, and result stays as
                        // passed in.
                        modified = !string.Equals(str, value, StringComparison.InvariantCulture);

                        if (modified)
                        {
                            result = CellHelper.SetCellValue(cell, str);
                        }
                    }
                }
            }

            return modified;
        }


    }
}
