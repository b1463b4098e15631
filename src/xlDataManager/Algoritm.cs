/*
 * Defines per-cell text operations for Excel: counting characters, counting chosen characters,
 * counting words, and extracting the leading, trailing, positional, before- or after-text, or
 * numeric part of a value. Each subclass of AlgoritmBase offers its operation two ways.
 * ProcessToValue computes the result in C# from a cell value, and ProcessToFormula returns an R1C1
 * formula that reads the cell one column to the left (RC[-1]) so Excel computes it instead.
 * GetDestinationNumberFormat gives the number format the destination cell needs for each mode.
 * While ProcessOnlyVisibleRows is true, its default, every subclass except TestAlgoritm returns
 * null for rows passed as not visible.
 */
using AddinExpress.AddIns.XL;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace AddinExpress.AddIns.xlDataManager
{
    [ComVisible(false)]
    class AlgoritmBase
    {
        /// <summary>
        /// Excel's Text number format, so computed values are stored as literal text rather than
        /// reinterpreted as numbers or dates.
        /// </summary>
        public static string TextNumberFormat = "@";
        /// <summary>
        /// Excel's General format, which lets a written formula be evaluated instead of being kept
        /// as text.
        /// </summary>
        public static string GeneralNumberFormat = "General";
        /// <summary>
        /// When true, the subclasses return null instead of a result for any row passed with
        /// visible set to false.
        /// </summary>
        public bool ProcessOnlyVisibleRows;

        public AlgoritmBase()
            : base()
        {
            ProcessOnlyVisibleRows = true;
        }

        /// <summary>
        /// Base behaviour returns null for any input; each subclass overrides it with its own
        /// computation.
        /// </summary>
        public virtual object ProcessToValue(object value, bool visible)
        {
            return null;
        }

        public virtual object ProcessToFormula(object value, bool visible)
        {
            return null;
        }

        /// <summary>
        /// Formulas need General so Excel evaluates them, while plain results get the Text format
        /// so extracted strings such as "007" keep their exact characters.
        /// </summary>
        public virtual string GetDestinationNumberFormat(bool isFormula)
        {
            if (isFormula)
                return GeneralNumberFormat;

            return TextNumberFormat;
        }

    }
    [ComVisible(false)]
    class CountCharactersAlgoritm : AlgoritmBase
    {
        /// <summary>
        /// Counts the characters of the value's string form, for example 5 for "hello".
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            // A null value is checked before visibility, so it yields an empty string even on a
            // hidden row.
            if (value == null)
                return string.Empty;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string stringValue = value.ConvertToString();
            if (string.IsNullOrEmpty(stringValue))
                return 0;

            return stringValue.Length;
        }

        public override object ProcessToFormula(object value, bool visible)
        {
            if (ProcessOnlyVisibleRows && !visible)
                return null;

            // R1C1 reference to the cell one column to the left in the same row.
            return "=LEN(RC[-1])";
        }

        /// <summary>
        /// The result is a count, so General is used in both modes.
        /// </summary>
        public override string GetDestinationNumberFormat(bool isFormula)
        {
            return GeneralNumberFormat;
        }
    }
    [ComVisible(false)]
    class CountFollowingCharacters : AlgoritmBase
    {
        /// <summary>
        /// The set of characters whose occurrences are summed; each entry is counted separately.
        /// </summary>
        string _characters = string.Empty;

        public CountFollowingCharacters(string characters)
            : base()
        {
            _characters = characters;
        }

        /// <summary>
        /// Sums, over each character in _characters, how many times it occurs in the value,
        /// comparing chars exactly. For characters "a" and value "abca" the result is 2.
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            if (value == null)
                return string.Empty;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string stringValue = value.ConvertToString();
            if (string.IsNullOrEmpty(stringValue))
                return 0;

            return _characters.Sum(c =>
                stringValue.Count(f => f == c)
            );
        }

        public override object ProcessToFormula(object value, bool visible)
        {
            if (ProcessOnlyVisibleRows && !visible)
                return null;

            return BuildFormula(value);
        }

        /// <summary>
        /// Builds n*LEN(cell) minus one LEN(SUBSTITUTE(...)) term per character, where n is the
        /// number of characters. Each term equals the length minus that character's occurrences, so
        /// the difference is the total count. For "a" and "abca": 1*4 - LEN("bc") = 2.
        /// </summary>
        public object BuildFormula(object value)
        {
            string formula = string.Empty;

            foreach (var character in _characters)
            {
                // The quote-doubled form is used only by the final else branch.
                var strChar = (character == '"' ? "\"\"" : character + "");
                // Letters are removed in both their lower and upper case, so the formula counts a
                // letter whatever its case.
                if (char.IsLetter(character))
                {
                    var anotherCaseLetter = (char.IsLower(character) ? char.ToUpper(character) : char.ToLower(character));
                    formula += string.Format("LEN(SUBSTITUTE(SUBSTITUTE(RC[-1],\"{0}\",\"\"),\"{1}\",\"\"))-", character, anotherCaseLetter);
                }
                else if (character == '"')
                {
                    // excel-specific replacements
                    formula += string.Format("LEN(SUBSTITUTE(RC[-1],\"\"\"\",\"\"))-");
                }
                else
                {
                    formula += string.Format("LEN(SUBSTITUTE(RC[-1],\"{0}\",\"\"))-", strChar);
                }
            }

            // Remove drops the trailing minus sign left by the last appended term.
            return string.Format("={0}*LEN(RC[-1])-{1}", _characters.Length, formula.Remove(formula.Length - 1));
        }

        public override string GetDestinationNumberFormat(bool isFormula)
        {
            return GeneralNumberFormat;
        }
    }
    [ComVisible(false)]
    class CountWordsAlgoritm : AlgoritmBase
    {
        /// <summary>
        /// Counts words as the non-empty pieces left after splitting on spaces, periods,
        /// semicolons, commas, colons, tabs, carriage returns and line feeds.
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            if (value == null)
                return string.Empty;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string stringValue = value.ConvertToString();

            if (string.IsNullOrEmpty(stringValue))
                return 0;

            Regex delimeters = new Regex(@"[ ]+|[.]+|[;]+|[,]+|[:]+|[\t]+|[\r]+|[\n]+");
            // Each run of one delimiter becomes a single line feed. Adjacent runs of different
            // delimiters produce empty pieces, which the count below skips. "Hello, world."
            // becomes "Hello\n\nworld\n", giving 2.
            string parsedValue = delimeters.Replace(stringValue, "\n");
            string[] words = parsedValue.Split('\n');

            return words.Count(c => !string.IsNullOrEmpty(c));
        }

        public override object ProcessToFormula(object value, bool visible)
        {
            if (ProcessOnlyVisibleRows && !visible)
                return null;

            // Counts the spaces, periods, semicolons, commas and colons left after TRIM and adds
            // one. Each nested SUBSTITUTE strips one of them ({1} to {5}) by replacing it with ""
            // ({0}). For "a b c": 5 - 3 + 1 = 3.
            return string.Format("=LEN(TRIM(RC[-1]))-LEN(SUBSTITUTE(SUBSTITUTE(SUBSTITUTE(SUBSTITUTE(SUBSTITUTE(TRIM(RC[-1]),{1},{0}),{2},{0}),{3},{0}),{4},{0}),{5},{0}))+1", "\"\"", "\" \"", "\".\"", "\";\"", "\",\"", "\":\"");
        }

        public override string GetDestinationNumberFormat(bool isFormula)
        {
            return GeneralNumberFormat;
        }
    }
    [ComVisible(false)]
    class ExtractFirstCharactersAlgoritm : AlgoritmBase
    {
        int _count;

        public ExtractFirstCharactersAlgoritm(int count)
            : base()
        {
            _count = count;
        }

        /// <summary>
        /// Returns at most _count leading characters; a shorter string is returned whole.
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            if (value == null)
                return string.Empty;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string stringValue = value.ConvertToString();
            if (string.IsNullOrEmpty(stringValue))
                return string.Empty;

            return stringValue.Substring(0, Math.Min(_count, stringValue.Length));
        }

        public override object ProcessToFormula(object value, bool visible)
        {
            if (ProcessOnlyVisibleRows && !visible)
                return null;

            return string.Format("=LEFT(RC[-1],{0})", _count);
        }

        /// <summary>
        /// Extracted text keeps the Text format so the characters are stored unchanged.
        /// </summary>
        public override string GetDestinationNumberFormat(bool isFormula)
        {
            if (isFormula)
                return GeneralNumberFormat;

            return TextNumberFormat;
        }
    }
    [ComVisible(false)]
    class ExtractLastCharactersAlgoritm : AlgoritmBase
    {
        int _count;

        public ExtractLastCharactersAlgoritm(int count)
            : base()
        {
            _count = count;
        }

        /// <summary>
        /// Returns at most _count trailing characters. For "abcdef" and count 2, the start is 6 - 2
        /// = 4 and the length 2, giving "ef"; with count 10 the start clamps to 0 and the whole
        /// string is returned.
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            if (value == null)
                return string.Empty;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string stringValue = value.ConvertToString();
            if (string.IsNullOrEmpty(stringValue))
                return string.Empty;

            return stringValue.Substring(Math.Max(0, stringValue.Length - _count), Math.Min(stringValue.Length, _count));
        }

        public override object ProcessToFormula(object value, bool visible)
        {
            if (ProcessOnlyVisibleRows && !visible)
                return null;

            return string.Format("=RIGHT(RC[-1],{0})", _count);
        }

        public override string GetDestinationNumberFormat(bool isFormula)
        {
            if (isFormula)
                return GeneralNumberFormat;

            return TextNumberFormat;
        }
    }
    [ComVisible(false)]
    class ExtractBeforeTextAlgoritm : AlgoritmBase
    {
        string _substring = string.Empty;

        public ExtractBeforeTextAlgoritm(string substring)
            : base()
        {
            _substring = substring;
        }

        /// <summary>
        /// Returns the part before the first case-insensitive match of _substring, using the
        /// current culture's comparison.
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            if (value == null)
                return string.Empty;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string stringValue = value.ConvertToString();
            if (string.IsNullOrEmpty(stringValue))
                return string.Empty;

            var indexOf = stringValue.IndexOf(_substring, 0, StringComparison.CurrentCultureIgnoreCase);
            // Both a missing match (-1) and a match at the very start (0) give an empty string.
            // For "key=value" and "=" the index is 3, giving "key".
            if (indexOf <= 0)
                return string.Empty;

            return stringValue.Substring(0, Math.Max(indexOf, 0));
        }

        public override object ProcessToFormula(object value, bool visible)
        {
            if (ProcessOnlyVisibleRows && !visible)
                return null;

            // Quotes are doubled so the substring can sit inside an Excel string literal.
            string escapedSubstring = (_substring ?? string.Empty).Replace("\"", "\"\"");
            // SEARCH is case-insensitive; when the text is not found it raises an error that
            // IFERROR turns into an empty string.
            return string.Format("=IFERROR(LEFT(RC[-1],SEARCH(\"{0}\",RC[-1])-1),\"\")", escapedSubstring);
        }

        public override string GetDestinationNumberFormat(bool isFormula)
        {
            if (isFormula)
                return GeneralNumberFormat;

            return TextNumberFormat;
        }
    }
    [ComVisible(false)]
    class ExtractAfterTextAlgoritm : AlgoritmBase
    {
        string _substring = string.Empty;

        public ExtractAfterTextAlgoritm(string substring)
            : base()
        {
            _substring = substring;
        }

        /// <summary>
        /// Returns the part after the first case-insensitive match of _substring.
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            if (value == null)
                return string.Empty;

            // This check runs before the visibility check, so an empty substring yields an empty
            // string even on hidden rows.
            if (string.IsNullOrEmpty(_substring))
                return string.Empty;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string stringValue = value.ConvertToString();
            if (string.IsNullOrEmpty(stringValue))
                return string.Empty;

            var indexOf = stringValue.IndexOf(_substring, 0, StringComparison.CurrentCultureIgnoreCase);
            if (indexOf < 0)
                return string.Empty;

            // For "key=value" and "=", the index is 3, so the result starts at 4 with length 9 - 3
            // - 1 = 5, giving "value".
            return stringValue.Substring(indexOf + _substring.Length, stringValue.Length - indexOf - _substring.Length);
        }

        public override object ProcessToFormula(object value, bool visible)
        {
            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string escapedSubstring = (_substring ?? string.Empty).Replace("\"", "\"\"");
            // The right-hand length is LEN - SEARCH - LEN(substring) + 1. For "key=value" and "="
            // that is 9 - 4 - 1 + 1 = 5, giving "value".
            return string.Format("=IFERROR(RIGHT({0}, LEN({1})- SEARCH(\"{2}\",{3}) - LEN(\"{4}\") + 1),\"\")",
                "RC[-1]", "RC[-1]", escapedSubstring, "RC[-1]", escapedSubstring);
        }

        public override string GetDestinationNumberFormat(bool isFormula)
        {
            if (isFormula)
                return GeneralNumberFormat;

            return TextNumberFormat;
        }
    }
    [ComVisible(false)]
    class ExtractNumbersAlgoritm : AlgoritmBase
    {
        /// <summary>
        /// Joins every run of digits in order and keeps a leading minus sign, returning the result
        /// as a string. "-12.5 kg" gives "125" and then "-125".
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            if (value == null)
                return string.Empty;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string stringValue = value.ConvertToString();

            if (string.IsNullOrEmpty(stringValue))
                return string.Empty;

            string[] integerParts = Regex.Matches(stringValue, @"\d+").Cast<Match>().Select(m => m.Value).ToArray();
            string result = string.Empty;
            foreach (string str in integerParts)
                result += str;

            if (stringValue[0] == '-')
                result = "-" + result;

            return result.Trim();
        }

        /// <summary>
        /// Unlike the other subclasses, a null value returns null here before the visibility check.
        /// </summary>
        public override object ProcessToFormula(object value, bool visible)
        {
            if (value == null)
                return null;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            // Returns an empty string when the cell has no digit: FIND then locates each digit
            // only in the appended "_0123456789", past LEN. Otherwise SUMPRODUCT combines the
            // cell's digits, in order, into one number. The doubled braces are string.Format
            // escapes for Excel's array constant.
            return string.Format("=IF(MIN(FIND({{0,1,2,3,4,5,6,7,8,9}},{0}&\"_0123456789\"))>LEN({0}), \"\",SUMPRODUCT(MID(0&{0},LARGE(INDEX(ISNUMBER(--MID({0},ROW(INDIRECT(\"$1:$\"&LEN({0}))),1))*ROW(INDIRECT(\"$1:$\"&LEN({0}))),0),ROW(INDIRECT(\"$1:$\"&LEN({0}))))+1,1)*10^ROW(INDIRECT(\"$1:$\"&LEN({0})))/10))", "RC[-1]");
        }

        public override string GetDestinationNumberFormat(bool isFormula)
        {
            return GeneralNumberFormat;
        }
    }
    [ComVisible(false)]
    class ExtractTextAtPositionAlgoritm : AlgoritmBase
    {
        /// <summary>
        /// One-based start position, matching Excel's MID.
        /// </summary>
        int _position;
        int _count;

        public ExtractTextAtPositionAlgoritm(int position, int count)
            : base()
        {
            _position = position;
            _count = count;
        }

        /// <summary>
        /// Positions below 1 or beyond the string's length give an empty string.
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            if (value == null)
                return string.Empty;

            if (ProcessOnlyVisibleRows && !visible)
                return null;

            string stringValue = value.ConvertToString();
            if (string.IsNullOrEmpty(stringValue))
                return string.Empty;

            if (_position > stringValue.Length)
                return string.Empty;

            if (_position < 1)
                return string.Empty;

            // _position is 1-based to match MID. For "abcdef" at position 3 with count 2, the
            // result is "cd".
            return stringValue.Substring(_position - 1,
                Math.Min(stringValue.Length - _position + 1, _count)
            );
        }

        public override object ProcessToFormula(object value, bool visible)
        {
            if (ProcessOnlyVisibleRows && !visible)
                return null;

            return string.Format("=MID(RC[-1],{0},{1})", _position, _count);
        }

        public override string GetDestinationNumberFormat(bool isFormula)
        {
            if (isFormula)
                return GeneralNumberFormat;

            return TextNumberFormat;
        }
    }
    [ComVisible(false)]
    class TestAlgoritm : AlgoritmBase
    {
        public TestAlgoritm()
            : base()
        {
        }

        /// <summary>
        /// Returns fixed strings and ignores both the value and the visibility flag.
        /// </summary>
        public override object ProcessToValue(object value, bool visible)
        {
            return "Test value";
        }

        public override object ProcessToFormula(object value, bool visible)
        {
            return "Test formula";
        }

        public override string GetDestinationNumberFormat(bool isFormula)
        {
            if (isFormula)
                return GeneralNumberFormat;

            return TextNumberFormat;
        }
    }
}
