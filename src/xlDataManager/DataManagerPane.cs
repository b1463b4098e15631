using System;
using System.ComponentModel;
using System.Windows.Forms;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.Controllers;
using AddinExpress.XL;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// The add-in's Excel task pane. It holds one DataManagerControl, opens the tool the ribbon
    /// asked for and hands the licence state to the active tool panel. Work that must wait until
    /// the current call has finished is posted to the pane itself as an AsyncCommand.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [DesignerCategory("Code")]
    public class DataManagerPane : CommonADXExcelTaskPane, ISelectRangeController, IForcedHideForm, ICommonTaskPane
    {
        /// <summary>
        /// The settings every tool panel loads and saves.
        /// </summary>
        internal adxRegistry regOptions = new adxRegistry();

        private DataManagerControl dataManagerControl;

        /// <summary>
        /// Created by the task pane item from the class name. The control stays hidden until the
        /// pane opens the first tool.
        /// </summary>
        public DataManagerPane()
        {
            this.dataManagerControl = new DataManagerControl(this);
            this.Controls.Add(this.dataManagerControl);
            this.dataManagerControl.textBoxRange.TextChanged += onTextBoxRange_TextChanged;
            this.ADXSplitterMove += onADXSplitterMove;
        }

        public SelectRangeController SelectRangeController
        {
            get { return this.dataManagerControl.selectRangeController; }
        }

        /// <summary>
        /// Switches to the tool of the action; with shownFocus the tool's own control takes the
        /// focus.
        /// </summary>
        internal void SetActiveTab(ProcessAction action, bool shownFocus)
        {
            this.dataManagerControl.SetActiveTab(action);
            if (shownFocus)
            {
                this.dataManagerControl.ShownFocus();
            }
        }

        /// <summary>
        /// Hands the licence state to the active panel. With postMessage the pane does it once the
        /// current call has finished, so the panel switch that asks for it completes first.
        /// </summary>
        internal void ValidatePane(bool postMessage)
        {
            if (postMessage && this.IsHandleCreated)
            {
                this.postCommand(AsyncCommand.cmdValidatePane, IntPtr.Zero);
                return;
            }
            this.dataManagerControl.ValidatePane(new AdxThreadInfo());
        }

        /// <summary>
        /// Every time the pane is shown it takes at least its default width and opens the tool the
        /// ribbon asked for. The ribbon lets the pane open only after its launch checks; shown any
        /// other way it hides again.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!this.Visible)
            {
                this.dataManagerControl.SaveSettings("OnVisibleChanged");
                return;
            }

            AddinManager manager = AddinManager.Getinstance();
            if (manager == null || !manager.enableTaskPane)
            {
                this.Hide();
                return;
            }
            XlTaskPanesManager.CheckTaskPaneUserSize(this);
            this.SetActiveTab(manager.inRibbon, true);
            this.dataManagerControl.Visible = true;
        }

        /// <summary>
        /// Back in the pane, the range box takes up the column rule of the active tool again.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (this.dataManagerControl.ActiveTab != null)
            {
                this.dataManagerControl.SetSelectOptions(this.dataManagerControl.ActiveTab.ProcessAction);
            }
        }

        /// <summary>
        /// F1 opens the help of the active tool.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            Help.ShowHelp(this, this.dataManagerControl.GetHelpLink());
            hevent.Handled = true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.ProcessUserClosesTaskPane();
            }
        }

        public void ProcessUserClosesTaskPane()
        {
            this.dataManagerControl.SaveSettings("ProcessUserClosesTaskPane");
        }

        public void BeforeForcedFormHiding()
        {
            this.dataManagerControl.SaveSettings("BeforeForcedFormHiding");
        }

        private void onADXSplitterMove(object sender, ADXExcelTaskPane.ADXSplitterMoveEventArgs e)
        {
            XlTaskPanesManager.Common_on_ADXSplitterMove(this, e);
        }

        /// <summary>
        /// A new range in the range box is passed on once the selection change is over.
        /// </summary>
        private void onTextBoxRange_TextChanged(object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
            {
                this.postCommand(AsyncCommand.cmdSetSelectedRange, IntPtr.Zero);
            }
        }

        private void postCommand(AsyncCommand command, IntPtr lParam)
        {
            this.BeginInvoke(new Action<IntPtr, IntPtr>(this.onPostMessage), new IntPtr((int)command), lParam);
        }

        /// <summary>
        /// Runs a command the pane posted to itself, then hands it to the active tool panel.
        /// </summary>
        private void onPostMessage(IntPtr wParam, IntPtr lParam)
        {
            if (this.IsDisposed)
            {
                return;
            }
            switch ((AsyncCommand)wParam.ToInt32())
            {
                case AsyncCommand.cmdValidatePane:
                    this.ValidatePane(false);
                    break;
                case AsyncCommand.cmdSetSelectedRange:
                    // Clear Formatting warns when the new range has a table style.
                    ClearFormatting clearFormatting = this.dataManagerControl.ActiveTab as ClearFormatting;
                    string address = this.dataManagerControl.selectRangeControllerItem.SelectedRange.FullAddress;
                    if (clearFormatting != null && !string.IsNullOrEmpty(address))
                    {
                        clearFormatting.SelectedRangeChanged(address);
                    }
                    break;
            }
            this.dataManagerControl.OnPostMessage(wParam, lParam);
        }
    }
}
