using System;
using System.Collections.Generic;
using System.Text;
using AddinExpress.AddIns.XL;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Replaces each of the given symbols with the replacement text. For example, the symbols "-" and
    /// "/" with "." turn "12-05/2020" into "12.05.2020".
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class CharSetToSymbol : DataManagerOperation
    {
        private List<string> symbols;
        private string replacement;

        internal CharSetToSymbol(DataManager dataManager, List<string> symbols, string replacement) : base(dataManager)
        {
            this.symbols = symbols;
            this.replacement = replacement;
        }

        /// <summary>
        /// One pass from left to right, so a replacement is never itself replaced again.
        /// </summary>
        private string replace(string value)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < value.Length)
            {
                string found = null;
                foreach (string symbol in this.symbols)
                {
                    if (!string.IsNullOrEmpty(symbol) && string.CompareOrdinal(value, i, symbol, 0, symbol.Length) == 0)
                    {
                        found = symbol;
                        break;
                    }
                }
                if (found != null)
                {
                    sb.Append(this.replacement);
                    i += found.Length;
                }
                else
                {
                    sb.Append(value[i]);
                    i++;
                }
            }
            return sb.ToString();
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            // As with the other conversions of the panel, a number is handled through its text, and
            // it is written back as text only when a symbol was found in it.
            if (CellValue.GetValue(cell) is string || CellValue.GetValue(cell) is decimal || CellValue.GetValue(cell) is double)
            {
                if (!Convert.ToBoolean(cell.HasFormula) && this.symbols != null)
                {
                    string value = Convert.ToString(CellValue.GetValue(cell));
                    if (value.Length > 0)
                    {
                        string str = replace(value);
                        modified = !string.Equals(str, value, StringComparison.Ordinal);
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
