/*
 * Strips combining accent marks from constant cell values as a DataManagerOperation step. Process
 * accepts a cell whose value is a string, decimal or double and that has no formula, and turns the
 * value into text. removeDiacritics decomposes that text, drops the marks and recomposes it. Only
 * changed text is written back through CellHelper.SetCellValue, and the return value tells whether
 * that happened.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using AddinExpress.AddIns.XL;
using Microsoft.Office.Interop.Excel;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class RemoveDiacritics : DataManagerOperation
    {
        internal RemoveDiacritics(DataManager DataManager) : base(DataManager)
        {
        }

        private static string removeDiacritics(string value)
        {
            // FormD splits a precomposed letter into a base letter plus a combining mark, so 'é'
            // becomes 'e' followed by U+0301. The loop drops the mark, and FormC rejoins whatever
            // combinations remain.
            string stFormD = value.Normalize(NormalizationForm.FormD);

            StringBuilder sb = new StringBuilder();

            foreach (char t in stFormD)
            {
                UnicodeCategory uc = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(t);
                if (uc != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(t);
                }
            }

            return (sb.ToString().Normalize(NormalizationForm.FormC));
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            if (CellValue.GetValue(cell) is string || CellValue.GetValue(cell) is decimal || CellValue.GetValue(cell) is double)
            {
                // Formula cells are skipped even when their computed value qualifies, so a formula
                // is never replaced by a constant.
                if (!Convert.ToBoolean(cell.HasFormula))
                {
                    string value = Convert.ToString(CellValue.GetValue(cell));

                    if (value.Length > 0)
                    {
                        string str = removeDiacritics(value);

                        // When the text is unchanged, as with plain ASCII, nothing is written,
                        // result keeps the caller's value and false is returned.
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
