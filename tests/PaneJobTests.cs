using System;
using System.Linq;
using System.Reflection;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Templates;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Excel;
using Xunit;
using Button = AddinExpress.AddIns.AdxControls.Button;
using ComboBox = AddinExpress.AddIns.AdxControls.ComboBox;

namespace TextToolkit.Tests
{
    /// <summary>
    /// The Remove Characters and Substrings, Remove Characters by Position, Convert Text and Add Text panes as
    /// their ribbon buttons open them, and the Remove Characters, Clear Formatting and Split Text panes, which
    /// no ribbon button opens, as the pane switches to their tab.
    /// </summary>
    public class PaneJobTests : IDisposable
    {
        private readonly AddinHost host = new AddinHost();

        public void Dispose()
        {
            host.Dispose();
        }

        /// <summary>
        /// Fills A1 down with the values, clicks the ribbon button (which stops at the licence check, having set
        /// the action), opens the pane on that action with no backup, and returns the panel.
        /// </summary>
        private TabPanel open(string button, params object[] values)
        {
            host.Fill("A1", values);
            using (new ModalWindows())
                Assert.True(ADXExcelHost.ClickRibbonControl(host.Module, "TabIxnenexData_GroupText_Button" + button));
            return noBackup(host.OpenPane(AddinManager.Getinstance().inRibbon).ActiveTab);
        }

        /// <summary>
        /// Fills A1 down with the values, opens the pane and switches it to the action's tab.
        /// </summary>
        private TabPanel openTab(ProcessAction action, params object[] values)
        {
            host.Fill("A1", values);
            DataManagerControl control = host.OpenPane(ProcessAction.None);
            control.SetActiveTab(action);
            return noBackup(control.ActiveTab);
        }

        private static TabPanel noBackup(TabPanel panel)
        {
            AddinHost.Field<CheckBoxBackup>(panel, "checkBoxBackup").Checked = false;
            return panel;
        }

        /// <summary>
        /// Checks or unchecks the panel's radio button or check box, or expands or collapses its group.
        /// </summary>
        private static void check(TabPanel panel, string name, bool value)
        {
            System.Windows.Forms.Control control = AddinHost.Field<System.Windows.Forms.Control>(panel, name);
            if (control is ExpandablePanel)
                ((ExpandablePanel)control).Expanded = value;
            else if (control is System.Windows.Forms.RadioButton)
                ((System.Windows.Forms.RadioButton)control).Checked = value;
            else
                ((System.Windows.Forms.CheckBox)control).Checked = value;
        }

        private static string[] click(TabPanel panel, string button)
        {
            return AddinHost.Click(AddinHost.Field<Button>(panel, button)).ToArray();
        }

        [Fact]
        public void RemovesSubstrings()
        {
            TabPanel panel = open("RemoveCharsAndSubs", "a--b--c", "--", 12.5, "none");
            check(panel, "radioSubstring", true);
            AddinHost.Field<ComboBox>(panel, "comboBoxSubstring").Text = "--";

            Assert.Equal(new[] { "2 cells have been processed." }, click(panel, "buttonRemove"));
            Assert.Equal(new object[] { "abc", null, 12.5, "none" }, host.Column("A1", 4));
            Assert.IsType<RemoveCharactersAndSubstrings>(panel);

            // Non-printing characters go; Cyrillic letters stay.
            check(panel, "radioSets", true);
            AddinHost.Field<ComboBox>(panel, "comboBoxSets").Text = AddinExpress.AddIns.xlDataManager.Localization.ui.cbSetsNonPrinting;
            host.Fill("A6", "\u040Cb\t\u0081", "\u0452");
            Assert.Equal(new[] { "1 cell has been processed." }, click(panel, "buttonRemove"));
            Assert.Equal(new object[] { "\u040Cb", "\u0452" }, host.Column("A6", 2));
        }

        [Fact]
        public void RemovesFirstCharacters()
        {
            TabPanel panel = open("RemoveCharsByPos", "abcdef", 12345.0, "ab", "x");
            check(panel, "radioFirst", true);
            AddinHost.Field<Spinner>(panel, "spinnerFirst").Value = 2;

            Assert.Equal(new[] { "4 cells have been processed." }, click(panel, "buttonRemove"));
            Assert.Equal(new object[] { "cdef", 345.0, null, null }, host.Column("A1", 4));
            Assert.IsType<RemoveCharactersByPosition>(panel);

            // A one-cell area whose result begins with "=" keeps it as text.
            host.Fill("A6", "ab=1");
            Assert.Equal(new[] { "1 cell has been processed." }, click(panel, "buttonRemove"));
            Assert.Equal("=1", host.Sheet.Range["A6"].Value);
        }

        [Fact]
        public void ConvertsCharactersToASymbol()
        {
            TabPanel panel = open("ConvertText", "12-05/2020", "a-b", "plain", 7.0);
            check(panel, "radioCharSetToSymbol", true);
            // Typed a character at a time: only the text that runs joins the dropdown.
            AddinHost.Field<ComboBox>(panel, "comboBoxCharSet").Items.Clear();
            AddinHost.Field<ComboBox>(panel, "comboBoxCharSet").Text = "-";
            AddinHost.Field<ComboBox>(panel, "comboBoxCharSet").Text = "-/";
            AddinHost.Field<ComboBox>(panel, "comboBoxToCharSet").Text = ".";

            Assert.Equal(new[] { "2 cells have been processed." }, click(panel, "buttonRun"));
            Assert.Equal(new object[] { "12.05.2020", "a.b", "plain", 7.0 }, host.Column("A1", 4));
            Assert.Equal(new object[] { "-/" }, AddinHost.Field<ComboBox>(panel, "comboBoxCharSet").Items.Where(i => "-/".StartsWith((string)i)));
            Assert.IsType<ConvertTextPanel>(panel);
        }

        /// <summary>
        /// Text only: the number is left alone; empty cells are not skipped, so they take the text.
        /// </summary>
        [Fact]
        public void AddsTextAtTheBeginning()
        {
            TabPanel panel = open("AddText", "a", 12.0, null, "b");
            check(panel, "radioBeginning", true);
            AddinHost.Field<ComboBox>(panel, "comboBoxText").Text = "ID-";
            check(panel, "checkBoxTextOnly", true);
            check(panel, "checkBoxSkipBlanks", false);

            Assert.Equal(new[] { "3 cells have been processed." }, click(panel, "buttonAddText"));
            Assert.Equal(new object[] { "ID-a", 12.0, "ID-", "ID-b" }, host.Column("A1", 4));
            Assert.IsType<AddText>(panel);

            // Empty cells alone take the text too, several or one.
            host.Sheet.Range["B9"].Value = "end";
            foreach (string address in new[] { "A6:A7", "A9" })
            {
                host.Sheet.Range[address].Select();
                click(panel, "buttonAddText");
            }
            Assert.Equal(new object[] { "ID-", "ID-", null, "ID-" }, host.Column("A6", 4));
        }

        [Fact]
        public void RemovesCharactersAfterText()
        {
            TabPanel panel = openTab(ProcessAction.RemoveUnwantedCharacters, "key=value", "a=b=c", "none");
            check(panel, "expandablePanelPosition", true);
            check(panel, "radioAfterText", true);
            AddinHost.Field<ComboBox>(panel, "comboBoxAfterText").Text = "=";

            Assert.Equal(new[] { "2 cells have been processed." }, click(panel, "buttonRemove"));
            Assert.Equal(new object[] { "key=", "a=", "none" }, host.Column("A1", 3));
            Assert.IsType<RemoveCharacters>(panel);

            // Non-printing characters go; Cyrillic letters stay.
            check(panel, "expandablePanelChar", true);
            check(panel, "radioSets", true);
            AddinHost.Field<ComboBox>(panel, "comboBoxSets").Text = AddinExpress.AddIns.xlDataManager.Localization.ui.cbSetsNonPrinting;
            host.Fill("A6", "\u040Cb\t\u0081", "\u0452");
            Assert.Equal(new[] { "1 cell has been processed." }, click(panel, "buttonRemove"));
            Assert.Equal(new object[] { "\u040Cb", "\u0452" }, host.Column("A6", 2));
        }

        /// <summary>
        /// Only the checked formats are cleared: the borders stay.
        /// </summary>
        [Fact]
        public void ClearsTheCheckedFormats()
        {
            TabPanel panel = openTab(ProcessAction.ClearFormatting, 1.5, "b", "c");
            Range range = host.Sheet.Range["A1:A3"];
            range.NumberFormat = "0.00";
            range.Font.Bold = true;
            range.Interior.Color = 65535.0;
            range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
            foreach (string name in new[] { "NumberFormat", "Font", "BackgroundColor" })
                check(panel, "checkBox" + name, true);
            foreach (string name in new[] { "Aligment", "TextColor", "Borders", "Conditional" })
                check(panel, "checkBox" + name, false);

            Assert.Equal(new[] { "3 cells have been processed." }, click(panel, "buttonClear"));
            Assert.Equal(new object[] { "General", false, (int)XlPattern.xlPatternNone, (int)XlLineStyle.xlContinuous, 1.5 },
                new[] { range.NumberFormat, range.Font.Bold, range.Interior.Pattern, range.Borders[XlBordersIndex.xlEdgeBottom].LineStyle, range.Cells[1, 1].Value });
            Assert.IsType<ClearFormatting>(panel);

            // Every option checked and the run cancelled in the first area: the next area keeps its format.
            foreach (string name in new[] { "Aligment", "TextColor", "Borders", "Conditional" })
                check(panel, "checkBox" + name, true);
            host.Sheet.Range["C1"].NumberFormat = "0.00";
            host.Sheet.Range["A1,C1"].Select();
            panel.GetType().GetMethod("processDataThread", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(panel, new object[] { new ProgressValueArgs { Cancel = true } });
            Assert.Equal(new object[] { "General", "0.00" }, new[] { host.Sheet.Range["A1"].NumberFormat, host.Sheet.Range["C1"].NumberFormat });
        }

        [Fact]
        public void SplitsTextByMask()
        {
            host.Sheet.Range["B1"].Value = "next";
            TabPanel panel = openTab(ProcessAction.SplitText, "a-b", "c-d-e", "f");
            check(panel, "expandablePanelChar", false);
            check(panel, "expandablePanelStrings", false);
            check(panel, "expandablePanelMask", true);
            AddinHost.Field<ComboBox>(panel, "comboBoxMask").Text = "*-*";
            check(panel, "radioColumns", true);

            Assert.Equal(new[] { "3 cells have been processed." }, click(panel, "buttonSplit"));
            Assert.Equal(new object[] { "a-b", "a", "b", "next" }, row(1, 4));
            Assert.Equal(new object[] { "c-d-e", "c", "d-e", null }, row(2, 4));
            Assert.Equal(new object[] { "f", "f", null, null }, row(3, 4));
            Assert.IsType<SplitText>(panel);
        }

        private object[] row(int row, int count)
        {
            object[] values = new object[count];
            for (int i = 0; i < count; i++)
                values[i] = host.Sheet.Cells[row, i + 1].Value;
            return values;
        }
    }
}
