using System;
using System.Collections.Generic;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.MSO;
using Xunit;

namespace TextToolkit.Tests
{
    /// <summary>
    /// The Split by Characters, Split by Mask and Split by Strings panes as their ribbon buttons open them: the
    /// parts go into new columns right of the source, or down new rows.
    /// </summary>
    public class SplitJobTests : IDisposable
    {
        private readonly AddinHost host = new AddinHost();

        public void Dispose()
        {
            host.Dispose();
        }

        /// <summary>
        /// Fills A1 down with the values and C1 with "next", clicks the ribbon button (which stops at the licence
        /// check, having set the action), opens the pane on that action with the direction and no backup, and
        /// returns the panel.
        /// </summary>
        private TabPanel open(string button, bool rows, params object[] values)
        {
            host.Sheet.Range["C1"].Value = "next";
            host.Fill("A1", values);
            // The Split Text menu itself opens nothing: its tab opens on its action.
            ProcessAction action = ProcessAction.SplitText;
            if (button != "SplitText")
            {
                using (new ModalWindows())
                    Assert.True(ADXExcelHost.ClickRibbonControl(host.Module, "TabIxnenexData_GroupText_Button" + button));
                action = AddinManager.Getinstance().inRibbon;
            }
            TabPanel panel = host.OpenPane(action).ActiveTab;
            AddinHost.Field<RadioButton>(panel, "radioColumns").Checked = !rows;
            AddinHost.Field<RadioButton>(panel, "radioRows").Checked = rows;
            AddinHost.Field<CheckBoxBackup>(panel, "checkBoxBackup").Checked = false;
            return panel;
        }

        /// <summary>
        /// Splits at commas alone; treat, whether consecutive delimiters count as one.
        /// </summary>
        private static void commaOnly(TabPanel panel, bool treat)
        {
            if (panel is SplitText)
            {
                AddinHost.Field<ExpandablePanel>(panel, "expandablePanelMask").Expanded = false;
                AddinHost.Field<ExpandablePanel>(panel, "expandablePanelStrings").Expanded = false;
                AddinHost.Field<ExpandablePanel>(panel, "expandablePanelChar").Expanded = true;
            }
            AddinHost.Field<CheckBox>(panel, "checkBoxComma").Checked = true;
            foreach (string name in new[] { "Space", "Semicolon", "LineBreak", "Custom" })
                AddinHost.Field<CheckBox>(panel, "checkBox" + name).Checked = false;
            AddinHost.Field<CheckBox>(panel, "checkBoxTreat").Checked = treat;
        }

        private object[] row(int row, int count)
        {
            object[] values = new object[count];
            for (int i = 0; i < count; i++)
                values[i] = host.Sheet.Cells[row, i + 1].Value;
            return values;
        }

        [Fact]
        public void SplitsByCharactersToColumns()
        {
            TabPanel panel = open("SplitByCharactersText", false, "a,b c", "d;;e", "f");
            AddinHost.Field<CheckBox>(panel, "checkBoxComma").Checked = true;
            AddinHost.Field<CheckBox>(panel, "checkBoxSpace").Checked = true;
            AddinHost.Field<CheckBox>(panel, "checkBoxSemicolon").Checked = true;
            AddinHost.Field<CheckBox>(panel, "checkBoxLineBreak").Checked = false;
            AddinHost.Field<CheckBox>(panel, "checkBoxCustom").Checked = false;
            AddinHost.Field<CheckBox>(panel, "checkBoxTreat").Checked = true;

            Assert.Equal(new[] { "3 cells have been processed." }, AddinHost.Click(AddinHost.Field<Button>(panel, "buttonSplit")));
            Assert.Equal(new object[] { "a,b c", "a", "b", "c", null, "next" }, row(1, 6));
            Assert.Equal(new object[] { "d;;e", "d", "e", null }, row(2, 4));
            Assert.Equal(new object[] { "f", "f", null, null }, row(3, 4));
            Assert.IsType<SplitByCharacter>(panel);
        }

        /// <summary>
        /// Split to rows inserts rows under each cell that gives several parts and writes the parts down one
        /// new column; the cells beside the source move down with it.
        /// </summary>
        [Fact]
        public void SplitsByCharactersToRows()
        {
            TabPanel panel = open("SplitByCharactersText", true, "a,b,c", "d,", "e,f");
            commaOnly(panel, true);

            Assert.Equal(new[] { "3 cells have been processed." }, AddinHost.Click(AddinHost.Field<Button>(panel, "buttonSplit")));
            Assert.Equal(new object[] { "a,b,c", null, null, "d,", "e,f", null, null }, host.Column("A1", 7));
            Assert.Equal(new object[] { "a", "b", "c", "d", "e", "f", null }, host.Column("B1", 7));
            Assert.Equal("next", host.Sheet.Range["D1"].Value);
        }

        /// <summary>
        /// Where no cells can be inserted (a used cell at the sheet's edge would be pushed off it), the run stops
        /// and writes nothing over the cells that did not move.
        /// </summary>
        [Theory]
        [InlineData("SplitByCharactersText", false)]
        [InlineData("SplitByCharactersText", true)]
        [InlineData("SplitText", false)]
        [InlineData("SplitText", true)]
        public void SplitStopsWhereCellsCannotBeInserted(string button, bool rows)
        {
            host.Sheet.Range[rows ? "A1048576" : "XFD1"].Value = "edge";
            TabPanel panel = open(button, rows, "a,b", "c,d");
            commaOnly(panel, false);

            List<string> texts = AddinHost.Click(AddinHost.Field<Button>(panel, "buttonSplit"));
            Assert.Equal(AddinExpress.AddIns.xlDataManager.Localization.messages.msgWarningCannotAddNewColumns, texts[0]);
            Assert.Equal(new object[] { null, null, null, null }, host.Column("B1", 4));
            Assert.Equal("next", host.Sheet.Range[rows ? "D1" : "C1"].Value);
        }

        /// <summary>
        /// The mask "*-* *" cuts at the first "-", then at the first space after it; the last part takes the rest.
        /// </summary>
        [Fact]
        public void SplitsByMask()
        {
            TabPanel panel = open("SplitByMaskText", false, "ab-cd ef gh", "x-y", "plain");
            AddinHost.Field<ComboBox>(panel, "comboBoxMask").Text = "-* ";

            Assert.Equal(new[] { "3 cells have been processed." }, AddinHost.Click(AddinHost.Field<Button>(panel, "buttonSplit")));
            Assert.Equal("*-* *", AddinHost.Field<ComboBox>(panel, "comboBoxMask").Text);
            Assert.Equal(new object[] { "ab-cd ef gh", "ab", "cd", "ef gh", null, "next" }, row(1, 6));
            Assert.Equal(new object[] { "x-y", "x", "y", null }, row(2, 4));
            Assert.Equal(new object[] { "plain", "plain", null, null }, row(3, 4));

            // Fixed text and an escaped "*" make one fixed part.
            host.Fill("A5", "ax*b");
            AddinHost.Field<ComboBox>(panel, "comboBoxMask").Text = "*x~**";
            Assert.Equal(new[] { "1 cell has been processed." }, AddinHost.Click(AddinHost.Field<Button>(panel, "buttonSplit")));
            Assert.Equal(new object[] { "ax*b", "a", "b", null }, row(5, 4));

            // A change of the auto-backup settings brings back the split's own backup action.
            adxRegistry options = AddinHost.Field<DataManagerControl>(panel, "owner").RegOptions;
            AutoBackupActions split = options.SplitTextBackupAction, add = options.AddTextBackupAction;
            options.SplitTextBackupAction = AutoBackupActions.Copy;
            options.AddTextBackupAction = AutoBackupActions.Move;
            AutoBackup.Settings.Enabled = true;
            AutoBackup.Settings.Enabled = false;
            Assert.Equal(AutoBackupActions.Copy, AddinHost.Field<CheckBoxBackup>(panel, "checkBoxBackup").Action);
            options.SplitTextBackupAction = split;
            options.AddTextBackupAction = add;
        }

        [Fact]
        public void SplitsByStrings()
        {
            TabPanel panel = open("SplitByStringsText", false, "one and two or three", "andor", "four");
            AddinHost.Field<TextBox>(panel, "textBoxStrings").Text = " and " + Environment.NewLine + Environment.NewLine + " or ";

            Assert.Equal(new[] { "3 cells have been processed." }, AddinHost.Click(AddinHost.Field<Button>(panel, "buttonSplit")));
            Assert.Equal(new object[] { "one and two or three", "one", "two", "three", null, "next" }, row(1, 6));
            Assert.Equal(new object[] { "andor", "andor", null, null }, row(2, 4));
            Assert.Equal(new object[] { "four", "four", null, null }, row(3, 4));
        }
    }
}
