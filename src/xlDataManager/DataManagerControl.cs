/*
 * Hosts one Excel text-operation panel at a time in a task pane, above which a range text box is
 * tied to a select-range controller. SetActiveTab maps a ProcessAction to a panel that a Get
 * method builds on first use. The ActiveTab setter swaps that panel into InnerPanel and loads its
 * registry settings. The range selection is then set up for the action, the owning pane
 * revalidates, and the pane's title and icon follow the new panel. Panels stay alive across
 * switches, so saving settings and DPI rescaling reach every panel already built, while size, DPI
 * and auto-scroll changes all funnel into changeSizes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using AddinExpress.XL;
using AddinExpress.MSO;
using AddinExpress.AddIns.xlDataManager.Localization;
using AddinExpress.AddIns.Common;
using System.Runtime.InteropServices;
using AddinExpress.AddIns.xlDataManager;
using AddinExpress.AddIns.Extensions;
using WF = System.Windows.Forms;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Controllers;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Not exposed to COM. The panel fields below hold one instance per operation and stay null
    /// until the matching Get method first builds it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DataManagerControl : AddinExpress.AddIns.Templates.TaskPaneTemplate
    {
        /// <summary>
        /// Each panel keeps its state while other panels are shown, because switching tabs only
        /// detaches it and never recreates it.
        /// </summary>
        private TrimSpaces pnlTrimSpaces;
        private RemoveCharacters pnlRemoveCharacters;
        private RemoveCharactersAndSubstrings pnlRemoveCharactersAndSubstrings;
        private RemoveCharactersByPosition pnlRemoveCharactersByPosition;
        private ChangeCasePanel pnlChangeCase;
        private ConvertTextPanel pnlConvertText;
        private ClearFormatting pnlClearFormatting;
        private AddText pnlAddText;
        private SplitText pnlSplitText;
        private SplitByCharacter pnlSplitByCharacters;
        private SplitByMask pnlSplitByMask;
        private SplitByStrings pnlSplitByStrings;
        private ExtractText pnlExtractText;
        /// <summary>
        /// Filled by the DataManager property on first read.
        /// </summary>
        private DataManager dataManager = null;

        private System.ComponentModel.IContainer components = null;
        public AddinExpress.AddIns.AdxControls.TextBox textBoxRange;
        internal AddinExpress.AddIns.Controllers.SelectRangeController selectRangeController;
        internal AddinExpress.AddIns.Controllers.SelectRangeControllerItem selectRangeControllerItem;

        /// <summary>
        /// Reads the add-in's shared DataManager once and caches it. While the singleton still
        /// gives null, every read tries again, which is why callers such as BackupWorksheetCall
        /// test for null.
        /// </summary>
        internal DataManager DataManager
        {
            get
            {
                if (dataManager == null)
                {
                    dataManager = AddinManager.Getinstance().DataManager;
                }
                return dataManager;
            }
        }


        /// <summary>
        /// Not cached: each read asks the add-in module for its host and casts it with as, so the
        /// result is null when the host is not an Excel application.
        /// </summary>
        public Microsoft.Office.Interop.Excel._Application ExcelApp
        {
            get
            {
                return AddinManager.Getinstance().Module.HostApplication as Microsoft.Office.Interop.Excel._Application;
            }
        }


        /// <summary>
        /// Set by the constructor. It supplies the registry options, receives the title and icon,
        /// and is asked to revalidate when the active panel changes.
        /// </summary>
        internal DataManagerPane owner;

        /// <summary>
        /// Goes through owner, so it needs owner to be set; the ActiveTab setter and SaveSettings
        /// both read it.
        /// </summary>
        internal adxRegistry RegOptions
        {
            get
            {
                return owner.regOptions;
            }
        }

        /// <summary>
        /// While true, SaveSettings writes nothing.
        /// </summary>
        private bool isLoadSettings = false;
        private TabPanel activeTab;
        private string stBackupSheetName = string.Empty;
        /// <summary>
        /// The panel shown in InnerPanel; setting it swaps panels, and null simply leaves
        /// InnerPanel empty.
        /// </summary>
        internal TabPanel ActiveTab
        {
            get
            {
                return activeTab;
            }
            set
            {
                // Assigning the panel that is already active is a no-op, so its settings are not
                // loaded again.
                if (value != activeTab)
                {
                    if (activeTab != null)
                    {
                        // Clearing Parent takes the panel off the control tree without disposing
                        // it, so a later switch can show the same instance again.
                        activeTab.Parent = null;                        
                    }
                    activeTab = value;                    
                    if (activeTab != null)
                    {
                        activeTab.Parent = this.InnerPanel;                        
                        // Settings load after parenting and before sizing, so the panel ends at
                        // its DPI-scaled default size whatever the loaded options changed.
                        activeTab.LoadSettings(RegOptions);                        
                        activeTab.Size = activeTab.DpiDefaultSize;                        
                    }
                }
            }
        }
        
        /// <summary>
        /// InitializeComponent runs first because the controller's ParentForm and the placeholder
        /// text both belong to controls it creates. Passing false for doApplyLanguage leaves the
        /// placeholder at the designer's null. Handlers are attached before the manual DPI
        /// relocation, which runs last.
        /// </summary>
        public DataManagerControl(DataManagerPane taskPane, bool doApplyLanguage = true)
        {
            this.owner = taskPane;
            InitializeComponent();                        
            this.selectRangeController.ParentForm = taskPane;
            if (doApplyLanguage)
            {
                this.applyLanguage();
            }
            
            this.ThreadInfoProperties = Consts.GetThreadInfoProperties();           
            this.BottomPanel.AdxHelpLinkNeeded += onBottomPanel_HelpLinkNeeded;
            this.AutoScrollUpdated += on_AutoScrollUpdated;
            initialize();
            AddinExpress.AddIns.Common.DPIUtils.RelocateDPIManually(this, true);
        }

        private void on_AutoScrollUpdated(object sender, EventArgs e)
        {
            changeSizes();
        }

        /// <summary>
        /// Layout is suspended so the range box resize and the panel rescaling are laid out
        /// together; ResumeLayout sits in finally so layout resumes even if either step throws.
        /// </summary>
        public override void OnDPIChanged()
        {
            base.OnDPIChanged();
            try
            {
                this.SuspendLayout();
                changeSizes();
                resetDPI();
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// True for the extract, count and split actions, which make the range selection keep a
        /// single column. For example, SplitByMask returns true, while TrimSpaces falls to the else
        /// branch and returns false. SetActiveTab and SetSelectOptions copy the result into
        /// SelectOptions.OneColumn.
        /// </summary>
        private bool expandOnlyFirstColumn(ProcessAction action)
        {
            if (action == ProcessAction.ExtractText)
            {
                return true;
            }
            else if (action == ProcessAction.ExtractTextUs)
            {
                return true;
            }
            else if (action == ProcessAction.CountCharacters)
            {
                return true;
            }
            else if (action == ProcessAction.CountWords)
            {
                return true;
            }
            else if (action == ProcessAction.SplitText)
            {
                return true;
            }
            else if (action == ProcessAction.SplitByCharacters)
            {
                return true;
            }
            else if (action == ProcessAction.SplitByMask)
            {
                return true;
            }
            else if (action == ProcessAction.SplitByStrings)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fill docking makes the control take the whole area of its host.
        /// </summary>
        private void initialize()
        {
            this.SuspendLayout();
            this.Dock = DockStyle.Fill;            
            this.ResumeLayout();
        }

        private void applyLanguage()
        {
            this.textBoxRange.Placeholder = AddinExpress.AddIns.Templates.Localization.ui.SelectRangePlaceholder;
        }

        /// <summary>
        /// Rescales the listed panels that already exist to the control's current DPI and factor.
        /// Panels still null are skipped; their Get method scales them when it creates them.
        /// </summary>
        private void resetDPI()
        {
            if (this.pnlTrimSpaces != null)
            {
                this.pnlTrimSpaces.ResetDPI(DPI, DPIFactor, true, false);
            }
            if (this.pnlRemoveCharacters != null)
            {
                this.pnlRemoveCharacters.ResetDPI(DPI, DPIFactor, true, false);
            }
            if (this.pnlChangeCase != null)
            {
                this.pnlChangeCase.ResetDPI(DPI, DPIFactor, true, false);
            }
            if (this.pnlConvertText != null)
            {
                this.pnlConvertText.ResetDPI(DPI, DPIFactor, true, false);
            }
            if (this.pnlClearFormatting != null)
            {
                this.pnlClearFormatting.ResetDPI(DPI, DPIFactor, true, false);
            }
            if (this.pnlAddText != null)
            {
                this.pnlAddText.ResetDPI(DPI, DPIFactor, true, false);
            }
            if (this.pnlSplitText != null)
            {
                this.pnlSplitText.ResetDPI(DPI, DPIFactor, true, false);
            }
            if (this.pnlExtractText != null)
            {
                this.pnlExtractText.ResetDPI(DPI, DPIFactor, true, false);
            }
        }

        /// <summary>
        /// A call from a thread other than the UI thread re-enters through Invoke, which waits
        /// until the UI thread has run it.
        /// </summary>
        private void changeSizes()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(changeSizes));
            }
            else
            {
                try
                {
                    this.SuspendLayout();
                    // Width is the content width minus the box's left offset and the DPI right
                    // indent. With the designer's content width of 367 and left of 13, an indent
                    // of 22 gives the designer width 332. The height is kept.
                    this.textBoxRange.Size = new System.Drawing.Size(
                        this.ContentWidth - this.textBoxRange.Left - DPIUtils.GetDefaultPanelRightIndent(this.DPI),
                        this.textBoxRange.Height);
                }
                finally
                {
                    this.ResumeLayout();
                }
            }
        }

        private void on_SizeChanged(object sender, EventArgs e)
        {
            this.changeSizes();
        }

        /// <summary>
        /// Hands focus to the active panel, if any, then refits the range box.
        /// </summary>
        public void ShownFocus()
        {
            if (ActiveTab != null)
            {
                this.ActiveTab.ShownFocus();
            }
            this.changeSizes();
        }

        /// <summary>
        /// Copies the check box state into a local, so a change the DataManager makes through ref
        /// is not written back to the box. Returns false when no DataManager is available.
        /// </summary>
        internal bool BackupWorksheetCall(ProcessAction processAction, AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBox)
        {
            bool checkBoxBackupValue = checkBox.Checked;
            if (this.DataManager == null)
            {
                return false;
            }
            
            return this.DataManager.BackupWorksheetCall(
                processAction, 
                checkBox.Action, 
                ref checkBoxBackupValue,
                this.getTitle(), 
                this.getIcon());
        }

        /// <summary>
        /// Unlike the overload above, the caller's own flag goes by ref, so any change the
        /// DataManager makes reaches the caller.
        /// </summary>
        internal bool BackupWorksheetCall(ProcessAction processAction, AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBox, ref bool optionChecked)
        {
            if (this.DataManager == null)
            {
                return false;
            }
            return this.DataManager.BackupWorksheetCall(
                processAction,
                checkBox.Action,
                ref optionChecked,
                this.getTitle(),
                this.getIcon());
        }

        #region Commands

        /// <summary>
        /// Each Get method creates its panel on first call with this control as owner and scales it
        /// at once to the current DPI, since resetDPI only reaches panels that already exist. Later
        /// calls return the same instance.
        /// </summary>
        internal TrimSpaces GetTrimSpaces()
        {
            if (pnlTrimSpaces == null)
            {
                pnlTrimSpaces = new TrimSpaces(this);
                pnlTrimSpaces.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlTrimSpaces;
        }

        internal RemoveCharacters GetRemoveCharacters()
        {
            if (pnlRemoveCharacters == null)
            {
                pnlRemoveCharacters = new RemoveCharacters(this);
                pnlRemoveCharacters.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlRemoveCharacters;
        }

        internal RemoveCharactersAndSubstrings GetRemoveCharactersAndSubstrings()
        {
            if (pnlRemoveCharactersAndSubstrings == null)
            {
                pnlRemoveCharactersAndSubstrings = new RemoveCharactersAndSubstrings(this);
                pnlRemoveCharactersAndSubstrings.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlRemoveCharactersAndSubstrings;
        }

        internal RemoveCharactersByPosition GetRemoveCharactersByPosition()
        {
            if (pnlRemoveCharactersByPosition == null)
            {
                pnlRemoveCharactersByPosition = new RemoveCharactersByPosition(this);
                pnlRemoveCharactersByPosition.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlRemoveCharactersByPosition;
        }

        internal ChangeCasePanel GetChangeCase()
        {
            if (pnlChangeCase == null)
            {
                pnlChangeCase = new ChangeCasePanel(this);
                pnlChangeCase.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlChangeCase;
        }

        internal ConvertTextPanel GetConvertText()
        {
            if (pnlConvertText == null)
            {
                pnlConvertText = new ConvertTextPanel(this);
                pnlConvertText.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlConvertText;
        }

        internal ClearFormatting GetClearFormatting()
        {
            if (pnlClearFormatting == null)
            {
                pnlClearFormatting = new ClearFormatting(this);
                pnlClearFormatting.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlClearFormatting;
        }

        internal AddText GetAddText()
        {
            if (pnlAddText == null)
            {
                pnlAddText = new AddText(this);
                pnlAddText.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlAddText;
        }

        internal SplitText GetSplitText()
        {
            if (pnlSplitText == null)
            {
                pnlSplitText = new SplitText(this);
                pnlSplitText.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlSplitText;
        }

        internal SplitByCharacter GetSplitByCharacters()
        {
            if (pnlSplitByCharacters == null)
            {
                pnlSplitByCharacters = new SplitByCharacter(this);
                pnlSplitByCharacters.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlSplitByCharacters;
        }

        internal SplitByMask GetSplitByMask()
        {
            if (pnlSplitByMask == null)
            {
                pnlSplitByMask = new SplitByMask(this);
                pnlSplitByMask.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlSplitByMask;
        }

        internal SplitByStrings GetSplitByStrings()
        {
            if (pnlSplitByStrings == null)
            {
                pnlSplitByStrings = new SplitByStrings(this);
                pnlSplitByStrings.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlSplitByStrings;
        }

        internal ExtractText GetExtractText()
        {
            if (pnlExtractText == null)
            {
                pnlExtractText = new ExtractText(this);
                pnlExtractText.ResetDPI(DPI, DPIFactor, true, false);
            }
            return pnlExtractText;
        }        

        #endregion

        /// <summary>
        /// Falls back to the product help link while no panel is active.
        /// </summary>
        internal string GetHelpLink()
        {
            string helpLink = AddinExpress.AddIns.xlDataManager.Localization.strings.ProductHelpLink;
            if (this.ActiveTab != null)
            {
                helpLink = this.ActiveTab.HelpTopic;
            }

            return helpLink;
        }


        /// <summary>
        /// An action missing from the switch leaves ActiveTab unchanged, but the steps after the
        /// switch still run for whichever panel was already active.
        /// </summary>
        internal void SetActiveTab(ProcessAction action)
        {
            switch (action)
            {
                case ProcessAction.TrimSpaces:
                    // LoadBackupState is called after the setter, so it runs after LoadSettings
                    // and its result is what the panel shows.
                    this.ActiveTab = this.GetTrimSpaces();                    
                    (this.ActiveTab as TrimSpaces).LoadBackupState();                    
                    break;
                case ProcessAction.RemoveUnwantedCharacters:
                    this.ActiveTab = this.GetRemoveCharacters();
                    break;
                case ProcessAction.RemoveCharactersAndSubstrings:
                    this.ActiveTab = this.GetRemoveCharactersAndSubstrings();
                    break;
                case ProcessAction.RemoveCharactersByPositions:
                    this.ActiveTab = this.GetRemoveCharactersByPosition();
                    break;
                case ProcessAction.ChangeCase:
                    this.ActiveTab = this.GetChangeCase();
                    (this.ActiveTab as ChangeCasePanel).LoadBackupState();                    
                    break;
                case ProcessAction.ConvertText:
                    this.ActiveTab = this.GetConvertText();
                    break;
                case ProcessAction.ClearFormatting:
                    this.ActiveTab = this.GetClearFormatting();
					// Pushes the current selection into the formatting panel at once; a null or
					// empty address skips the call.
					if (!string.IsNullOrEmpty(this.selectRangeControllerItem.SelectedRange.FullAddress))
						this.pnlClearFormatting.SelectedRangeChanged(this.selectRangeControllerItem.SelectedRange.FullAddress);
                    break;
                case ProcessAction.AddText:
                    this.ActiveTab = this.GetAddText();
                    break;
                case ProcessAction.SplitText:
                    this.ActiveTab = this.GetSplitText();
                    break;
                case ProcessAction.SplitByCharacters:
                    this.ActiveTab = this.GetSplitByCharacters();
                    break;
                case ProcessAction.SplitByMask:
                    this.ActiveTab = this.GetSplitByMask();
                    break;
                case ProcessAction.SplitByStrings:
                    this.ActiveTab = this.GetSplitByStrings();
                    break;
                case ProcessAction.ExtractText:
                    this.ActiveTab = this.GetExtractText();
                    // The ExtractText instance is shared by four actions, so each case sets its
                    // mode again on every switch.
                    this.GetExtractText().SetFastForm(1);
                    break;
                case ProcessAction.ExtractTextUs:
                    // ExtractTextUs, CountCharacters and CountWords reuse the ExtractText panel.
                    // The value passed to SetFastForm is the only thing that tells these modes
                    // apart; plain ExtractText extracts like ExtractTextUs.
                    this.ActiveTab = this.GetExtractText();
                    this.GetExtractText().SetFastForm(1);
                    break;
                case ProcessAction.CountCharacters:
                    this.ActiveTab = this.GetExtractText();
                    this.GetExtractText().SetFastForm(2);
                    break;
                case ProcessAction.CountWords:
                    this.ActiveTab = this.GetExtractText();
                    this.GetExtractText().SetFastForm(3);
                    break;
            }
            // The action button is refreshed on every switch, including a switch back to the same
            // panel.
            if (this.ActiveTab != null)
                this.ActiveTab.SetActionButton();

            // OneColumn is updated first, then the owner revalidates and the selection is reset
            // with null. Title, icon and range box width follow last, matching the new panel.
            if (this.activeTab != null && this.owner != null)
            {
                this.selectRangeControllerItem.SelectOptions.OneColumn = this.expandOnlyFirstColumn(action);
                this.owner.ValidatePane(true);
                this.selectRangeControllerItem.Reset(null);
                this.ResetTitle();
                this.changeSizes();                
            }
        }

        /// <summary>
        /// Applies the same one-column rule as SetActiveTab without switching panels; it does
        /// nothing before the controller item exists.
        /// </summary>
        internal void SetSelectOptions(ProcessAction action)
        {
            if (this.selectRangeControllerItem == null)
            {
                return;
            }

            this.selectRangeControllerItem.SelectOptions.OneColumn = this.expandOnlyFirstColumn(action);
        }

        /// <summary>
        /// Needs both an active panel and an owner; otherwise the pane keeps its current title and
        /// icon.
        /// </summary>
        internal void ResetTitle()
        {
            if (this.activeTab == null || this.owner == null)
            {
                return;
            }
            this.owner.Text = this.activeTab.TabName;
            this.owner.Icon = this.activeTab.TabIcon;
        }

        /// <summary>
        /// Forwards only to the active panel, so detached panels are not validated.
        /// </summary>
        internal void ValidatePane(AdxThreadInfo thr)
        {           
            if (this.activeTab != null)
            {
                this.activeTab.ValidatePane(thr);
            }                 
        }

        /// <summary>
        /// Writes registry options for each listed panel that has been built; panels never opened
        /// are null and are skipped.
        /// </summary>
        internal void SaveSettings(string source)
        {
            if (!this.isLoadSettings)
            {
                if (this.pnlTrimSpaces != null)
                {
                    this.pnlTrimSpaces.SaveSettings(RegOptions);
                }
                if (this.pnlRemoveCharacters != null)
                {
                    this.pnlRemoveCharacters.SaveSettings(RegOptions);
                }
                if (this.pnlChangeCase != null)
                {
                    this.pnlChangeCase.SaveSettings(RegOptions);
                }
                if (this.pnlConvertText != null)
                {
                    this.pnlConvertText.SaveSettings(RegOptions);
                }
                if (this.pnlClearFormatting != null)
                {
                    this.pnlClearFormatting.SaveSettings(RegOptions);
                }
                if (this.pnlAddText != null)
                {
                    this.pnlAddText.SaveSettings(RegOptions);
                }
                if (this.pnlSplitText != null)
                {
                    this.pnlSplitText.SaveSettings(RegOptions);
                }
                if (this.pnlExtractText != null)
                {
                    this.pnlExtractText.SaveSettings(null);
                }                
            }
        }

        /// <summary>
        /// Picks a localized label by comparing references against the panel fields. The
        /// ExtractText panel gives the count-characters label when that mode is active and the
        /// extract label otherwise, and any other panel gives an empty string.
        /// </summary>
        string getOperation()
        {
            if (this.ActiveTab == this.pnlChangeCase)
            {
                return global::AddinExpress.AddIns.xlDataManager.Localization.ui.btnRunChangeCase;
            }
            else if (this.ActiveTab == this.pnlConvertText)
            {
                return global::AddinExpress.AddIns.xlDataManager.Localization.ui.btnRunConvert;
            }
            else if (this.ActiveTab == this.pnlTrimSpaces)
            {
                return global::AddinExpress.AddIns.xlDataManager.Localization.ui.rbTrimSpaces;
            }
            else if (this.ActiveTab == this.pnlRemoveCharacters)
            {
                return global::AddinExpress.AddIns.xlDataManager.Localization.ui.rbRemoveCharactersAndSubstrings;
            }
            else if (this.ActiveTab == this.pnlClearFormatting)
            {
                return global::AddinExpress.AddIns.xlDataManager.Localization.ui.rbClearFormatting;
            }
            else if (this.ActiveTab == this.pnlAddText)
            {
                return global::AddinExpress.AddIns.xlDataManager.Localization.ui.rbAddText;
            }
            else if (this.ActiveTab == this.pnlSplitText)
            {
                return global::AddinExpress.AddIns.xlDataManager.Localization.ui.rbSplitText;
            }
            else if (this.ActiveTab == this.pnlExtractText)
            {
                if (this.pnlExtractText.CountCharactersActive)
                {
                    return global::AddinExpress.AddIns.xlDataManager.Localization.ui.ribbonButtonCountCharacters;
                }
                else
                {
                    return global::AddinExpress.AddIns.xlDataManager.Localization.ui.rbExtractText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The title is looked up from the active panel's ProcessAction, so a panel must be active
        /// when this is called.
        /// </summary>
        string getTitle()
        {
            return Common.GetMessageTitle(this.ActiveTab.ProcessAction);
        }

        /// <summary>
        /// Null when no panel is active.
        /// </summary>
        System.Drawing.Icon getIcon()
        {
            if (this.ActiveTab != null)
            {
                return this.ActiveTab.TabIcon;
            }
            return null;
        }

        /// <summary>
        /// Passes both message parameters to the active panel; the message is dropped when none is
        /// active.
        /// </summary>
        internal void OnPostMessage(IntPtr wParam, IntPtr lParam)
        {
            if (this.activeTab != null)
            {
                this.activeTab.OnPostMessage(wParam, lParam);
            }
        }


        /// <summary>
        /// With no active panel, e.Link is left as the bottom panel set it.
        /// </summary>
        private void onBottomPanel_HelpLinkNeeded(object sender, AddinExpress.AddIns.AdxControls.HelpLinkNeededEventArgs e)
        {
            if (ActiveTab != null)
            {
                e.Link = ActiveTab.HelpTopic;
            }
        }

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the range box inside the header panel and a controller item bound to it. The item
        /// starts with multi-area, auto-expand and current-workbook selection, and OneColumn stays
        /// false until an action sets it. The control starts hidden with AutoScaleMode None, so
        /// scaling depends on the constructor's manual DPI relocation.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxRange = new AddinExpress.AddIns.AdxControls.TextBox();
            this.selectRangeController = new AddinExpress.AddIns.Controllers.SelectRangeController();
            this.selectRangeControllerItem = new AddinExpress.AddIns.Controllers.SelectRangeControllerItem();
            this.mainPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.AutoScrollMinSize = new System.Drawing.Size(0, 45);
            this.mainPanel.Size = new System.Drawing.Size(367, 608);
            // 
            // innerPanel
            // 
            this.innerPanel.Location = new System.Drawing.Point(0, 57);
            this.innerPanel.Size = new System.Drawing.Size(367, 551);
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.textBoxRange);
            this.headerPanel.Size = new System.Drawing.Size(367, 57);
            // 
            // textBoxRange
            // 
            this.textBoxRange.AllowOnlyNumbers = false;
            this.textBoxRange.AutoResetErrorMode = true;
            this.textBoxRange.ErrorMode = default(AddinExpress.AddIns.AdxControls.TextBoxErrorMode);
            this.textBoxRange.Location = new System.Drawing.Point(13, 12);
            this.textBoxRange.MaxLength = 32767;
            this.textBoxRange.Multiline = false;
            this.textBoxRange.Name = "textBoxRange";
            this.textBoxRange.NullValue = null;
            this.textBoxRange.PasswordChar = '\0';
            this.textBoxRange.Placeholder = null;
            this.textBoxRange.ReadOnly = false;
            this.textBoxRange.ShowButtonsOnlyFocused = false;
            this.textBoxRange.Size = new System.Drawing.Size(332, 24);
            this.textBoxRange.TabIndex = 0;
            this.textBoxRange.UseDefaultStyle = true;
            // 
            // selectRangeController
            // 
            this.selectRangeController.InitialDelay = 0;
            this.selectRangeController.IsSelectionManagerOnlyForFocused = true;
            this.selectRangeController.Items.Add(this.selectRangeControllerItem);
            this.selectRangeController.MessagesTitle = null;
            this.selectRangeController.ParentForm = null;
            // 
            // selectRangeControllerItem
            // 
            this.selectRangeControllerItem.AddressOptions.Absolute = false;
            this.selectRangeControllerItem.AddressOptions.External = false;
            this.selectRangeControllerItem.AddressOptions.ShowBookName = true;
            this.selectRangeControllerItem.ExternalAddressOptions.Absolute = false;
            this.selectRangeControllerItem.ExternalAddressOptions.External = false;
            this.selectRangeControllerItem.ExternalAddressOptions.ShowBookName = false;
            this.selectRangeControllerItem.ExternalSheetAddressOptions.Absolute = false;
            this.selectRangeControllerItem.ExternalSheetAddressOptions.External = false;
            this.selectRangeControllerItem.ExternalSheetAddressOptions.ShowBookName = false;
            this.selectRangeControllerItem.IsInitial = true;
            this.selectRangeControllerItem.RangeEditor = this.textBoxRange;
            this.selectRangeControllerItem.SelectOptions.AllowMultiareas = true;
            this.selectRangeControllerItem.SelectOptions.AutoDetectHeader = false;
            this.selectRangeControllerItem.SelectOptions.AutoExpand = true;
            this.selectRangeControllerItem.SelectOptions.AutoSelect = true;
            this.selectRangeControllerItem.SelectOptions.CropUsedDataRange = true;
            this.selectRangeControllerItem.SelectOptions.ExpandIntoSheetUsedRange = false;
            this.selectRangeControllerItem.SelectOptions.NullNotIntersectedUsedRange = false;
            this.selectRangeControllerItem.SelectOptions.OneCell = false;
            this.selectRangeControllerItem.SelectOptions.OneColumn = false;
            this.selectRangeControllerItem.SelectOptions.OnlyCurrentSheet = false;
            this.selectRangeControllerItem.SelectOptions.OnlyCurrentWorkbook = true;
            this.selectRangeControllerItem.SelectOptions.RangeDialogText = null;
            this.selectRangeControllerItem.SelectOptions.RangeDialogTitle = null;
            this.selectRangeControllerItem.SelectOptions.SelectionChangeEventEnabled = true;
            this.selectRangeControllerItem.SelectRangeOnFocus = false;
            this.selectRangeControllerItem.ShowButtonsOnlyFocused = false;
            this.selectRangeControllerItem.ShowExpandRangeButton = true;
            this.selectRangeControllerItem.ShowSelectRangeButton = false;
            this.selectRangeControllerItem.ValidateOptions.AllowDates = false;
            this.selectRangeControllerItem.ValidateOptions.AllowedFunctions = new string[0];
            this.selectRangeControllerItem.ValidateOptions.AllowFunctions = false;
            this.selectRangeControllerItem.ValidateOptions.AllowIntegers = false;
            this.selectRangeControllerItem.ValidateOptions.Enabled = true;
            this.selectRangeControllerItem.ValidateOptions.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 0);
            this.selectRangeControllerItem.ValidateOptions.MinDate = new System.DateTime(1903, 12, 31, 0, 0, 0, 0);
            // 
            // DataManagerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderPanelHeight = 57;
            this.Name = "DataManagerControl";
            this.Size = new System.Drawing.Size(367, 652);
            this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
            this.mainPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.Visible = false;
            this.ResumeLayout(false);
        }
    }    
}
