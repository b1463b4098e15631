/*
 * Tests the add-in's ribbon tab and the Trim Spaces and Change Case jobs, each test on a fresh
 * AddinHost whose sheet is filled down from A1. The ribbon test flattens control Ids with ids and
 * compares the tab and three rebuilt boxes against fixed lists, then clicks a pane button and
 * checks that no message box was recorded, the action was stored and the pane stays hidden. The
 * pane theories open a pane through open, set its options, press buttonRun through run and read
 * A1:A3 back. The direct-command theory first shows that a click alone leaves the cells unchanged,
 * then runs the same operation itself through DataManager and ProgressForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.Controllers;
using AddinExpress.AddIns.Templates;
using AddinExpress.AddIns.XL;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace TextToolkit.Tests
{
    /// <summary>
    /// The ribbon tab as the add-in builds it, and the Trim Spaces and Change Case jobs it starts: their panes
    /// and their direct-run menu items, behind the licence check.
    /// </summary>
    public class RibbonJobTests : IDisposable
    {
        /// <summary>
        /// ids strips this prefix from every Id, and it is put back in front of short names when a
        /// ribbon control is clicked.
        /// </summary>
        private const string Text = "TabIxnenexData_GroupText_";
        /// <summary>
        /// xUnit builds a new instance of the class for each test case and disposes it afterwards,
        /// so no host is shared between tests.
        /// </summary>
        private readonly AddinHost host = new AddinHost();

        public void Dispose()
        {
            host.Dispose();
        }

        /// <summary>
        /// The Ids of the controls under the parent, depth first, without the Text prefix.
        /// </summary>
        private static string[] ids(ADXRibbonComponent parent)
        {
            // Each child yields its own Id, then its descendants' Ids, recursively. Replace
            // removes the prefix anywhere in an Id, and Ids without it, such as the Tools ones,
            // stay whole. A split button and its first item share an Id, which is why
            // "ButtonTrimSpaces" appears twice in a row.
            return parent.Controls.SelectMany(c => new[] { c.Id.Replace(Text, "") }.Concat(ids(c))).ToArray();
        }

        [Fact]
        public void RibbonIsBuiltAndAPaneButtonStopsAtTheLicence()
        {
            // Single fails when the container holds no ribbon tab or more than one.
            ADXRibbonTab tab = host.Module.GetContainer().Components.OfType<ADXRibbonTab>().Single();
            Assert.Equal(new[] { "TabIxnenex_GroupClean", "ButtonTrimSpaces", "ButtonTrimSpaces", "ButtonTrimSpace_Leading",
                "ButtonTrimSpace_Between", "ButtonTrimSpace_NonBreaking", "ButtonTrimSpace_TrimSpaces",
                "ButtonRemoveUnwantedChars", "ButtonRemoveCharsAndSubs", "ButtonRemoveCharsByPos", "ButtonChangeCase",
                "ButtonChangeCase", "ButtonChangeCase_UpperCase", "ButtonChangeCase_LowerCase", "ButtonChangeCase_ProperCase",
                "ButtonChangeCase_SentenceCase", "ButtonChangeCase_ChangeCase", "ButtonConvertText", "ButtonAddText",
                "ButtonSplitText", "ButtonSplitByCharactersText", "ButtonSplitByMaskText", "ButtonSplitByStringsText",
                "ButtonExtractText", "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountCharacters",
                "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountWords" }, ids(tab));

            // The boxes of the other layout: Box1 holds the group's Trim Spaces and Change Case split buttons.
            IModule module = AddinManager.Getinstance();
            // ids of the group leaves out the group itself. Take(6) gives the Trim Spaces split
            // button and its five entries. Skip(9) passes those six plus the three Remove buttons,
            // and Take(7) gives the Change Case split button and its six entries.
            Dictionary<string, string[]> boxes = new Dictionary<string, string[]>
            {
                { Text + "Box1", ids(tab.Controls[0]).Take(6).Concat(ids(tab.Controls[0]).Skip(9).Take(7)).ToArray() },
                { Text + "Box2", new[] { "ButtonAddText", "ButtonExtractText", "ButtonRemoveUnwantedChars", "ButtonRemoveCharsAndSubs",
                    "ButtonRemoveCharsByPos", "ButtonConvertText", "ButtonSplitText", "ButtonSplitByCharactersText",
                    "ButtonSplitByMaskText", "ButtonSplitByStringsText" } },
                { "TabIxnenexTools_GroupCalculate_Box2", new[] { "TabIxnenexTools_GroupSearch_MenuCount",
                    "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountCharacters", "TabIxnenexTools_GroupSearch_MenuCount_ButtonCountWords" } },
            };
            foreach (KeyValuePair<string, string[]> expected in boxes)
            {
                // An empty box carrying only the expected Id is handed to GetRibbonBox, and ids
                // then reads what it was given.
                ADXRibbonBox box = new ADXRibbonBox(host.Module.GetContainer()) { Id = expected.Key };
                module.GetRibbonBox(box);
                Assert.Equal(expected.Value, ids(box));
            }

            host.Fill("A1", "abc");
            // ModalWindows answers and records any message box shown during the click, so an empty
            // Texts means none appeared.
            using (ModalWindows windows = new ModalWindows())
            {
                Assert.True(ADXExcelHost.ClickRibbonControl(host.Module, Text + "ButtonConvertText"));
                Assert.Empty(windows.Texts);
            }
            AddinManager manager = AddinManager.Getinstance();
            // The click stored the action in inRibbon while the pane was either never created or
            // stayed hidden.
            Assert.Equal(ProcessAction.ConvertText, manager.inRibbon);
            Assert.True(manager.TaskPaneItem.TaskPaneInstance == null || !manager.TaskPaneItem.TaskPaneInstance.Visible);
        }

        /// <summary>
        /// Opens the pane on the action with the cells filled from A1 and selected, sets the backup check box,
        /// and returns the panel; run presses its action button.
        /// </summary>
        private TabPanel open(ProcessAction action, bool backup, params object[] values)
        {
            host.Fill("A1", values);
            TabPanel panel = host.OpenPane(action).ActiveTab;
            // The backup box is set after the pane opens, so whatever state the pane restored is
            // overwritten before the run.
            AddinHost.Field<CheckBoxBackup>(panel, "checkBoxBackup").Checked = backup;
            return panel;
        }

        private static void check(TabPanel panel, string name, bool value)
        {
            AddinHost.Field<System.Windows.Forms.CheckBox>(panel, name).Checked = value;
        }

        private static void chooseCase(TabPanel panel, string radio)
        {
            // All four radio buttons are set explicitly, so exactly the named one is checked
            // whatever the pane opened with.
            foreach (string name in new[] { "radioChangeCaseUpper", "radioChangeCaseLower", "radioChangeCaseProper", "radioCapitalizeEachCell" })
                AddinHost.Field<System.Windows.Forms.RadioButton>(panel, name).Checked = name == radio;
        }

        private static void run(TabPanel panel)
        {
            // The click must produce exactly one message text.
            Assert.Single(AddinHost.Click(AddinHost.Field<System.Windows.Forms.Button>(panel, "buttonRun")));
        }

        [Theory]
        [InlineData(true, false, false, "a  b", "c\u00A0d", "e")]
        [InlineData(false, true, false, " a b ", "c\u00A0d", " e")]
        [InlineData(false, false, true, " a  b ", "cd", " e")]
        public void TrimSpacesPaneRunsTheCheckedOptions(bool leading, bool between, bool nbsp, params string[] expected)
        {
            TabPanel panel = open(ProcessAction.TrimSpaces, false, " a  b ", "c\u00A0d", " e");
            check(panel, "checkBoxTrimTrailingLeadingSpaces", leading);
            check(panel, "checkBoxTrimSpacesBetween", between);
            check(panel, "checkBoxRemoveNbsp", nbsp);

            run(panel);

            Assert.Equal(expected, host.Column("A1", 3));
        }

        /// <summary>
        /// Proper case capitalises every word. Capitalize-each-cell capitalises only the first
        /// letter of each sentence, so "see" after the full stop becomes "See" but "end" stays
        /// lower case.
        /// </summary>
        [Theory]
        [InlineData("radioChangeCaseUpper", "THE END. SEE YOU", "ÉTÉ")]
        [InlineData("radioChangeCaseLower", "the end. see you", "été")]
        [InlineData("radioChangeCaseProper", "The End. See You", "Été")]
        [InlineData("radioCapitalizeEachCell", "The end. See you", "Été")]
        public void ChangeCasePaneRunsTheChosenCase(string radio, params string[] expected)
        {
            TabPanel panel = open(ProcessAction.ChangeCase, false, "THE END. see you", "été", 12.5);
            chooseCase(panel, radio);

            run(panel);

            Assert.Equal(expected.Concat(new object[] { 12.5 }), host.Column("A1", 3));
        }

        /// <summary>
        /// The menu items of the Trim Spaces and Change Case split buttons stop at the licence when clicked;
        /// behind it they run on the selection as onRibbonButtonTrimSpace_OnClick and
        /// onRibbonButtonChangeCaseVariant_Click do after isAllowStart, with the add-in's DataManager.
        /// </summary>
        [Theory]
        [InlineData("ButtonTrimSpace_Leading", "a  B", "c\u00A0D", "e fG")]
        [InlineData("ButtonTrimSpace_Between", " a B ", "c\u00A0D", " e fG")]
        [InlineData("ButtonTrimSpace_NonBreaking", " a  B ", "cD", " e fG")]
        [InlineData("ButtonChangeCase_UpperCase", " A  B ", "C\u00A0D", " E FG")]
        [InlineData("ButtonChangeCase_LowerCase", " a  b ", "c\u00A0d", " e fg")]
        [InlineData("ButtonChangeCase_ProperCase", " A  B ", "C\u00A0D", " E Fg")]
        [InlineData("ButtonChangeCase_SentenceCase", " A  B ", "C\u00A0D", " E fG")]
        public void DirectRibbonCommandsRunOnTheSelection(string button, params string[] expected)
        {
            // Fill returns the filled range, whose address is used below to point the DataManager
            // at the same cells.
            Range selection = host.Fill("A1", " a  B ", "c\u00A0D", " e fG");
            using (ModalWindows windows = new ModalWindows())
            {
                Assert.True(ADXExcelHost.ClickRibbonControl(host.Module, Text + button));
                Assert.Empty(windows.Texts);
            }
            // The click alone leaves every cell as it was.
            Assert.Equal(new object[] { " a  B ", "c\u00A0D", " e fG" }, host.Column("A1", 3));

            DataManager dataManager = AddinManager.Getinstance().DataManager;
            SelectRangeControllerItem item = new SelectRangeControllerItem();
            item.SetAddress(adxRangeUtils.GetLocalAddress(selection, true), true, false, false);
            // This check must pass before DoRun is called on the same DataManager.
            Assert.True(dataManager.CheckConditionBeforeRun(item, "Title", null));
            List<DataManagerOperation> operations = new List<DataManagerOperation>();
            // Each button maps to one operation. The default branch covers only
            // ButtonChangeCase_SentenceCase and runs it as CellCapital.
            switch (button)
            {
                case "ButtonTrimSpace_Leading": operations.Add(new TrimTrailingLeadingSpaces(dataManager)); break;
                case "ButtonTrimSpace_Between": operations.Add(new RemoveIterativeSpaces(dataManager)); break;
                case "ButtonTrimSpace_NonBreaking": operations.Add(new RemoveNbsp(dataManager)); break;
                case "ButtonChangeCase_UpperCase": operations.Add(new ChangeCase(dataManager, ChangeCase.CaseType.Upper)); break;
                case "ButtonChangeCase_LowerCase": operations.Add(new ChangeCase(dataManager, ChangeCase.CaseType.Lower)); break;
                case "ButtonChangeCase_ProperCase": operations.Add(new ChangeCase(dataManager, ChangeCase.CaseType.WordCapital)); break;
                default: operations.Add(new ChangeCase(dataManager, ChangeCase.CaseType.CellCapital)); break;
            }
            // DoRun receives the operation list back as e.DataObj. The second argument is true
            // only above 500 source cells, so it is false for these three.
            ProgressForm.DialogExecuteThread(e => dataManager.DoRun((List<DataManagerOperation>)e.DataObj, e),
                dataManager.SourceCellsCount > 500, operations, "Title");
            // Release is called once the run has returned.
            dataManager.Release();

            Assert.Equal(expected, host.Column("A1", 3));
        }

        /// <summary>
        /// With the pane's backup check box checked, the copy of the sheet made before the run stays beside it
        /// when cells changed, and is deleted when none did.
        /// </summary>
        [Theory]
        [InlineData("abc", "ABC")]
        [InlineData("ABC", null)]
        public void PaneBackupIsKeptOnlyWhenCellsChanged(string text, string changed)
        {
            // With backup on, the first value decides whether anything changes: "abc" becomes
            // "ABC", while "ABC" and "DEF" are already upper case.
            TabPanel panel = open(ProcessAction.ChangeCase, true, text, "DEF");
            chooseCase(panel, "radioChangeCaseUpper");

            run(panel);

            Sheets sheets = ((Workbook)host.Sheet.Parent).Worksheets;
            // A kept copy makes two worksheets, and a deleted copy leaves one.
            Assert.Equal(changed == null ? 1 : 2, sheets.Count);
            // The original sheet, not the copy, must still be the active one.
            Assert.Equal(host.Sheet.Name, ((Worksheet)host.App.ActiveSheet).Name);
            Assert.Equal(changed ?? text, host.Sheet.Range["A1"].Value);
            if (changed != null)
                Assert.Equal(new object[] { text, "DEF" }, new[] { ((Worksheet)sheets[2]).Range["A1"].Value, ((Worksheet)sheets[2]).Range["A2"].Value });
        }
    }
}
