using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.MSO;
using AddinExpress.XL;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace TextToolkit.Tests
{
    /// <summary>
    /// The Extract Text panel as the ribbon's Extract Text, Count Characters and Count Words buttons open
    /// it, and the rules of its algorithms.
    /// </summary>
    public class ExtractTextTests : IDisposable
    {
        private readonly ApplicationClass app = new ApplicationClass();
        private readonly AddinModule module = new AddinModule();
        private readonly Worksheet sheet;
        private ExtractText panel;

        public ExtractTextTests()
        {
            ADXExcelHost.Connect(module, app);
            sheet = (Worksheet)app.Workbooks.Add().ActiveSheet;
        }

        public void Dispose()
        {
            ADXExcelHost.Shutdown(module);
        }

        private T field<T>(string name)
        {
            return (T)typeof(ExtractText).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
        }

        /// <summary>
        /// Puts the values in A1 down, with "next" in B1, selects them and opens the pane on the action as
        /// AddinManager.startForm does once the licence check has passed.
        /// </summary>
        private void open(ProcessAction action, bool formula, params object[] values)
        {
            for (int i = 0; i < values.Length; i++)
                sheet.Range["A" + (i + 1)].Value = values[i];
            sheet.Range["B1"].Value = "next";
            sheet.Range["A1:A" + values.Length].Select();

            AddinManager manager = AddinManager.Getinstance();
            manager.inRibbon = action;
            manager.enableTaskPane = true;
            XlTaskPanesManager.ShowTaskPane(manager.TaskPaneItem, true);
            DataManagerPane pane = (DataManagerPane)manager.TaskPaneItem.TaskPaneInstance;
            panel = (ExtractText)pane.Controls.OfType<DataManagerControl>().Single().ActiveTab;
            field<AddinExpress.AddIns.AdxControls.CheckBox>("checkBoxInsertAsFormula").Checked = formula;
        }

        /// <summary>
        /// Presses Run; returns the result message and the new column B, as formulas or values.
        /// </summary>
        private object[] run(int rows)
        {
            using (ModalWindows boxes = new ModalWindows())
            {
                typeof(ExtractText).GetMethod("onButtonRun_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(panel, new object[] { null, EventArgs.Empty });
                Assert.Equal("next", sheet.Range["C1"].Value);
                return boxes.Texts.Concat(Enumerable.Range(1, rows).Select(r => sheet.Range["B" + r].Formula)).ToArray();
            }
        }

        [Fact]
        public void ExtractsFirstCharactersOfSeveralCells()
        {
            open(ProcessAction.ExtractTextUs, false, "apple", null, "'00123", "ki");
            field<AddinExpress.AddIns.AdxControls.RadioButton>("radioFirst").Checked = true;
            field<AddinExpress.AddIns.AdxControls.Spinner>("spinnerFirst").Value = 3;

            Assert.Equal(new object[] { "4 cells have been processed.", "app", "", "001", "ki" }, run(4));
            Assert.Equal("@", sheet.Range["B3"].NumberFormat);
            Assert.Equal(ProcessAction.ExtractTextUs, panel.ProcessAction);
        }

        [Fact]
        public void CountsCharacters()
        {
            open(ProcessAction.CountCharacters, false, "abc", "hello world");

            Assert.True(panel.CountCharactersActive);
            Assert.Equal(new object[] { "2 cells have been processed.", "3", "11" }, run(2));
            Assert.Equal(11.0, sheet.Range["B2"].Value);
        }

        [Fact]
        public void CountsWords()
        {
            open(ProcessAction.CountWords, false, "one, two;three", "  single  ");

            Assert.Equal(ProcessAction.CountWords, panel.ProcessAction);
            Assert.Equal(new object[] { "2 cells have been processed.", "3", "1" }, run(2));
        }

        [Fact]
        public void InsertsFormulas()
        {
            open(ProcessAction.ExtractTextUs, true, "apple", "kiwi");
            field<AddinExpress.AddIns.AdxControls.RadioButton>("radioLast").Checked = true;
            field<AddinExpress.AddIns.AdxControls.Spinner>("spinnerLast").Value = 2;

            Assert.Equal(new object[] { "2 cells have been processed.", "=RIGHT(RC[-1],2)", "=RIGHT(RC[-1],2)" }, run(2));
            Assert.Equal("General", sheet.Range["B1"].NumberFormat);
        }

        private static object algoritm(string name, string argument, object value, bool visible, bool formula)
        {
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
                default: algoritm = new CountCharactersAlgoritm(); break;
            }
            return formula ? algoritm.ProcessToFormula(value, visible) : algoritm.ProcessToValue(value, visible);
        }

        [Theory]
        [InlineData("First", "10", "ab", "ab")]
        [InlineData("Last", "3", "abcdef", "def")]
        [InlineData("Last", "3", "ab", "ab")]
        [InlineData("At", "3:2", "abcdef", "cd")]
        [InlineData("At", "5:10", "abcdef", "ef")]
        [InlineData("At", "7:1", "abcdef", "")]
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
        /// An empty cell gives an empty text, a hidden row gives no result, an empty text counts 0.
        /// </summary>
        [Theory]
        [InlineData("First", "1", "", "", null)]
        [InlineData("After", "a", "", "", null)]
        [InlineData("Numbers", "", "", "", null)]
        [InlineData("Count", "", "", 0, null)]
        [InlineData("Words", "", "", 0, null)]
        public void EmptyAndHiddenCells(string name, string argument, object empty, object emptyText, object hidden)
        {
            Assert.Equal(empty, algoritm(name, argument, null, true, false));
            Assert.Equal(emptyText, algoritm(name, argument, "", true, false));
            Assert.Equal(hidden, algoritm(name, argument, "abc", false, false));
        }

        [Theory]
        [InlineData("At", "3:2", "=MID(RC[-1],3,2)")]
        [InlineData("Before", "a\"b", "=IFERROR(LEFT(RC[-1],SEARCH(\"a\"\"b\",RC[-1])-1),\"\")")]
        [InlineData("After", "b", "=IFERROR(RIGHT(RC[-1], LEN(RC[-1])- SEARCH(\"b\",RC[-1]) - LEN(\"b\") + 1),\"\")")]
        [InlineData("Following", "a\"", "=2*LEN(RC[-1])-LEN(SUBSTITUTE(SUBSTITUTE(RC[-1],\"a\",\"\"),\"A\",\"\"))-LEN(SUBSTITUTE(RC[-1],\"\"\"\",\"\"))")]
        [InlineData("Count", "", "=LEN(RC[-1])")]
        public void FormulaRules(string name, string argument, string expected)
        {
            Assert.Equal(expected, algoritm(name, argument, "abc", true, true));
        }
    }
}
