using System;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.xlDataManager;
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
        /// Fills A1 down with the values and C1 with "next", opens the pane on the action with the direction and
        /// no backup, and returns the panel.
        /// </summary>
        private TabPanel open(ProcessAction action, bool rows, params object[] values)
        {
            host.Sheet.Range["C1"].Value = "next";
            host.Fill("A1", values);
            TabPanel panel = host.OpenPane(action).ActiveTab;
            AddinHost.Field<RadioButton>(panel, "radioColumns").Checked = !rows;
            AddinHost.Field<RadioButton>(panel, "radioRows").Checked = rows;
            AddinHost.Field<CheckBoxBackup>(panel, "checkBoxBackup").Checked = false;
            return panel;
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
            TabPanel panel = open(ProcessAction.SplitByCharacters, false, "a,b c", "d;;e", "f");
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
        }
    }
}
