using System;
using System.Globalization;
using System.Text;
using AddinExpress.AddIns.XL;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Changes the letter case of non-formula text cells; numbers are left alone. Letters follow the
    /// current culture, which the add-in sets to Excel's at startup.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class ChangeCase : DataManagerOperation
    {
        /// <summary>
        /// Upper and Lower change every letter. WordCapital capitalizes each word and lowers the other
        /// letters. CellCapital capitalizes the first letter of the cell and of each sentence in it.
        /// </summary>
        internal enum CaseType
        {
            Upper,
            Lower,
            WordCapital,
            CellCapital
        }

        private CaseType caseType;

        internal ChangeCase(DataManager dataManager, CaseType caseType) : base(dataManager)
        {
            this.caseType = caseType;
        }

        /// <summary>
        /// A sentence written all in capitals, or of several words each capitalized after the first,
        /// is lowered before its first letter is raised; otherwise its other letters are kept. So
        /// "GOOD DAY. see You Soon" becomes "Good day. See you soon", while "hello. we met in New York"
        /// becomes "Hello. We met in New York". The whitespace between sentences is kept as it is.
        /// </summary>
        private static string capitalizeSentences(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            int pos = 0;
            foreach (string sentence in SentenceCaseOperation.splitToSentences(value))
            {
                int start = value.IndexOf(sentence, pos, StringComparison.Ordinal);
                sb.Append(value, pos, start - pos);

                string text = sentence;
                if (SentenceCaseOperation.isAllUpper(text) || (text.IndexOf(' ') > 0 && SentenceCaseOperation.isEachWordCapitalized(text, true)))
                {
                    text = text.ToLower();
                }
                sb.Append(SentenceCaseOperation.capitalizeFirst(text));
                pos = start + sentence.Length;
            }
            sb.Append(value, pos, value.Length - pos);
            return sb.ToString();
        }

        private string changeCase(string value)
        {
            switch (this.caseType)
            {
                case CaseType.Upper:
                    return value.ToUpper();
                case CaseType.Lower:
                    return value.ToLower();
                case CaseType.WordCapital:
                    // ToTitleCase keeps words written all in capitals, hence the lowering first.
                    return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower());
                default:
                    return capitalizeSentences(value);
            }
        }

        internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
        {
            bool modified = false;

            if (CellValue.GetValue(cell) is string && !Convert.ToBoolean(cell.HasFormula))
            {
                string value = Convert.ToString(CellValue.GetValue(cell));
                if (value.Length > 0)
                {
                    string str = changeCase(value);
                    modified = !string.Equals(str, value, StringComparison.Ordinal);
                    if (modified)
                    {
                        result = CellHelper.SetCellValue(cell, str);
                    }
                }
            }

            return modified;
        }
    }
}
