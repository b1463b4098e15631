using System;
using System.Text;
using AddinExpress.AddIns.XL;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class RemoveCustomCharacters : DataManagerOperation
    {
        private string characters;

        internal RemoveCustomCharacters(DataManager dataManager, string characters) : base(dataManager)
        {
            this.characters = characters;
        }

        /// <summary>
        /// Drops every occurrence of each given character, whatever their order: "ab" turns "abcba"
        /// into "c".
        /// </summary>
        private string exclude(string value)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < value.Length; i++)
            {
                if (this.characters.IndexOf(value[i]) < 0)
                    sb.Append(value[i]);
            }

            return sb.ToString();
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            // Like the other Remove* operations, a number is filtered through its text and written
            // back as text when it changes.
            if (CellValue.GetValue(cell) is string || CellValue.GetValue(cell) is decimal || CellValue.GetValue(cell) is double)
            {
                if (!Convert.ToBoolean(cell.HasFormula))
                {
                    string value = Convert.ToString(CellValue.GetValue(cell));

                    if (value.Length > 0)
                    {
                        string str = exclude(value);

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
