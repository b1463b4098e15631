using System;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.xlDataManager;
using Xunit;
using Button = AddinExpress.AddIns.AdxControls.Button;
using CheckBox = AddinExpress.AddIns.AdxControls.CheckBox;
using ComboBox = AddinExpress.AddIns.AdxControls.ComboBox;
using RadioButton = AddinExpress.AddIns.AdxControls.RadioButton;

namespace TextToolkit.Tests
{
    /// <summary>
    /// Jobs that once gave a wrong result: a pane's choice restored from another setting, a value test
    /// made by reference, and split results read by the wrong area.
    /// </summary>
    public class SlipTests
    {
        /// <summary>
        /// The Remove Characters by Position choice comes back when the pane opens again, and the Remove
        /// Characters panel keeps its own mode.
        /// </summary>
        [Fact]
        public void RemoveByPositionRestoresItsChoiceAlone()
        {
            using (AddinHost host = new AddinHost())
            {
                TabPanel panel = host.OpenPane(ProcessAction.RemoveUnwantedCharacters).ActiveTab;
                AddinHost.Field<ExpandablePanel>(panel, "expandablePanelChar").Expanded = true;
                AddinHost.Field<RadioButton>(panel, "radioSets").Checked = true;
                XlTaskPanesManager.HideAllPanes();
            }
            // Two choices in turn, each restored on the next opening.
            string chosen = null;
            foreach (string option in new[] { "radioDelete", "radioLast" })
            {
                using (AddinHost host = new AddinHost())
                {
                    TabPanel panel = host.OpenPane(ProcessAction.RemoveCharactersByPositions).ActiveTab;
                    Assert.True(chosen == null || AddinHost.Field<RadioButton>(panel, chosen).Checked);
                    AddinHost.Field<RadioButton>(panel, option).Checked = true;
                    chosen = option;
                    XlTaskPanesManager.HideAllPanes();
                }
            }
            using (AddinHost host = new AddinHost())
            {
                DataManagerControl control = host.OpenPane(ProcessAction.RemoveCharactersByPositions);
                Assert.True(AddinHost.Field<RadioButton>(control.ActiveTab, "radioLast").Checked);
                control.SetActiveTab(ProcessAction.RemoveUnwantedCharacters);
                Assert.True(AddinHost.Field<ExpandablePanel>(control.ActiveTab, "expandablePanelChar").Expanded);
                Assert.True(AddinHost.Field<RadioButton>(control.ActiveTab, "radioSets").Checked);
            }
        }

        /// <summary>
        /// Text added before a text that a cell lacks leaves the cell as it was, number or text, and
        /// uncounted; in a one-cell selection and in several cells (the array path).
        /// </summary>
        [Theory]
        [InlineData("A1:A3")]
        [InlineData("A2")]
        public void AddTextLeavesCellsWithoutTheTextAlone(string address)
        {
            using (AddinHost host = new AddinHost())
            {
                host.Fill("A1", "a-b", 1234.5, "none");
                host.Sheet.Range[address].Select();
                TabPanel panel = host.OpenPane(ProcessAction.AddText).ActiveTab;
                AddinHost.Field<CheckBoxBackup>(panel, "checkBoxBackup").Checked = false;
                AddinHost.Field<RadioButton>(panel, "radioBeforeText").Checked = true;
                AddinHost.Field<ComboBox>(panel, "comboBoxText").Text = "+";
                AddinHost.Field<ComboBox>(panel, "comboBoxBeforeText").Text = "-";
                AddinHost.Field<CheckBox>(panel, "checkBoxTextOnly").Checked = false;
                AddinHost.Field<CheckBox>(panel, "checkBoxSkipBlanks").Checked = true;

                string changed = address == "A2" ? "No cells have been processed." : "1 cell has been processed.";
                Assert.Equal(new[] { changed }, AddinHost.Click(AddinHost.Field<Button>(panel, "buttonAddText")));
                Assert.Equal(new object[] { address == "A2" ? "a-b" : "a+-b", 1234.5, "none" }, host.Column("A1", 3));
            }
        }

        /// <summary>
        /// With an area in another column before the second area of the split column, each area of the
        /// split column gets its own parts; the other column's area is left out.
        /// </summary>
        [Theory]
        [InlineData(ProcessAction.SplitText)]
        [InlineData(ProcessAction.SplitByCharacters)]
        public void SplitWritesEachAreaItsOwnParts(ProcessAction action)
        {
            using (AddinHost host = new AddinHost())
            {
                host.Fill("A1", "a,b", "x", "c,d", "e,f");
                host.Sheet.Range["C1"].Value = "y,z";
                host.Sheet.Range["A1,C1,A3,A4"].Select();
                DataManagerControl control = host.OpenPane(ProcessAction.None);
                control.SetActiveTab(action);
                TabPanel panel = control.ActiveTab;
                AddinHost.Field<CheckBoxBackup>(panel, "checkBoxBackup").Checked = false;
                if (action == ProcessAction.SplitText)
                {
                    AddinHost.Field<ExpandablePanel>(panel, "expandablePanelMask").Expanded = false;
                    AddinHost.Field<ExpandablePanel>(panel, "expandablePanelStrings").Expanded = false;
                    AddinHost.Field<ExpandablePanel>(panel, "expandablePanelChar").Expanded = true;
                }
                AddinHost.Field<RadioButton>(panel, "radioColumns").Checked = true;
                AddinHost.Field<CheckBox>(panel, "checkBoxComma").Checked = true;
                foreach (string name in new[] { "Space", "Semicolon", "LineBreak", "Custom", "Treat" })
                    AddinHost.Field<CheckBox>(panel, "checkBox" + name).Checked = false;

                Assert.Equal(new[] { "3 cells have been processed." }, AddinHost.Click(AddinHost.Field<Button>(panel, "buttonSplit")));
                Assert.Equal(new object[] { "a", null, "c", "e" }, host.Column("B1", 4));
                Assert.Equal(new object[] { "b", null, "d", "f" }, host.Column("C1", 4));
            }
        }
    }
}
