using System;
using System.Globalization;
using System.Text;
using AddinExpress.AddIns.XL;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Turns numbers stored as text into numbers: spaces, non-breaking spaces, apostrophes and group
    /// separators are dropped, and the rest is read with the given decimal separator. For example, with
    /// "," as decimal and "." as group separator, "1.234,5" becomes 1234.5. Text that is not a number
    /// afterwards is left as it is.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class TextToNumber : DataManagerOperation
    {
        private NumberFormatInfo numberFormat;

        internal TextToNumber(DataManager dataManager, string decimalSeparator, string groupSeparator) : base(dataManager)
        {
            this.numberFormat = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
            this.numberFormat.NumberDecimalSeparator = decimalSeparator;
            this.numberFormat.NumberGroupSeparator = groupSeparator;
        }

        private bool tryConvert(string value, out double number)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                // Char.IsWhiteSpace covers the non-breaking spaces too.
                if (!Char.IsWhiteSpace(value[i]) && value[i] != '\'')
                {
                    sb.Append(value[i]);
                }
            }

            string text = sb.ToString();
            string groupSeparator = this.numberFormat.NumberGroupSeparator;
            if (groupSeparator.Trim().Length > 0 && groupSeparator != this.numberFormat.NumberDecimalSeparator)
            {
                text = text.Replace(groupSeparator, string.Empty);
            }

            // "NaN" and "Infinity" parse too, but they are words, not numbers.
            return Double.TryParse(text, NumberStyles.Float, this.numberFormat, out number)
                && !Double.IsNaN(number) && !Double.IsInfinity(number);
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            if (CellValue.GetValue(cell) is string && !Convert.ToBoolean(cell.HasFormula))
            {
                double number;
                modified = tryConvert(Convert.ToString(CellValue.GetValue(cell)), out number);
                if (modified)
                {
                    // A cell formatted as text would show the number as text again.
                    if (Convert.ToString(cell.NumberFormat) == "@")
                    {
                        cell.NumberFormat = "General";
                    }
                    result = CellHelper.SetCellValue(cell, (object)number);
                }
            }

            return modified;
        }
    }
}
