using System;
using AddinExpress.AddIns.XL;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Replaces each line break in a text cell ("\r\n", "\n" or "\r") with the replacement text, so
    /// "a\nb" becomes "a; b" with "; ".
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class CarriageReturnToSymbol : DataManagerOperation
    {
        private string replacement;

        internal CarriageReturnToSymbol(DataManager dataManager, string replacement) : base(dataManager)
        {
            this.replacement = replacement;
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            if (CellValue.GetValue(cell) is string && !Convert.ToBoolean(cell.HasFormula))
            {
                string value = Convert.ToString(CellValue.GetValue(cell));
                // "\r\n" goes first, so a Windows line break gives one replacement, not two.
                string str = value.Replace("\r\n", this.replacement).Replace("\n", this.replacement).Replace("\r", this.replacement);
                modified = !string.Equals(str, value, StringComparison.Ordinal);
                if (modified)
                {
                    result = CellHelper.SetCellValue(cell, str);
                }
            }

            return modified;
        }
    }
}
