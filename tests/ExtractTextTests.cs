/*
 * Tests the Extract Text panel through AddinHost. The open helper fills column A, clicks a real
 * ribbon button so the add-in records its action in AddinManager.inRibbon, then opens the pane on
 * that action. The run helper clicks the panel's Run button and reads back the result message and
 * column B. The algoritm helper builds one AlgoritmBase from a name and an argument, so the value
 * and formula rules are checked without the panel. Each test has its own AddinHost, which Dispose
 * shuts down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.MSO;
using Xunit;
using Button = AddinExpress.AddIns.AdxControls.Button;
using CheckBox = AddinExpress.AddIns.AdxControls.CheckBox;
using RadioButton = AddinExpress.AddIns.AdxControls.RadioButton;
using Spinner = AddinExpress.AddIns.AdxControls.Spinner;

namespace TextToolkit.Tests
{
    /// <summary>
    /// The Extract Text panel as the ribbon's Extract Text, Count Characters and Count Words buttons open
    /// it, and the rules of its algorithms.
    /// </summary>
    public class ExtractTextTests : IDisposable
    {
        private const string Extract = "TabIxnenexData_GroupText_ButtonExtractText";
        private const string CountCharacters = "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountCharacters";
        private const string CountWords = "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountWords";
        private readonly AddinHost host = new AddinHost();
        private ExtractText panel;

        public void Dispose()
        {
            host.Dispose();
        }

        private T field<T>(string name)
        {
            return AddinHost.Field<T>(panel, name);
        }

        /// <summary>
        /// Fills A1 down with the values and B1 with "next", clicks the ribbon button (which stops at the
        /// licence check, having set the action) and opens the pane on that action.
        /// </summary>
        private void open(string button, bool formula, params object[] values)
        {
            host.Fill("A1", values);
            // B1 holds "next" so that run can prove the results went into a newly inserted column:
            // the old B1 must turn up in C1.
            host.Sheet.Range["B1"].Value = "next";
            using (new ModalWindows())
                Assert.True(ADXExcelHost.ClickRibbonControl(host.Module, button));
            // All three buttons lead to the same ExtractText panel; the action read back from
            // inRibbon is the one the button stored.
            panel = (ExtractText)host.OpenPane(AddinManager.Getinstance().inRibbon).ActiveTab;
            // Set after the pane is open, since only then does the panel's checkbox exist.
            field<CheckBox>("checkBoxInsertAsFormula").Checked = formula;
        }

        /// <summary>
        /// Clicks Run; returns the result message and the new column B, as formulas or values.
        /// </summary>
        private object[] run(int rows)
        {
            List<string> texts = AddinHost.Click(field<Button>("buttonRun"));
            Assert.Equal("next", host.Sheet.Range["C1"].Value);
            // Formula of a cell holding a value gives its text, so a count of 3 reads as "3"; the
            // message is the first element.
            return texts.Concat(Enumerable.Range(1, rows).Select(r => host.Sheet.Range["B" + r].Formula)).ToArray();
        }

        [Fact]
        public void ExtractsFirstCharactersOfSeveralCells()
        {
            // Row 2 is empty and "'00123" is text with leading zeros. First 3 gives "app", "",
            // "001", and "ki" whole, since it is shorter; the empty cell still counts among the 4.
            open(Extract, false, "apple", null, "'00123", "ki");
            field<RadioButton>("radioFirst").Checked = true;
            field<Spinner>("spinnerFirst").Value = 3;

            Assert.Equal(new object[] { "4 cells have been processed.", "app", "", "001", "ki" }, run(4));
            // The result cell is text-formatted so "001" keeps its zeros.
            Assert.Equal("@", host.Sheet.Range["B3"].NumberFormat);
            Assert.Equal(ProcessAction.ExtractTextUs, panel.ProcessAction);
        }

        [Fact]
        public void CountsCharacters()
        {
            open(CountCharacters, false, "abc", "hello world");

            Assert.True(panel.CountCharactersActive);
            // "hello world" counts its space: 11.
            Assert.Equal(new object[] { "2 cells have been processed.", "3", "11" }, run(2));
            // The count is stored as the number 11, not as text.
            Assert.Equal(11.0, host.Sheet.Range["B2"].Value);

            // Plain Extract Text, opened next on the same panel, extracts again.
            host.OpenPane(ProcessAction.ExtractText).SetActiveTab(ProcessAction.ExtractText);
            Assert.Equal(ProcessAction.ExtractTextUs, panel.ProcessAction);
        }

        [Fact]
        public void CountsWords()
        {
            // Comma and semicolon separate words, giving 3; surrounding spaces leave "  single  "
            // at 1.
            open(CountWords, false, "one, two;three", "  single  ");

            Assert.Equal(ProcessAction.CountWords, panel.ProcessAction);
            Assert.Equal(new object[] { "2 cells have been processed.", "3", "1" }, run(2));
        }

        [Fact]
        public void InsertsFormulas()
        {
            open(Extract, true, "apple", "kiwi");
            field<RadioButton>("radioLast").Checked = true;
            field<Spinner>("spinnerLast").Value = 2;

            // The formulas are R1C1, with RC[-1] pointing at column A; "apple" and "kiwi" would
            // give "le" and "wi".
            Assert.Equal(new object[] { "2 cells have been processed.", "=RIGHT(RC[-1],2)", "=RIGHT(RC[-1],2)" }, run(2));
            // General rather than text format, so Excel treats the inserted text as formulas.
            Assert.Equal("General", host.Sheet.Range["B1"].NumberFormat);
        }

        /// <summary>
        /// Rows hidden by an AutoFilter get no result, and the filter is the same after the run.
        /// </summary>
        [Fact]
        public void SkipsFilteredRowsAndKeepsTheFilter()
        {
            // Row 1 is a header; the filter hides only row 4 ("apricot").
            open(Extract, false, "fruit", "apple", "kiwi", "apricot");
            host.Sheet.Range["A1:A4"].AutoFilter(1, "<>apricot");
            field<RadioButton>("radioFirst").Checked = true;
            field<Spinner>("spinnerFirst").Value = 2;

            // Three visible rows are processed, the header included; B4 stays empty.
            Assert.Equal(new object[] { "3 cells have been processed.", "fr", "ap", "ki", "" }, run(4));
            Assert.Equal(new object[] { true, "<>apricot" }, new[] { host.Sheet.Range["A4"].EntireRow.Hidden, host.Sheet.AutoFilter.Filters[1].Criteria1 });
        }

        private static object algoritm(string name, string argument, object value, bool visible, bool formula)
        {
            // Only "At" uses the colon form "start:length"; Before, After and Following take the
            // whole argument.
            string[] a = argument.Split(':');
            AlgoritmBase algoritm;
            switch (name)
            {
                case "First": algoritm = new ExtractFirstCharactersAlgoritm(int.Parse(a[0])); break;
                case "Last": algoritm = new ExtractLastCharactersAlgoritm(int.Parse(a[0])); break;
                case "At": algoritm = new ExtractTextAtPositionAlgoritm(int.Parse(a[0]), int.Parse(a[1])); break;
                case "Before": algoritm = new ExtractBeforeTextAlgoritm(argument); break;
                case "After": algoritm = new ExtractAfterTextAlgoritm(argument); break;
                case "Numbers": algoritm = new ExtractNumbersAlgoritm(); break;
                case "Following": algoritm = new CountFollowingCharacters(argument); break;
                case "Words": algoritm = new CountWordsAlgoritm(); break;
                // Any other name, such as "Count", counts characters.
                default: algoritm = new CountCharactersAlgoritm(); break;
            }
            // visible false stands for a cell in a hidden row; formula picks ProcessToFormula over
            // ProcessToValue.
            return formula ? algoritm.ProcessToFormula(value, visible) : algoritm.ProcessToValue(value, visible);
        }

        /// <summary>
        /// Worked cases. Lengths past the text are clipped ("At" 5:10 on "abcdef" gives "ef"),
        /// while a start past the end or at 0 gives "". Before matches case-insensitively ("WORLD"
        /// finds "world"). Numbers keeps the minus and digits of "-12a3b04" as "-12304". Count
        /// reads 12.5 as its text, 4 characters. Following "ab" on "abcab" counts a twice and b
        /// twice, 4. Words splits on commas, periods, tabs and spaces.
        /// </summary>
        [Theory]
        [InlineData("First", "10", "ab", "ab")]
        [InlineData("Last", "3", "abcdef", "def")]
        [InlineData("Last", "3", "ab", "ab")]
        [InlineData("At", "3:2", "abcdef", "cd")]
        [InlineData("At", "5:10", "abcdef", "ef")]
        [InlineData("At", "7:1", "abcdef", "")]
        [InlineData("At", "0:2", "abcdef", "")]
        [InlineData("Before", "WORLD", "Hello world", "Hello ")]
        [InlineData("Before", "Hello", "Hello world", "")]
        [InlineData("Before", "x", "Hello world", "")]
        [InlineData("After", "b", "abcd", "cd")]
        [InlineData("After", "d", "abcd", "")]
        [InlineData("After", "", "abcd", "")]
        [InlineData("Numbers", "", "-12a3b04", "-12304")]
        [InlineData("Numbers", "", "no digits", "")]
        [InlineData("Count", "", 12.5, 4)]
        [InlineData("Following", "ab", "abcab", 4)]
        [InlineData("Following", "a", "aA", 1)]
        [InlineData("Words", "", "one,, two.\tthree", 3)]
        [InlineData("Words", "", " ;, ", 0)]
        public void ValueRules(string name, string argument, object value, object expected)
        {
            Assert.Equal(expected, algoritm(name, argument, value, true, false));
        }

        /// <summary>
        /// An empty cell gives an empty text, a hidden row gives no result (nor a formula), an empty text counts 0.
        /// </summary>
        [Theory]
        [InlineData("First", "1", "")]
        [InlineData("After", "a", "")]
        [InlineData("Numbers", "", "")]
        [InlineData("Count", "", 0)]
        [InlineData("Words", "", 0)]
        public void EmptyAndHiddenCells(string name, string argument, object emptyText)
        {
            // A null cell gives "" even for the counters, while an empty string counts 0.
            Assert.Equal("", algoritm(name, argument, null, true, false));
            Assert.Equal(emptyText, algoritm(name, argument, "", true, false));
            // A hidden row gives null both as a value and as a formula, so nothing is written
            // there.
            Assert.Null(algoritm(name, argument, "abc", false, false));
            Assert.Null(algoritm(name, argument, "abc", false, true));
        }

        [Theory]
        [InlineData("At", "3:2", "=MID(RC[-1],3,2)")]
        [InlineData("Before", "a\"b", "=IFERROR(LEFT(RC[-1],SEARCH(\"a\"\"b\",RC[-1])-1),\"\")")]
        [InlineData("After", "b", "=IFERROR(RIGHT(RC[-1], LEN(RC[-1])- SEARCH(\"b\",RC[-1]) - LEN(\"b\") + 1),\"\")")]
        [InlineData("Following", "a\"", "=2*LEN(RC[-1])-LEN(SUBSTITUTE(SUBSTITUTE(RC[-1],\"a\",\"\"),\"A\",\"\"))-LEN(SUBSTITUTE(RC[-1],\"\"\"\",\"\"))")]
        [InlineData("Count", "", "=LEN(RC[-1])")]
        public void FormulaRules(string name, string argument, string expected)
        {
            // Quotes inside the argument are doubled in the Excel string (a"b becomes "a""b"), and
            // Before and After use SEARCH, which ignores case as the value rules do.
            Assert.Equal(expected, algoritm(name, argument, "abc", true, true));
        }
    }
}
