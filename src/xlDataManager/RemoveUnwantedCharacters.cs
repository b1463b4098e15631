/*
 * Builds a tab panel in an Excel add-in where the user chooses which characters to strip from the
 * selected cells: non-printing characters, digits, letters, symbols, or a custom set typed into a
 * combo box. Control states are mirrored into owner.RegOptions. LoadSettings fills the controls,
 * and the isLoadSettings flag silences the SaveSettings calls that every change handler makes
 * while it does. UpdateControls then decides whether the Run button is usable. Clicking Run checks
 * the range, optionally backs up the sheet, and builds the chosen operations in doProcess inside a
 * progress dialog before reporting the changed-cell count. ChangeSizes restacks the option rows
 * whenever the panel is resized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using AddinExpress.MSO;

namespace AddinExpress.AddIns.xlDataManager
{ 
	[ComVisible(false)]
	public class RemoveUnwantedCharacters : TabPanel
	{
        /// <summary>
        /// True only while LoadSettings is assigning control values. Setting Checked or Text raises
        /// the change handlers, which call SaveSettings, and this flag makes SaveSettings return
        /// early so partly loaded values are not written back.
        /// </summary>
        private bool isLoadSettings;
        /// <summary>
        /// Disposed in Dispose when not null; nothing in this class assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
      
        /// <summary>
        /// The designer's 338 x 456 size, scaled for the current DPI through DPIUtils.GetDPISize.
        /// </summary>
        internal override Size DpiDefaultSize 
        {
            get { return new Size(AddinExpress.AddIns.Common.DPIUtils.GetDPISize(DPI, 338), AddinExpress.AddIns.Common.DPIUtils.GetDPISize(DPI, 456)); }
        }

		/// <summary>
		/// The order matters here: the controls must exist before they are localized, relocated for
		/// DPI or loaded from settings. The static event subscription at the end is removed in
		/// Dispose, otherwise the static event would keep this panel reachable.
		/// </summary>
		public RemoveUnwantedCharacters(DataManagerControl template)
			: base(template, AddinExpress.AddIns.xlDataManager.ProcessAction.RemoveUnwantedCharacters)
		{
			InitializeComponent();

            // Workbook auto-backup is offered only when both the add-in manager and the stored
            // AutoBackup settings have it enabled.
            this.checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AddinExpress.AddIns.Common.AutoBackup.Settings.Enabled;

            this.applyLanguage();
            AddinExpress.AddIns.Common.DPIUtils.RelocateDPIManually(this, true);

            // Runs with isLoadSettings set, so the CheckedChanged events raised while loading do
            // not write back into RegOptions.
            this.LoadSettings(owner.RegOptions);

            AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }

        /// <summary>
        /// Fired by the static AutoBackup event when backup settings change. Refreshes the checkbox
        /// from AutoBackup.Enabled and restores the saved backup action from RegOptions.
        /// </summary>
        void OnAutoBackupSettingsChanged()
        {
            this.checkBoxBackup.EnableWorkbookAutoBackup = AddinExpress.AddIns.Common.AutoBackup.Enabled;
            this.checkBoxBackup.Action = owner.RegOptions.RemoveCharactersBackupAction;
        }

        /// <summary>
        /// Replaces the designer's English captions with localized strings. ChangeSizes must run
        /// afterwards, because the auto-sized labels may change height and shift every row below
        /// them.
        /// </summary>
        private void applyLanguage()
        {
            this.checkBoxBackup.Text = AddinExpress.AddIns.Templates.Localization.ui.CheckBoxBackup;
            labelDescriptionCustom.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.labelDescriptionCustom;
            labelDescriptionSymbols.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.labelDescriptionSymbols;
            labelDescriptionText.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.labelDescriptionText;
            labelDescriptionNumeric.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.labelDescriptionNumeric;
            labelDescriptionNonPrinting.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.labelDescriptionNonPrinting;
            radioRemoveSymbolCharacters.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.chRemoveSymbolCharacters;
            radioRemoveCustomCharacters.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.chRemoveCustomCharacters;
            radioRemoveLetterCharacters.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.chRemoveLetterCharacters;
            radioRemoveDigitalCharacters.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.chRemoveDigitalCharacters;
            radioRemoveNonPrintingCharacters.Text = AddinExpress.AddIns.xlDataManager.Localization.ui.chRemoveNonPrintingCharacters;
            buttonRun.Text=AddinExpress.AddIns.xlDataManager.Localization.ui.btnRunRemove;
        }

        /// <summary>
        /// Each row's top is computed from the Bottom of the control above it, so these statements
        /// must stay in top-to-bottom order. Widths are set before positions because auto-sized
        /// labels can grow taller when they get narrower.
        /// </summary>
        internal override void ChangeSizes()
        {
            try
            {
                this.SuspendLayout();

                int borderIndent = 0;
                int generalMargin = 0;
                int secondGeneralMargin = 0;

                // Screens taller than 768 pixels get roomier spacing: 14/16/26 before DPI scaling,
                // compared with 6/10/14 on smaller screens.
                if (AddinExpress.AddIns.Common.DPIUtils.GetScreenHeight(ADXAddinModule.CurrentInstance.NativeWindowHandle) > 768)
                {
                    borderIndent = AddinExpress.AddIns.Common.DPIUtils.GetDPISize(14, DPI);
                    generalMargin = AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI);
                    secondGeneralMargin = AddinExpress.AddIns.Common.DPIUtils.GetDPISize(26, DPI);
                }
                else
                {
                    borderIndent = AddinExpress.AddIns.Common.DPIUtils.GetDPISize(6, DPI);
                    generalMargin = AddinExpress.AddIns.Common.DPIUtils.GetDPISize(10, DPI);
                    secondGeneralMargin = AddinExpress.AddIns.Common.DPIUtils.GetDPISize(14, DPI);
                }

                int defaultPanelRightIndent = AddinExpress.AddIns.Common.DPIUtils.GetDefaultPanelRightIndent(DPI);

                // Stretches the control so its right edge stops at a shared indent. For example,
                // with ContentWidth 350, X 31 and an indent of 10, the width is 350 - 31 - 10 =
                // 309.
                this.comboBoxCustomCharacters.Size = new Size(owner.ContentWidth - comboBoxCustomCharacters.Location.X - defaultPanelRightIndent, comboBoxCustomCharacters.Height);

                this.labelDescriptionCustom.Size = new Size(owner.ContentWidth - labelDescriptionCustom.Location.X - defaultPanelRightIndent, labelDescriptionCustom.Height);
                this.labelDescriptionNonPrinting.Size = new Size(owner.ContentWidth - labelDescriptionNonPrinting.Location.X - defaultPanelRightIndent, labelDescriptionNonPrinting.Height);
                this.labelDescriptionNumeric.Size = new Size(owner.ContentWidth - labelDescriptionNumeric.Location.X - defaultPanelRightIndent, labelDescriptionNumeric.Height);
                this.labelDescriptionText.Size = new Size(owner.ContentWidth - labelDescriptionText.Location.X - defaultPanelRightIndent, labelDescriptionText.Height);
                this.labelDescriptionSymbols.Size = new Size(owner.ContentWidth - labelDescriptionSymbols.Location.X - defaultPanelRightIndent, labelDescriptionSymbols.Height);

                // Separators keep equal margins on both sides: width = ContentWidth - 2 * X, so X
                // 10 on a width of 350 gives 330.
                this.lineBorderBottom.Size = new Size(owner.ContentWidth - lineBorderBottom.Location.X * 2, lineBorderBottom.Height);
                this.lineBorder1.Size = new Size(owner.ContentWidth - lineBorder1.Location.X * 2, lineBorder1.Height);
                this.lineBorder2.Size = new Size(owner.ContentWidth - lineBorder2.Location.X * 2, lineBorder2.Height);
                this.lineBorder3.Size = new Size(owner.ContentWidth - lineBorder3.Location.X * 2, lineBorder3.Height);
                this.lineBorder4.Size = new Size(owner.ContentWidth - lineBorder4.Location.X * 2, lineBorder4.Height);

                // The first radio and its label stay at their designer positions, and everything
                // below is chained from them. For example, if lineBorder1.Bottom is 80 and
                // generalMargin is 16, the next radio lands at Y 96 and its label at that radio's
                // Bottom + 1.
                this.lineBorder1.Location = new Point(lineBorder1.Location.X, labelDescriptionNonPrinting.Bottom + borderIndent);

                this.radioRemoveDigitalCharacters.Location = new Point(radioRemoveDigitalCharacters.Location.X, lineBorder1.Bottom + generalMargin);
                this.labelDescriptionNumeric.Location = new Point(labelDescriptionNumeric.Location.X, radioRemoveDigitalCharacters.Bottom + 1);
                this.lineBorder2.Location = new Point(lineBorder2.Location.X, labelDescriptionNumeric.Bottom + borderIndent);

                this.radioRemoveLetterCharacters.Location = new Point(radioRemoveLetterCharacters.Location.X, lineBorder2.Bottom + generalMargin);
                this.labelDescriptionText.Location = new Point(labelDescriptionText.Location.X, radioRemoveLetterCharacters.Bottom + 1);
                this.lineBorder3.Location = new Point(lineBorder3.Location.X, labelDescriptionText.Bottom + borderIndent);

                this.radioRemoveSymbolCharacters.Location = new Point(radioRemoveSymbolCharacters.Location.X, lineBorder3.Bottom + generalMargin);
                this.labelDescriptionSymbols.Location = new Point(labelDescriptionSymbols.Location.X, radioRemoveSymbolCharacters.Bottom + 1);
                this.lineBorder4.Location = new Point(lineBorder4.Location.X, labelDescriptionSymbols.Bottom + borderIndent);

                this.radioRemoveCustomCharacters.Location = new Point(radioRemoveCustomCharacters.Location.X, lineBorder4.Bottom + generalMargin);
                // The combo box is placed from lineBorder4 rather than below the custom radio, so
                // it sits on the same row beside it (designer X 179 vs 12). The custom description
                // goes 4 pixels under the combo.
                this.comboBoxCustomCharacters.Location = new Point(comboBoxCustomCharacters.Location.X, lineBorder4.Bottom + borderIndent);
                this.labelDescriptionCustom.Location = new Point(labelDescriptionCustom.Location.X, comboBoxCustomCharacters.Bottom + 4);
                this.lineBorderBottom.Location = new Point(lineBorderBottom.Location.X, labelDescriptionCustom.Bottom + secondGeneralMargin);

                // The backup checkbox follows the bottom separator; buttonRun is not repositioned
                // here.
                this.checkBoxBackup.Location = new Point(checkBoxBackup.Location.X, lineBorderBottom.Bottom + generalMargin);

                // Row heights may have changed, so the owner's scroll area is refreshed.
                if (owner != null)
                {
                    owner.UpdateAutoScrollSize();
                }
            }
            finally
            {
                // ResumeLayout runs in finally so layout is never left suspended if sizing throws.
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Wired to SizeChanged in the designer, and also called directly from SetActionButton.
        /// </summary>
        private void on_SizeChanged(object sender, EventArgs e)
        {
            this.ChangeSizes();
        }

        internal override void ShownFocus()
        {
            this.buttonRun.Focus();
        }
        
		/// <summary>
		/// Without an activated licence and with no trial days left, Run is disabled outright;
		/// otherwise the normal enablement rule applies.
		/// </summary>
		internal override void ValidatePane(AddinExpress.AddIns.Common.AdxThreadInfo thr)
		{
            if (!thr.ActivatedVersion && thr.TrialDays <= 0)
                this.buttonRun.Enabled = false;
            else
                this.UpdateControls(1);
		}

        /// <summary>
        /// The value argument is ignored. Run is enabled when any built-in option is checked, or
        /// when the custom option is checked and the combo text is non-empty. For example, custom
        /// checked with empty text leaves Run disabled. The combo box is editable only under the
        /// custom option.
        /// </summary>
        internal override void UpdateControls(int value)
        {
            comboBoxCustomCharacters.Enabled = radioRemoveCustomCharacters.Checked;
            buttonRun.Enabled = radioRemoveNonPrintingCharacters.Checked || radioRemoveDigitalCharacters.Checked || radioRemoveLetterCharacters.Checked 
                || radioRemoveSymbolCharacters.Checked || (radioRemoveCustomCharacters.Checked && comboBoxCustomCharacters.Text.Length > 0);
        }

        /// <summary>
        /// Does nothing without an owner. It recalculates the layout first, then registers
        /// buttonRun as the owner's action button, with checkBoxBackup as the control shown to its
        /// left.
        /// </summary>
        internal override void SetActionButton()
        {
            if (owner == null)
                return;

            this.on_SizeChanged(this, EventArgs.Empty);

            this.owner.ActionButton = this.buttonRun;
            this.owner.ActionButtonParent = this;
            this.owner.ControlBeforeActionButtonOnLeft = true;
            this.owner.ControlBeforeActionButton = checkBoxBackup;

            this.buttonRun.Focus();
        }

        internal override String HelpTopic
        {
            get
            {
                return AddinExpress.AddIns.xlDataManager.Localization.strings.RemoveUnwantedCharactersHelpTopic;
            }
        }
        
        /// <summary>
        /// Creates a new 16-pixel icon, DPI-scaled, on every read; it is used for the tab and the
        /// message boxes.
        /// </summary>
        internal override Icon TabIcon
        {
            get 
            {
                return new Icon(AddinImages.remove_characters_all_16_112, 
                      AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI),
                      AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI));
            }
        }
        /// <summary>
        /// The null check returns before the try block so the finally, which calls
        /// dataManager.Release, never runs on a null dataManager.
        /// </summary>
        private void onButtonRun_Click(object sender, EventArgs e)
        {
            if (this.dataManager == null)
            {
                AddinExpress.AddIns.Common.Messages.ShowWarning(AddinImages.remove_characters_all_16_112, Templates.Localization.messages.IsRunAutomation, AddinExpress.AddIns.xlDataManager.Localization.ui.RemoveCharactersTabName);
                return;
            }

            try
            {
                // The range selector is locked for the whole run and unlocked again in the outer
                // finally, whatever the outcome.
                owner.selectRangeController.Enabled = false;
                if (dataManager.CheckConditionBeforeRun(owner.selectRangeControllerItem, AddinExpress.AddIns.xlDataManager.Localization.ui.RemoveCharactersTabName, this.TabIcon))
                {
                    // Starts as true, so the finally restores true if reading ScreenUpdating
                    // throws.
                    bool screenUpdating = true;
                    try
                    {
                        screenUpdating = owner.ExcelApp.ScreenUpdating;
                        owner.ExcelApp.ScreenUpdating = false;

                        if (radioRemoveCustomCharacters.Checked)
                        {
                            // Records the typed custom characters in the combo's item history
                            // before running.
                            Common.AddValueToComboboxItems(comboBoxCustomCharacters, comboBoxCustomCharacters.Text);
                        }

                        // If the backup step fails or is declined, the method returns here. No
                        // result message is shown, but both finally blocks still restore screen
                        // updating and release the data manager.
                        if (!owner.BackupWorksheetCall(ProcessAction.RemoveUnwantedCharacters, checkBoxBackup))
                        {
                            return;
                        }

                        // doProcess runs inside the progress dialog; the flag passed is whether
                        // more than 500 source cells are involved.
                        Templates.ProgressForm.DialogExecuteThread(doProcess, dataManager.SourceCellsCount > 500, null, AddinExpress.AddIns.xlDataManager.Localization.ui.RemoveCharactersTabName); 
                        // A backup that ended up unused, because no cells changed, is deleted.
                        if (this.dataManager.ChangedCellsCount == 0)
                        {
                            this.dataManager.TryDeleteBackup();
                        }
                       
                        global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.DataManager, global::AddIns.Templates.Statistic.IncreaseType.Click);
                    }
                    finally
                    {
                        owner.ExcelApp.ScreenUpdating = screenUpdating;
                    }

                    // A non-empty warning is appended after a blank line to whichever result
                    // message is shown.
                    String resWarning = this.dataManager.Warning != String.Empty ? "\n\n" + this.dataManager.Warning : String.Empty;
                    // Singular and plural words are chosen from the count. For 1, the suffix is
                    // empty and ProcessedHas is used. For 3, ProcessS and ProcessedHave are used.
                    // With zero changes, the literal "No" takes the place of the number.
                    if (dataManager.ChangedCellsCount > 0)
                    {
                        AddinExpress.AddIns.Common.Messages.ShowInformation(this.TabIcon, String.Format(AddinExpress.AddIns.xlDataManager.Localization.messages.CellsWereProcessedFormat,
                                                                        this.dataManager.ChangedCellsCount,
                                                                        (this.dataManager.ChangedCellsCount == 1) ? "" : AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessS,
                                                                        (this.dataManager.ChangedCellsCount == 1) ? AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessedHas : AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessedHave)
                                                                        + resWarning,  AddinExpress.AddIns.xlDataManager.Localization.ui.RemoveCharactersTabName);
                    }

                    else
                    {
                        AddinExpress.AddIns.Common.Messages.ShowInformation(this.TabIcon, String.Format(AddinExpress.AddIns.xlDataManager.Localization.messages.CellsWereProcessedFormat,
                                                                        "No", AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessS, AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessedHave) + resWarning, AddinExpress.AddIns.xlDataManager.Localization.ui.RemoveCharactersTabName);
                    }
                    

                    AddinExpress.AddIns.Common.AdxThreadInfoCheck emailCheck = new AddinExpress.AddIns.Common.AdxThreadInfoCheck(true);
                    emailCheck.Execute(Consts.GetThreadInfoProperties(),
                        AddinExpress.AddIns.Common.AdxThreadInfoCheck.DialogueMode.Critical, AddinExpress.AddIns.Common.DisplayModeParameters.Instance,
                        true);
                }
            }
            finally
            {
                // Always runs, even when CheckConditionBeforeRun fails. It releases the data
                // manager, clears the backup sheet name and re-enables range selection.
                this.dataManager.Release();
                this.dataManager.BackupSheetName = String.Empty;
                owner.selectRangeController.Enabled = true;
            }
        }

        /// <summary>
        /// Adds one operation per checked option, in a fixed order: non-printing, digits, letters,
        /// symbols, custom. Custom is added only with non-empty text, so custom checked with empty
        /// text yields an empty list. Run is kept disabled in that case by UpdateControls.
        /// </summary>
        private void doProcess(Templates.ProgressValueArgs e)
        {
            List<DataManagerOperation> listOperation = new List<DataManagerOperation>();

            if (radioRemoveNonPrintingCharacters.Checked)
            {
                listOperation.Add(new RemoveNonPrintingCharacters(this.dataManager));
            }

            if (radioRemoveDigitalCharacters.Checked)
            {
                listOperation.Add(new RemoveDigitalCharacters(this.dataManager));
            }

            if (radioRemoveLetterCharacters.Checked)
            {
                listOperation.Add(new RemoveLetterCharacters(this.dataManager));
            }

            if (radioRemoveSymbolCharacters.Checked)
            {
                listOperation.Add(new RemoveSymbolCharacters(this.dataManager));
            }


            if (radioRemoveCustomCharacters.Checked && comboBoxCustomCharacters.Text.Length > 0)
            {
                listOperation.Add(new RemoveCustomCharacters(this.dataManager, comboBoxCustomCharacters.Text));
            }

            this.dataManager.DoRun(listOperation, e);
        }

        #region Custom Section

        /// <summary>
        /// Skipped while loading (see isLoadSettings). Otherwise it writes every option's state,
        /// the backup choice and the full combo item history into the registry options.
        /// </summary>
        internal override void SaveSettings(AddinExpress.AddIns.xlDataManager.adxRegistry regOptions)
        {
            if (this.isLoadSettings)
                return;

            regOptions.chRemoveNonPrintingCharacters = radioRemoveNonPrintingCharacters.Checked;
            regOptions.chRemoveDigitalCharacters = radioRemoveDigitalCharacters.Checked;
            regOptions.chRemoveLetterCharacters = radioRemoveLetterCharacters.Checked;
            regOptions.chRemoveSymbolCharacters = radioRemoveSymbolCharacters.Checked;
            regOptions.chRemoveCustomCharacters = radioRemoveCustomCharacters.Checked;
            regOptions.RemoveCharactersBackupChecked = checkBoxBackup.Checked;
            regOptions.RemoveCharactersBackupAction = checkBoxBackup.Action;
            regOptions.cbCustomCharacters = Common.ComboboxItemsToArray(comboBoxCustomCharacters);
        }
        /// <summary>
        /// The combo history is replaced only when a stored array exists; otherwise the designer's
        /// items stay. UpdateControls runs before the flag is cleared so the Run button matches the
        /// loaded state.
        /// </summary>
        internal override void LoadSettings(AddinExpress.AddIns.xlDataManager.adxRegistry regOptions)
        {
            this.isLoadSettings = true;
            radioRemoveNonPrintingCharacters.Checked = regOptions.chRemoveNonPrintingCharacters;
            radioRemoveDigitalCharacters.Checked = regOptions.chRemoveDigitalCharacters;
            radioRemoveLetterCharacters.Checked = regOptions.chRemoveLetterCharacters;
            radioRemoveSymbolCharacters.Checked = regOptions.chRemoveSymbolCharacters;
            radioRemoveCustomCharacters.Checked = regOptions.chRemoveCustomCharacters;
            checkBoxBackup.Checked = regOptions.RemoveCharactersBackupChecked;
            checkBoxBackup.Action = regOptions.RemoveCharactersBackupAction;
            if (regOptions.cbCustomCharacters != null)
            {
                comboBoxCustomCharacters.Items.Clear();
                comboBoxCustomCharacters.Items.AddRange(regOptions.cbCustomCharacters);
            }

            this.UpdateControls(0);
            this.isLoadSettings = false;
        }

        #endregion


        /// <summary>
        /// Each option handler persists the new state and then re-evaluates which controls are
        /// enabled.
        /// </summary>
        private void onRadioRemoveNonPrintingCharacters_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onRadioRemoveDigitalCharacters_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onRadioRemoveLetterCharacters_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onRadioRemoveSymbolCharacters_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onRadioRemoveCustomCharacters_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        /// <summary>
        /// Typing in the combo persists the settings and can enable or disable Run, because empty
        /// custom text is not runnable.
        /// </summary>
        private void onComboBoxCustomCharacters_TextChanged(object sender, EventArgs e)
        {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onButtonRun_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Clicking a description checks its matching option. That raises the option's
        /// CheckedChanged handler, which saves the settings and updates the controls.
        /// </summary>
        private void onLabelDescription_Click(object sender, EventArgs e)
        {
            if (sender == labelDescriptionNonPrinting)
            {
                radioRemoveNonPrintingCharacters.Checked = true;
                return;
            }
            if (sender == labelDescriptionNumeric)
            {
                radioRemoveDigitalCharacters.Checked = true;
                return;
            }
            if (sender == labelDescriptionText)
            {
                radioRemoveLetterCharacters.Checked = true;
                return;
            }
            if (sender == labelDescriptionSymbols)
            {
                radioRemoveSymbolCharacters.Checked = true;
                return;
            }
            if (sender == labelDescriptionCustom)
            {
                radioRemoveCustomCharacters.Checked = true;
            }

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Unsubscribes from the static event on every Dispose call, whether or not disposing
			// is true.
			AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged -= OnAutoBackupSettingsChanged;
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveUnwantedCharacters));
            this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
            this.labelDescriptionCustom = new AddinExpress.AddIns.AdxControls.Label();
            this.labelDescriptionSymbols = new AddinExpress.AddIns.AdxControls.Label();
            this.labelDescriptionText = new AddinExpress.AddIns.AdxControls.Label();
            this.labelDescriptionNumeric = new AddinExpress.AddIns.AdxControls.Label();
            this.labelDescriptionNonPrinting = new AddinExpress.AddIns.AdxControls.Label();
            this.radioRemoveSymbolCharacters = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.comboBoxCustomCharacters = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.radioRemoveCustomCharacters = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.radioRemoveLetterCharacters = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.radioRemoveDigitalCharacters = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.radioRemoveNonPrintingCharacters = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.buttonRun = new AddinExpress.AddIns.AdxControls.Button();
            this.lineBorderBottom = new AddinExpress.AddIns.AdxControls.LineSeparator();
            this.lineBorder1 = new AddinExpress.AddIns.AdxControls.LineSeparator();
            this.lineBorder2 = new AddinExpress.AddIns.AdxControls.LineSeparator();
            this.lineBorder3 = new AddinExpress.AddIns.AdxControls.LineSeparator();
            this.lineBorder4 = new AddinExpress.AddIns.AdxControls.LineSeparator();
            this.SuspendLayout();
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.AddSheet;
            this.checkBoxBackup.Checked = false;
            this.checkBoxBackup.EnableWorkbookAutoBackup = true;
            this.checkBoxBackup.Location = new System.Drawing.Point(13, 400);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new System.Drawing.Size(81, 19);
            this.checkBoxBackup.TabIndex = 6;
            this.checkBoxBackup.Text = "Back up worksheet";
            // 
            // labelDescriptionCustom
            // 
            this.labelDescriptionCustom.AutoSize = true;
            this.labelDescriptionCustom.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.labelDescriptionCustom.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Options;
            this.labelDescriptionCustom.Location = new System.Drawing.Point(31, 324);
            this.labelDescriptionCustom.Name = "labelDescriptionCustom";
            this.labelDescriptionCustom.Size = new System.Drawing.Size(293, 30);
            this.labelDescriptionCustom.TabIndex = 137;
            this.labelDescriptionCustom.Text = "Enter all characters you want to remove individually in the selected cells.";
            this.labelDescriptionCustom.Click += new System.EventHandler(this.onLabelDescription_Click);
            // 
            // labelDescriptionSymbols
            // 
            this.labelDescriptionSymbols.AutoSize = true;
            this.labelDescriptionSymbols.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.labelDescriptionSymbols.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Options;
            this.labelDescriptionSymbols.Location = new System.Drawing.Point(31, 234);
            this.labelDescriptionSymbols.Name = "labelDescriptionSymbols";
            this.labelDescriptionSymbols.Size = new System.Drawing.Size(293, 30);
            this.labelDescriptionSymbols.TabIndex = 136;
            this.labelDescriptionSymbols.Text = "Delete special symbols like @-+/$#№ and punctuation marks.";
            this.labelDescriptionSymbols.Click += new System.EventHandler(this.onLabelDescription_Click);
            // 
            // labelDescriptionText
            // 
            this.labelDescriptionText.AutoSize = true;
            this.labelDescriptionText.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.labelDescriptionText.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Options;
            this.labelDescriptionText.Location = new System.Drawing.Point(31, 168);
            this.labelDescriptionText.Name = "labelDescriptionText";
            this.labelDescriptionText.Size = new System.Drawing.Size(279, 15);
            this.labelDescriptionText.TabIndex = 135;
            this.labelDescriptionText.Text = "Delete all letters from your cells.";
            this.labelDescriptionText.Click += new System.EventHandler(this.onLabelDescription_Click);
            // 
            // labelDescriptionNumeric
            // 
            this.labelDescriptionNumeric.AutoSize = true;
            this.labelDescriptionNumeric.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.labelDescriptionNumeric.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Options;
            this.labelDescriptionNumeric.Location = new System.Drawing.Point(31, 102);
            this.labelDescriptionNumeric.Name = "labelDescriptionNumeric";
            this.labelDescriptionNumeric.Size = new System.Drawing.Size(265, 15);
            this.labelDescriptionNumeric.TabIndex = 134;
            this.labelDescriptionNumeric.Text = "Delete all digits from the cells.";
            this.labelDescriptionNumeric.Click += new System.EventHandler(this.onLabelDescription_Click);
            // 
            // labelDescriptionNonPrinting
            // 
            this.labelDescriptionNonPrinting.AutoSize = true;
            this.labelDescriptionNonPrinting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.labelDescriptionNonPrinting.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Options;
            this.labelDescriptionNonPrinting.Location = new System.Drawing.Point(31, 36);
            this.labelDescriptionNonPrinting.Name = "labelDescriptionNonPrinting";
            this.labelDescriptionNonPrinting.Size = new System.Drawing.Size(319, 15);
            this.labelDescriptionNonPrinting.TabIndex = 133;
            this.labelDescriptionNonPrinting.Text = "Delete all non-printing characters like breaks from the cells.";
            this.labelDescriptionNonPrinting.Click += new System.EventHandler(this.onLabelDescription_Click);
            // 
            // radioRemoveSymbolCharacters
            // 
            this.radioRemoveSymbolCharacters.AutoSize = true;
            this.radioRemoveSymbolCharacters.Location = new System.Drawing.Point(12, 214);
            this.radioRemoveSymbolCharacters.Name = "radioRemoveSymbolCharacters";
            this.radioRemoveSymbolCharacters.Size = new System.Drawing.Size(237, 19);
            this.radioRemoveSymbolCharacters.TabIndex = 3;
            this.radioRemoveSymbolCharacters.Text = "Remove symbols and punctuation marks";
            this.radioRemoveSymbolCharacters.UseDefaultStyle = true;
            this.radioRemoveSymbolCharacters.CheckedChanged += new System.EventHandler(this.onRadioRemoveSymbolCharacters_CheckedChanged);
            // 
            // comboBoxCustomCharacters
            // 
            this.comboBoxCustomCharacters.AllowOnlyNumbers = false;
            this.comboBoxCustomCharacters.AllowPopupWhenTextChanged = true;
            this.comboBoxCustomCharacters.AutoResetErrorMode = true;
            this.comboBoxCustomCharacters.DescriptionWidthPercent = 65;
            this.comboBoxCustomCharacters.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.comboBoxCustomCharacters.IsDropDown = false;
            this.comboBoxCustomCharacters.IsSymbolsTyping = false;
            this.comboBoxCustomCharacters.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxCustomCharacters.Items")));
            this.comboBoxCustomCharacters.Location = new System.Drawing.Point(179, 296);
            this.comboBoxCustomCharacters.MaxLength = 32767;
            this.comboBoxCustomCharacters.MaxPopupItemsCount = 10;
            this.comboBoxCustomCharacters.Name = "comboBoxCustomCharacters";
            this.comboBoxCustomCharacters.PasswordChar = '\0';
            this.comboBoxCustomCharacters.Placeholder = null;
            this.comboBoxCustomCharacters.SelectedIndex = -1;
            this.comboBoxCustomCharacters.ShowDescription = false;
            this.comboBoxCustomCharacters.ShowDropButton = true;
            this.comboBoxCustomCharacters.Size = new System.Drawing.Size(160, 24);
            this.comboBoxCustomCharacters.TabIndex = 5;
            this.comboBoxCustomCharacters.UseDefaultStyle = true;
            this.comboBoxCustomCharacters.Value = "";
            this.comboBoxCustomCharacters.TextChanged += new System.EventHandler(this.onComboBoxCustomCharacters_TextChanged);
            // 
            // radioRemoveCustomCharacters
            // 
            this.radioRemoveCustomCharacters.AutoSize = true;
            this.radioRemoveCustomCharacters.Location = new System.Drawing.Point(12, 298);
            this.radioRemoveCustomCharacters.Name = "radioRemoveCustomCharacters";
            this.radioRemoveCustomCharacters.Size = new System.Drawing.Size(167, 19);
            this.radioRemoveCustomCharacters.TabIndex = 4;
            this.radioRemoveCustomCharacters.Text = "Remove custom characters:";
            this.radioRemoveCustomCharacters.UseDefaultStyle = true;
            this.radioRemoveCustomCharacters.CheckedChanged += new System.EventHandler(this.onRadioRemoveCustomCharacters_CheckedChanged);
            // 
            // radioRemoveLetterCharacters
            // 
            this.radioRemoveLetterCharacters.AutoSize = true;
            this.radioRemoveLetterCharacters.Location = new System.Drawing.Point(12, 148);
            this.radioRemoveLetterCharacters.Name = "radioRemoveLetterCharacters";
            this.radioRemoveLetterCharacters.Size = new System.Drawing.Size(143, 19);
            this.radioRemoveLetterCharacters.TabIndex = 2;
            this.radioRemoveLetterCharacters.Text = "Remove text characters";
            this.radioRemoveLetterCharacters.UseDefaultStyle = true;
            this.radioRemoveLetterCharacters.CheckedChanged += new System.EventHandler(this.onRadioRemoveLetterCharacters_CheckedChanged);
            // 
            // radioRemoveDigitalCharacters
            // 
            this.radioRemoveDigitalCharacters.AutoSize = true;
            this.radioRemoveDigitalCharacters.Location = new System.Drawing.Point(12, 82);
            this.radioRemoveDigitalCharacters.Name = "radioRemoveDigitalCharacters";
            this.radioRemoveDigitalCharacters.Size = new System.Drawing.Size(168, 19);
            this.radioRemoveDigitalCharacters.TabIndex = 1;
            this.radioRemoveDigitalCharacters.Text = "Remove numeric characters";
            this.radioRemoveDigitalCharacters.UseDefaultStyle = true;
            this.radioRemoveDigitalCharacters.CheckedChanged += new System.EventHandler(this.onRadioRemoveDigitalCharacters_CheckedChanged);
            // 
            // radioRemoveNonPrintingCharacters
            // 
            this.radioRemoveNonPrintingCharacters.AutoSize = true;
            this.radioRemoveNonPrintingCharacters.Checked = true;
            this.radioRemoveNonPrintingCharacters.Location = new System.Drawing.Point(12, 16);
            this.radioRemoveNonPrintingCharacters.Name = "radioRemoveNonPrintingCharacters";
            this.radioRemoveNonPrintingCharacters.Size = new System.Drawing.Size(192, 19);
            this.radioRemoveNonPrintingCharacters.TabIndex = 0;
            this.radioRemoveNonPrintingCharacters.TabStop = true;
            this.radioRemoveNonPrintingCharacters.Text = "Remove non-printing characters";
            this.radioRemoveNonPrintingCharacters.UseDefaultStyle = true;
            this.radioRemoveNonPrintingCharacters.CheckedChanged += new System.EventHandler(this.onRadioRemoveNonPrintingCharacters_CheckedChanged);
            // 
            // buttonRun
            // 
            this.buttonRun.Badge = -1;
            this.buttonRun.BadgeImage = null;
            this.buttonRun.BadgePaddings = new System.Windows.Forms.Padding(0);
            this.buttonRun.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.Light;
            this.buttonRun.DisabledBadgeImage = null;
            this.buttonRun.DisabledImage = null;
            this.buttonRun.DisabledImageSprite = null;
            this.buttonRun.DisableTableStyle = false;
            this.buttonRun.Image = null;
            this.buttonRun.ImageSprite = null;
            this.buttonRun.Location = new System.Drawing.Point(260, 398);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(78, 24);
            this.buttonRun.TabIndex = 7;
            this.buttonRun.Tag = "2";
            this.buttonRun.Text = "Remove";
            this.buttonRun.WithArrow = false;
            this.buttonRun.Click += new System.EventHandler(this.onButtonRun_Click);
            this.buttonRun.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onButtonRun_KeyPress);
            // 
            // lineBorderBottom
            // 
            this.lineBorderBottom.Location = new System.Drawing.Point(0, 383);
            this.lineBorderBottom.Name = "lineBorderBottom";
            this.lineBorderBottom.Size = new System.Drawing.Size(350, 1);
            this.lineBorderBottom.TabIndex = 138;
            this.lineBorderBottom.TabStop = false;
            this.lineBorderBottom.UseDefaultStyle = true;
            // 
            // lineBorder1
            // 
            this.lineBorder1.Location = new System.Drawing.Point(10, 65);
            this.lineBorder1.Name = "lineBorder1";
            this.lineBorder1.Size = new System.Drawing.Size(332, 1);
            this.lineBorder1.TabIndex = 139;
            this.lineBorder1.TabStop = false;
            this.lineBorder1.UseDefaultStyle = true;
            // 
            // lineBorder2
            // 
            this.lineBorder2.Location = new System.Drawing.Point(10, 131);
            this.lineBorder2.Name = "lineBorder2";
            this.lineBorder2.Size = new System.Drawing.Size(332, 1);
            this.lineBorder2.TabIndex = 140;
            this.lineBorder2.TabStop = false;
            this.lineBorder2.UseDefaultStyle = true;
            // 
            // lineBorder3
            // 
            this.lineBorder3.Location = new System.Drawing.Point(10, 197);
            this.lineBorder3.Name = "lineBorder3";
            this.lineBorder3.Size = new System.Drawing.Size(332, 1);
            this.lineBorder3.TabIndex = 141;
            this.lineBorder3.TabStop = false;
            this.lineBorder3.UseDefaultStyle = true;
            // 
            // lineBorder4
            // 
            this.lineBorder4.Location = new System.Drawing.Point(9, 281);
            this.lineBorder4.Name = "lineBorder4";
            this.lineBorder4.Size = new System.Drawing.Size(332, 1);
            this.lineBorder4.TabIndex = 142;
            this.lineBorder4.TabStop = false;
            this.lineBorder4.UseDefaultStyle = true;
            // 
            // RemoveUnwantedCharacters
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lineBorder4);
            this.Controls.Add(this.lineBorder3);
            this.Controls.Add(this.lineBorder2);
            this.Controls.Add(this.lineBorder1);
            this.Controls.Add(this.lineBorderBottom);
            this.Controls.Add(this.checkBoxBackup);
            this.Controls.Add(this.labelDescriptionCustom);
            this.Controls.Add(this.labelDescriptionSymbols);
            this.Controls.Add(this.labelDescriptionText);
            this.Controls.Add(this.labelDescriptionNumeric);
            this.Controls.Add(this.labelDescriptionNonPrinting);
            this.Controls.Add(this.radioRemoveSymbolCharacters);
            this.Controls.Add(this.comboBoxCustomCharacters);
            this.Controls.Add(this.radioRemoveCustomCharacters);
            this.Controls.Add(this.radioRemoveLetterCharacters);
            this.Controls.Add(this.radioRemoveDigitalCharacters);
            this.Controls.Add(this.radioRemoveNonPrintingCharacters);
            this.Controls.Add(this.buttonRun);
            this.Name = "RemoveUnwantedCharacters";
            this.Size = new System.Drawing.Size(350, 456);
            this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        /// <summary>
        /// Controls created in InitializeComponent. Each option is a radio button with a clickable
        /// description label, and the rows are separated by LineSeparator controls.
        /// </summary>
        private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
        private AddinExpress.AddIns.AdxControls.Label labelDescriptionCustom;
        private AddinExpress.AddIns.AdxControls.Label labelDescriptionSymbols;
        private AddinExpress.AddIns.AdxControls.Label labelDescriptionText;
        private AddinExpress.AddIns.AdxControls.Label labelDescriptionNumeric;
        private AddinExpress.AddIns.AdxControls.Label labelDescriptionNonPrinting;
        /// <summary>
        /// Holds the custom characters to remove. Its item list is the history that SaveSettings
        /// stores in cbCustomCharacters.
        /// </summary>
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxCustomCharacters;
        private AddinExpress.AddIns.AdxControls.RadioButton radioRemoveSymbolCharacters;
        private AddinExpress.AddIns.AdxControls.RadioButton radioRemoveCustomCharacters;
        private AddinExpress.AddIns.AdxControls.RadioButton radioRemoveLetterCharacters;
        private AddinExpress.AddIns.AdxControls.RadioButton radioRemoveDigitalCharacters;
        private AddinExpress.AddIns.AdxControls.RadioButton radioRemoveNonPrintingCharacters;
        private AddinExpress.AddIns.AdxControls.Button buttonRun;
        private AddinExpress.AddIns.AdxControls.LineSeparator lineBorderBottom;
        private AddinExpress.AddIns.AdxControls.LineSeparator lineBorder1;
        private AddinExpress.AddIns.AdxControls.LineSeparator lineBorder2;
        private AddinExpress.AddIns.AdxControls.LineSeparator lineBorder3;
        private AddinExpress.AddIns.AdxControls.LineSeparator lineBorder4;
    }
}
