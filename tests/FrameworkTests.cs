/*
 * Connects a real AddinModule to an in-memory Excel through ADXExcelHost and checks framework
 * behaviour. buttonsEnabled reads one ribbon button as the sign of EnableButtonsManager's state.
 * showDataManagerPane repeats what a ribbon button does once the licence check passes. The last
 * test watches who subscribes to AutoBackup.OnAutoBackupSettingsChanged.
 */
using System;
using System.Linq;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.Controllers;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.MSO;
using AddinExpress.XL;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace TextToolkit.Tests
{
    /// <summary>
    /// The add-in loaded into the in-memory Excel through the framework: the ribbon buttons follow
    /// Excel's state (EnableButtonsManager) and the task panes are kept one at a time
    /// (XlTaskPanesManager).
    /// </summary>
    public class FrameworkTests : IDisposable
    {
        private readonly ApplicationClass app = new ApplicationClass();
        private readonly AddinModule module;

        public FrameworkTests()
        {
            module = new AddinModule();
            ADXExcelHost.Connect(module, app);
        }

        public void Dispose()
        {
            // DisableAblebitsRibbon is static, so it is reset before shutdown and a test that set
            // it cannot leave buttons off for the next.
            EnableButtonsManager.DisableAblebitsRibbon = false;
            ADXExcelHost.Shutdown(module);
        }

        /// <summary>
        /// Another pane of the add-in.
        /// </summary>
        public class OtherPane : CommonADXExcelTaskPane
        {
        }

        private bool buttonsEnabled
        {
            // The Convert Text button stands for all buttons; Single throws if that id is missing
            // or appears twice.
            get
            {
                return module.GetContainer().Components.OfType<ADXRibbonButton>()
                    .Single(b => b.Id == "TabIxnenexData_GroupText_ButtonConvertText").Enabled;
            }
        }

        [Fact]
        public void ButtonsAreOffOutsideAWorksheet()
        {
            Workbook book = app.Workbooks.Add();
            Assert.True(buttonsEnabled);

            // A chart sheet becomes active, turning buttons off until a worksheet is active again.
            book.Charts.Add();
            Assert.False(buttonsEnabled);
            ((Worksheet)book.Worksheets[1]).Activate();
            Assert.True(buttonsEnabled);

            // A protected view window turns buttons off until it is closed.
            object protectedView = app.OpenProtectedViewWindow();
            Assert.False(buttonsEnabled);
            app.CloseProtectedViewWindow(protectedView);
            Assert.True(buttonsEnabled);
        }

        [Fact]
        public void ButtonsAreOffWhenTheLastWorkbookCloses()
        {
            Workbook first = app.Workbooks.Add();
            Workbook second = app.Workbooks.Add();

            // With one workbook still open, buttons stay on; closing the last one turns them off.
            ADXExcelHost.CloseWorkbook(second);
            Assert.True(buttonsEnabled);
            ADXExcelHost.CloseWorkbook(first);
            Assert.False(buttonsEnabled);
        }

        [Fact]
        public void DisablingTheRibbonKeepsButtonsOff()
        {
            Workbook book = app.Workbooks.Add();

            EnableButtonsManager.DisableAblebitsRibbon = true;
            Assert.False(buttonsEnabled);
            ((Worksheet)book.Worksheets.Add()).Activate();
            Assert.False(buttonsEnabled);

            EnableButtonsManager.DisableAblebitsRibbon = false;
            // Clearing the flag re-enables the buttons at once, without another Excel event.
            Assert.True(buttonsEnabled);
        }

        /// <summary>
        /// What a ribbon button does once the licence check has passed.
        /// </summary>
        private DataManagerPane showDataManagerPane()
        {
            AddinManager manager = AddinManager.Getinstance();
            // Any action works here; ChangeCase opens the DataManager pane.
            manager.inRibbon = ProcessAction.ChangeCase;
            manager.enableTaskPane = true;
            XlTaskPanesManager.ShowTaskPane(manager.TaskPaneItem, true);
            return (DataManagerPane)manager.TaskPaneItem.TaskPaneInstance;
        }

        [Fact]
        public void GetItemReusesTheItemOfAPane()
        {
            AddinManager manager = AddinManager.Getinstance();
            ADXExcelTaskPanesCollectionItem item = manager.TaskPaneItem;
            // A new item docks at the bottom; a second TaskPaneItem read returns the same item
            // with its changed position, not a new one.
            Assert.Equal(ADXExcelTaskPanePosition.msoCTPDockPositionBottom, item.Position);
            item.Position = ADXExcelTaskPanePosition.ADXTaskPanePosition_Right;

            Assert.Same(item, manager.TaskPaneItem);
            Assert.Equal(ADXExcelTaskPanePosition.ADXTaskPanePosition_Right, item.Position);
        }

        [Fact]
        public void ShowingAPaneHidesTheOthers()
        {
            app.Workbooks.Add();
            ADXExcelTaskPanesCollectionItem other = XlTaskPanesManager.GetItem(typeof(OtherPane), null);
            // Another pane of the add-in is shown first, so showing the DataManager pane must hide
            // it.
            XlTaskPanesManager.ShowTaskPane(other, true);

            DataManagerPane pane = showDataManagerPane();
            Assert.True(pane.Visible);
            Assert.False(other.TaskPaneInstance.Visible);

            // The rule holds both ways: showing the other pane again hides this one.
            XlTaskPanesManager.ShowTaskPane(other, true);
            Assert.True(other.TaskPaneInstance.Visible);
            Assert.False(pane.Visible);
        }

        [Fact]
        public void ClosingTheLastWorkbookHidesThePanesAndStopsRangeSelection()
        {
            Workbook book = app.Workbooks.Add();
            DataManagerPane pane = showDataManagerPane();
            SelectRangeControllerItem range = pane.SelectRangeController.Items.Single();
            // The address is taken before the workbook closes.
            string address = range.SelectedRange.FullAddress;

            ADXExcelHost.CloseWorkbook(book);
            Assert.False(pane.Visible);
            app.Workbooks.Add();
            // After a new workbook opens, the range item keeps the old address, so it no longer
            // follows the selection.
            Assert.Equal(address, range.SelectedRange.FullAddress);
        }

        /// <summary>
        /// Every tool's panel follows the auto-backup settings while it lives, and no longer once it is
        /// disposed.
        /// </summary>
        [Fact]
        public void DisposedPanelsStopFollowingTheBackupSettings()
        {
            // Lists the TabPanel targets of the event's delegates, or none when nothing is
            // subscribed.
            Func<TabPanel[]> following = () => (AutoBackup.OnAutoBackupSettingsChanged?.GetInvocationList() ?? new Delegate[0])
                .Select(d => d.Target).OfType<TabPanel>().ToArray();
            // Subscribers left from earlier tests in the process are set aside, since the event is
            // static.
            TabPanel[] before = following();
            app.Workbooks.Add();
            DataManagerPane pane = showDataManagerPane();
            DataManagerControl control = pane.Controls.OfType<DataManagerControl>().Single();
            // Activating each action's tab creates that action's panel.
            foreach (ProcessAction action in Enum.GetValues(typeof(ProcessAction)))
                control.SetActiveTab(action);
            // The one panel that no action opens.
            new RemoveUnwantedCharacters(control);
            // Except also drops duplicates, so a panel that subscribed twice counts once among the
            // 14.
            TabPanel[] panels = following().Except(before).ToArray();
            Assert.Equal(14, panels.Length);

            foreach (TabPanel panel in panels)
                panel.Dispose();
            // After disposal none of these panels may remain subscribed.
            Assert.Empty(following().Intersect(panels));
        }
    }
}
