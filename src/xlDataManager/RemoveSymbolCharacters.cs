/*
 * Removes punctuation and symbol characters from constant cell values as a DataManagerOperation
 * step. Process accepts a cell whose value is a string, decimal or double and that has no formula,
 * and converts the value to text. The text is filtered by Exclude and saved back only when it
 * differs.
 */
using System;
using System.Linq;
using System.Text;
using AddinExpress.AddIns.XL;
using Microsoft.Office.Interop.Excel;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class RemoveSymbolCharacters: DataManagerOperation
    {
        internal RemoveSymbolCharacters(DataManager dataManager) : base(dataManager)
	    {
	    }

        /// <summary>
        /// Filters by Unicode category, so 'a-b $5!' becomes 'ab 5': the dash and the exclamation
        /// mark count as punctuation and the dollar sign as a symbol. Spaces, letters and digits
        /// stay.
        /// </summary>
        private string Exclude(string value)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (! Char.IsPunctuation(c) && ! Char.IsSymbol(c))
                    sb.Append(c);
            }

            return sb.ToString();
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            // Numbers lose their signs and separators here; with a '.' separator, -1.5 becomes the
            // text '15'.
            if (CellValue.GetValue(cell) is string || CellValue.GetValue(cell) is decimal || CellValue.GetValue(cell) is double)
            {
                if (!Convert.ToBoolean(cell.HasFormula))
                {
                    string value = Convert.ToString(CellValue.GetValue(cell));

                    if (value.Length > 0)
                    {
                        string str = Exclude(value);

                        // If the text is unchanged, nothing is written and false is returned.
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
