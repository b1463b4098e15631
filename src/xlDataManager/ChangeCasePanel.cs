/*
 * A docked panel for Excel that offers four text-case conversions and a backup checkbox, and
 * applies the chosen one to the selected range. Clicking Run checks the selection, turns off
 * screen updating and makes a backup if requested. It then calls DoProcess through a progress
 * dialog; DoProcess builds ChangeCase operations for dataManager.DoRun. After that it reports the
 * changed cell count. Radio choices and the backup state are written to the owner's RegOptions on
 * each change, and the isLoadSettings flag stops that write-back while LoadSettings itself sets
 * the radios. ChangeSizes restacks the controls vertically on each resize.
 */
namespace AddinExpress.AddIns.xlDataManager {

	/// <summary>
	///   DataManager panel for Excel that changes the case of text.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ChangeCasePanel : TabPanel
	{
		/// <summary>
		///   Required designer variable.
		/// </summary>
		private bool isLoadSettings = false;
		/// <summary>
		/// Set by the designer pattern and disposed in Dispose only when non-null;
		/// InitializeComponent never assigns it here.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private AddinExpress.AddIns.AdxControls.Label labelDescriptionCapitalizeEachCell;
		private AddinExpress.AddIns.AdxControls.Label labelDescriptionCapitalize;
		private AddinExpress.AddIns.AdxControls.Label labelDescriptionLower;
		private AddinExpress.AddIns.AdxControls.Label labelDescriptionUpper;
		private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
		private AddinExpress.AddIns.AdxControls.RadioButton radioCapitalizeEachCell;
		private AddinExpress.AddIns.AdxControls.RadioButton radioChangeCaseProper;
		private AddinExpress.AddIns.AdxControls.RadioButton radioChangeCaseLower;
		private AddinExpress.AddIns.AdxControls.RadioButton radioChangeCaseUpper;
		private AddinExpress.AddIns.AdxControls.Button buttonRun;

		/// <summary>
		///   Panel contructor.
		/// </summary>
		public ChangeCasePanel(DataManagerControl template): base(template, ProcessAction.ChangeCase)
		{
			//  This call is required by the Designer.
			InitializeComponent();
			//  Add any initialization after the InitializeComponent() call.
			this.checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AddinExpress.AddIns.Common.AutoBackup.Settings.Enabled;

			// Localized texts replace the designer's literal captions, so the designer strings
			// only show if localization is skipped.
			applyLanguage();

			// Keeps the ribbon's change-case backup toggle in step with this panel's checkbox.
			this.checkBoxBackup.SettingsChanged += onCheckBoxBack_SettingsChanged;

			AddinExpress.AddIns.Common.DPIUtils.RelocateDPIManually(this, true);
			// Runs after InitializeComponent and applyLanguage so the saved radio and backup
			// states overwrite the designer defaults, such as Upper being checked.
			this.LoadSettings(this.owner.RegOptions);
			// Subscribes to a static event, which holds a reference to this panel until Dispose
			// removes the handler.
			AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged += new AddinExpress.AddIns.Common.AutoBackupSettingsChanged(this.OnAutoBackupSettingsChanged);
		}

		/// <summary>This method is called when the AutoBackup settings are changed.</summary>
		private void OnAutoBackupSettingsChanged()
		{
			// Reads AutoBackup.Enabled alone, while the constructor also requires
			// AddinManager.IsAutoBackupEnabled.
			this.checkBoxBackup.EnableWorkbookAutoBackup = AddinExpress.AddIns.Common.AutoBackup.Enabled;
			// Reapplies the stored backup action so the checkbox matches the registry after the
			// global settings change.
			this.checkBoxBackup.Action = this.owner.RegOptions.ChangeCaseBackupAction;
		}

		#region Constants

		/// <summary>Default panel size.</summary>
		internal override System.Drawing.Size DpiDefaultSize
		{
			// Scales the designer's 338 x 325 size by the current DPI through DPIUtils.GetDPISize.
			get { return new System.Drawing.Size(AddinExpress.AddIns.Common.DPIUtils.GetDPISize(this.DPI, 338), AddinExpress.AddIns.Common.DPIUtils.GetDPISize(this.DPI, 325)); }
		}

		#endregion Constants

		private void applyLanguage()
		{
			this.checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;
			this.labelDescriptionCapitalizeEachCell.Text = Localization.ui.labelDescriptionCapitalizeEachCell;
			this.radioCapitalizeEachCell.Text = Localization.ui.chChCapitalizeEachCell;
			this.labelDescriptionCapitalize.Text = Localization.ui.labelDescriptionCapitalize;
			this.radioChangeCaseProper.Text = Localization.ui.chChangeCaseProper;
			this.labelDescriptionLower.Text = Localization.ui.labelDescriptionLower;
			this.radioChangeCaseLower.Text = Localization.ui.chChangeCaseLower;
			this.buttonRun.Text = Localization.ui.btnRunChangeCase;
			this.labelDescriptionUpper.Text = Localization.ui.labelDescriptionUpper;
			this.radioChangeCaseUpper.Text = Localization.ui.chChangeCaseUpper;
		}
		/// <summary>
		/// Lays out a single column top to bottom, with each radio followed by its description and
		/// then the next radio. For this reason the label widths are set before the vertical pass
		/// reads any Bottom value.
		/// </summary>
		internal override void ChangeSizes()
		{
			try
			{
				// Layout is suspended so the many Location and Size changes cause one layout pass;
				// the finally block resumes it even if a step throws.
				SuspendLayout();
				// Calculate indents
				int rightIndent = AddinExpress.AddIns.Common.DPIUtils.GetDefaultPanelRightIndent(this.DPI);
				int buttonsIndent = AddinExpress.AddIns.Common.DPIUtils.GetPanelControlsIndent(this.DPI);

				// Set labels' width
				this.labelDescriptionUpper.Size = new System.Drawing.Size(this.owner.ContentWidth - this.labelDescriptionUpper.Location.X - rightIndent, this.labelDescriptionUpper.Height);

				// Width fills the content area past the label's left edge. For example, a
				// ContentWidth of 338, an X of 30 and a rightIndent of 14 give 294.
				this.labelDescriptionLower.Size = new System.Drawing.Size(this.owner.ContentWidth - this.labelDescriptionLower.Location.X - rightIndent, this.labelDescriptionLower.Height);

				this.labelDescriptionCapitalize.Size = new System.Drawing.Size(this.owner.ContentWidth - this.labelDescriptionCapitalize.Location.X - rightIndent, this.labelDescriptionCapitalize.Height);

				this.labelDescriptionCapitalizeEachCell.Size = new System.Drawing.Size(this.owner.ContentWidth - this.labelDescriptionCapitalizeEachCell.Location.X - rightIndent, this.labelDescriptionCapitalizeEachCell.Height);

				// Reposition controls
				this.labelDescriptionUpper.Location = new System.Drawing.Point(this.labelDescriptionUpper.Location.X, this.radioChangeCaseUpper.Bottom + 1);
				// Each label sits 1 pixel under its radio, and the next radio sits buttonsIndent
				// below that label, so a label that grows pushes everything under it down.
				this.radioChangeCaseLower.Location = new System.Drawing.Point(this.radioChangeCaseLower.Location.X, this.labelDescriptionUpper.Bottom + buttonsIndent);

				this.labelDescriptionLower.Location = new System.Drawing.Point(this.labelDescriptionLower.Location.X, this.radioChangeCaseLower.Bottom + 1);
				this.radioChangeCaseProper.Location = new System.Drawing.Point(this.radioChangeCaseProper.Location.X, this.labelDescriptionLower.Bottom + buttonsIndent);

				this.labelDescriptionCapitalize.Location = new System.Drawing.Point(this.labelDescriptionCapitalize.Location.X, this.radioChangeCaseProper.Bottom + 1);
				this.radioCapitalizeEachCell.Location = new System.Drawing.Point(this.radioCapitalizeEachCell.Location.X, this.labelDescriptionCapitalize.Bottom + buttonsIndent);

				this.labelDescriptionCapitalizeEachCell.Location = new System.Drawing.Point(this.labelDescriptionCapitalizeEachCell.Location.X, this.radioCapitalizeEachCell.Bottom + 1);

				// The backup checkbox is placed below the last description, offset by the
				// last-control indent minus half its own height.
				this.checkBoxBackup.Location = new System.Drawing.Point(this.checkBoxBackup.Location.X, this.labelDescriptionCapitalizeEachCell.Bottom + AddinExpress.AddIns.Common.DPIUtils.GetPanelLastControlIndent(DPI) - this.checkBoxBackup.Height / 2);

				if (this.owner != null)
				{
					// Lets the owner recompute its scroll area after the panel's content height
					// changes.
					this.owner.UpdateAutoScrollSize();
				}
			}
			finally
			{
				this.ResumeLayout();
			}
		}

		private void on_SizeChanged(object sender, System.EventArgs e)
		{
			ChangeSizes();
		}

		internal override void ShownFocus()
		{
			this.buttonRun.Focus();
		}

		/// <summary>
		/// With an inactive version and no trial days left, Run is disabled and the radio-based
		/// rule in UpdateControls is not applied.
		/// </summary>
		internal override void ValidatePane(AddinExpress.AddIns.Common.AdxThreadInfo thr)
		{
			if (thr.ActivatedVersion == false && thr.TrialDays <= 0)
			{
				this.buttonRun.Enabled = false;
				return;
			}
			
			this.UpdateControls(1);
		}

		internal override void UpdateControls(int value)
		{
			// Run is enabled when at least one of the four options is checked.
			this.buttonRun.Enabled =
				this.radioChangeCaseUpper.Checked ||
				this.radioChangeCaseLower.Checked ||
				this.radioChangeCaseProper.Checked ||
				this.radioCapitalizeEachCell.Checked;
		}

		/// <summary>
		/// Called when this panel becomes active; it relays out the panel, then gives the owner the
		/// Run button and the backup checkbox placed to its left.
		/// </summary>
		internal override void  SetActionButton()
		{
			if (this.owner == null)
			{
				return;
			}
			on_SizeChanged(this, System.EventArgs.Empty);
			this.owner.ActionButton = this.buttonRun;
			this.owner.ActionButtonParent = this;
			this.owner.ControlBeforeActionButtonOnLeft = true;
			this.owner.ControlBeforeActionButton = this.checkBoxBackup;
			this.buttonRun.Focus();
		}
		/// <summary>
		///  Help topic
		/// </summary>
		internal override string HelpTopic { get { return Localization.strings.ChangeCaseHelpTopic; } }
		/// <summary>
		///  Icon
		/// </summary>
		internal override System.Drawing.Icon TabIcon { get { return new System.Drawing.Icon(AddinImages.change_case_all_16_64, AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI), AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI)); } }

		/// <summary>
		///   update data
		/// </summary>
		private void onButtonRun_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Trace.WriteLine("@@@ onButtonRun_Click");
			// With no dataManager the handler warns and returns before the try, so the finally
			// block below never touches a null dataManager.
			if (this.dataManager == null)
			{
				AddinExpress.AddIns.Common.Messages.ShowWarning(AddinImages.change_case_all_16_64, Templates.Localization.messages.IsRunAutomation, Localization.ui.ChangeCaseMessagesTitle);
				return;
			}

			try
			{
				// Range selection is disabled for the whole run and re-enabled in the outer
				// finally, whatever path the code takes.
				this.owner.selectRangeController.Enabled = false;

				if (this.dataManager.CheckConditionBeforeRun(this.owner.selectRangeControllerItem, Localization.ui.ChangeCaseMessagesTitle, AddinImages.change_case_all_16_64))
				{
					// The default is true so that the finally block restores a sensible value if
					// reading ScreenUpdating throws.
					bool screenUpdating = true;
					try
					{
						//your processing
						screenUpdating = this.owner.ExcelApp.ScreenUpdating;
						this.owner.ExcelApp.ScreenUpdating = false;

						// When the backup step returns false the run stops here; the inner finally
						// still restores ScreenUpdating and the outer finally still releases
						// dataManager.
						if (!this.owner.BackupWorksheetCall(ProcessAction.ChangeCase, this.checkBoxBackup)) //check and create backup if checkBox is checked       
						{
							return;
						}

						// The second argument is true only above 500 source cells. For example,
						// 600 cells pass true and 200 pass false.
						Templates.ProgressForm.DialogExecuteThread(DoProcess, (this.dataManager.SourceCellsCount > 500), null, Localization.ui.ChangeCaseMessagesTitle);

						//Additional check sources sheet to backup
						if (this.dataManager.ChangedCellsCount == 0)
						{
							// No cell changed, so the backup made just before the run is removed.
							this.dataManager.TryDeleteBackup();
						}

						global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.DataManager, global::AddIns.Templates.Statistic.IncreaseType.Case);
					}
					finally
					{
						this.owner.ExcelApp.ScreenUpdating = screenUpdating;
					}

					// Any warning from the run is appended after a blank line to whichever result
					// message is shown.
					string sWarning = (this.dataManager.Warning != string.Empty ? "\n\n" + this.dataManager.Warning : string.Empty);
					if (this.dataManager.ChangedCellsCount > 0)
					{
                    	// The count picks singular or plural wording: 1 gives an empty suffix and
                    	// ProcessedHas, while 3 gives ProcessS and ProcessedHave.
                    	AddinExpress.AddIns.Common.Messages.ShowInformation(AddinImages.change_case_all_16_64, string.Format(Localization.messages.CellsWereProcessedFormat, this.dataManager.ChangedCellsCount, this.dataManager.ChangedCellsCount == 1 ? "" : Localization.messages.ProcessS, this.dataManager.ChangedCellsCount == 1 ? Localization.messages.ProcessedHas : Localization.messages.ProcessedHave) + sWarning, Localization.ui.ChangeCaseMessagesTitle);
					}
					else
					{
                    	AddinExpress.AddIns.Common.Messages.ShowInformation(AddinImages.change_case_all_16_64, string.Format(Localization.messages.CellsWereProcessedFormat, "No", Localization.messages.ProcessS, Localization.messages.ProcessedHave) + sWarning, Localization.ui.ChangeCaseMessagesTitle);
					}

					//check add-in version
					AddinExpress.AddIns.Common.AdxThreadInfoCheck thrInfCheck = new AddinExpress.AddIns.Common.AdxThreadInfoCheck(true);
					System.Diagnostics.Trace.WriteLine("@@@ before thrInfCheck.Execute");
					// Version check runs after the result message, only when
					// CheckConditionBeforeRun succeeded.
					thrInfCheck.Execute(Consts.GetThreadInfoProperties(), AddinExpress.AddIns.Common.AdxThreadInfoCheck.DialogueMode.NoTimeWait, AddinExpress.AddIns.Common.DisplayModeParameters.Instance, true);
				}
			}
			finally
			{
				// Cleanup runs after every attempt, including a failed condition check or a
				// cancelled backup, so the next run starts with no backup sheet name.
				this.dataManager.Release();
				this.dataManager.BackupSheetName = string.Empty;
				this.owner.selectRangeController.Enabled = true;
			}
		}

		/// <summary>
		/// Runs as the DialogExecuteThread callback and passes e through to DoRun. Progress
		/// reporting therefore goes through the dialog's argument.
		/// </summary>
		private void DoProcess(Templates.ProgressValueArgs e)
		{
			// One ChangeCase operation is added per checked option, in the order upper, lower,
			// proper, then each-cell.
			System.Collections.Generic.List<DataManagerOperation> lOperations = new System.Collections.Generic.List<DataManagerOperation>();

			if (this.radioChangeCaseUpper.Checked)
			{
				lOperations.Add(new ChangeCase(this.dataManager, ChangeCase.CaseType.Upper));
			}
			if (this.radioChangeCaseLower.Checked)
			{
				lOperations.Add(new ChangeCase(this.dataManager, ChangeCase.CaseType.Lower));
			}
			if (this.radioChangeCaseProper.Checked)
			{
				lOperations.Add(new ChangeCase(this.dataManager, ChangeCase.CaseType.WordCapital));
			}
			if (this.radioCapitalizeEachCell.Checked)
			{
				lOperations.Add(new ChangeCase(this.dataManager, ChangeCase.CaseType.CellCapital));
			}

			this.dataManager.DoRun(lOperations, e);
		}

		/// <summary>
		/// Skipped while LoadSettings is assigning the radios. Otherwise each Checked assignment
		/// would raise CheckedChanged and save a half-loaded state back over the stored one.
		/// </summary>
		internal override void SaveSettings(adxRegistry regOptions)
		{
			if (isLoadSettings) return;

			// cbCase is cleared on every save; this panel keeps the choice only in the four
			// boolean flags.
			regOptions.cbCase = string.Empty;
			regOptions.chChangeCaseUpper = this.radioChangeCaseUpper.Checked;
			regOptions.chChangeCaseLower = this.radioChangeCaseLower.Checked;
			regOptions.chChangeCaseProper = this.radioChangeCaseProper.Checked;
			regOptions.chChCapitalizeEachCell = this.radioCapitalizeEachCell.Checked;
			regOptions.ChangeCaseBackupChecked = this.checkBoxBackup.Checked;
			regOptions.ChangeCaseBackupAction = this.checkBoxBackup.Action;
		}

		/// <summary>
		/// The isLoadSettings flag brackets the assignments so the CheckedChanged handlers they
		/// trigger do not call SaveSettings.
		/// </summary>
		internal override void LoadSettings(adxRegistry regOptions)
		{
			this.isLoadSettings = true;
			this.radioChangeCaseUpper.Checked = regOptions.chChangeCaseUpper;
			this.radioChangeCaseLower.Checked = regOptions.chChangeCaseLower;
			this.radioChangeCaseProper.Checked = regOptions.chChangeCaseProper;
			this.radioCapitalizeEachCell.Checked = regOptions.chChCapitalizeEachCell;
			this.checkBoxBackup.Checked = regOptions.ChangeCaseBackupChecked;
			this.checkBoxBackup.Action = regOptions.ChangeCaseBackupAction;
			// Recomputes Run's enabled state from the loaded radios, because the handlers did run
			// UpdateControls but before all radios were set.
			this.UpdateControls(0);
			this.isLoadSettings = false;
		}

		/// <summary>
		/// Reads a fresh adxRegistry rather than the owner's RegOptions to refresh only the backup
		/// checkbox.
		/// </summary>
		internal void LoadBackupState()
		{
			adxRegistry reg = new adxRegistry();
			this.checkBoxBackup.Checked = reg.ChangeCaseBackupChecked;
			this.checkBoxBackup.Action = reg.ChangeCaseBackupAction;
		}

        private void onRadioChangeCaseUpper_CheckedChanged(object sender, System.EventArgs e)
        {
            // Saves first so the stored choice matches the radio before the Run button state is
            // recomputed.
            this.SaveSettings(this.owner.RegOptions);
            this.UpdateControls(0);
        }

        private void onRadioChangeCaseLower_CheckedChanged(object sender, System.EventArgs e)
        {
            this.SaveSettings(this.owner.RegOptions);
            this.UpdateControls(0);
        }

        private void onRadioChangeCaseProper_CheckedChanged(object sender, System.EventArgs e)
        {
            this.SaveSettings(this.owner.RegOptions);
            this.UpdateControls(0);
        }

		private void onRadioCapitalizeEachCell_CheckedChanged(object sender, System.EventArgs e)
		{
            this.SaveSettings(this.owner.RegOptions);
            this.UpdateControls(0);
        }

        private void onCheckBoxBack_SettingsChanged(object sender, System.EventArgs e)
        {
            // Writes the checkbox state into a newly created adxRegistry instance, not the owner's
            // RegOptions.
            adxRegistry RegOptions = new adxRegistry();
            RegOptions.ChangeCaseBackupChecked = this.checkBoxBackup.Checked;
            RegOptions.ChangeCaseBackupAction = this.checkBoxBackup.Action;
            // The ribbon control may not exist yet, so it is only mirrored when present.
            if (AddinManager.ribbonChangeCaseCheckBackup != null)
                AddinManager.ribbonChangeCaseCheckBackup.Pressed = checkBoxBackup.Checked;
        }

        private void onDescription_Clicked(object sender, System.EventArgs e)
        {
            // Clicking a description checks its radio, which raises CheckedChanged and so saves
            // the settings and updates Run.
            if (sender == this.labelDescriptionUpper)
                this.radioChangeCaseUpper.Checked = true;
            else if (sender == this.labelDescriptionLower)
                this.radioChangeCaseLower.Checked = true;
            else if (sender == this.labelDescriptionCapitalize)
                this.radioChangeCaseProper.Checked = true;
            else if (sender == this.labelDescriptionCapitalizeEachCell)
                this.radioCapitalizeEachCell.Checked = true;
		}

		/// <summary>
		///   Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			// Removes the static AutoBackup handler added in the constructor so the event no
			// longer references this panel; this happens whether or not disposing is true.
			AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged -= new AddinExpress.AddIns.Common.AutoBackupSettingsChanged(this.OnAutoBackupSettingsChanged);
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		///   Required method for Designer support - do not modify
		///   the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
			this.labelDescriptionCapitalizeEachCell = new AddinExpress.AddIns.AdxControls.Label();
			this.radioCapitalizeEachCell = new AddinExpress.AddIns.AdxControls.RadioButton();
			this.labelDescriptionCapitalize = new AddinExpress.AddIns.AdxControls.Label();
			this.radioChangeCaseProper = new AddinExpress.AddIns.AdxControls.RadioButton();
			this.labelDescriptionLower = new AddinExpress.AddIns.AdxControls.Label();
			this.radioChangeCaseLower = new AddinExpress.AddIns.AdxControls.RadioButton();
			this.buttonRun = new AddinExpress.AddIns.AdxControls.Button();
			this.labelDescriptionUpper = new AddinExpress.AddIns.AdxControls.Label();
			this.radioChangeCaseUpper = new AddinExpress.AddIns.AdxControls.RadioButton();
			this.SuspendLayout();
			// 
			// checkBoxBackup
			// 
			this.checkBoxBackup.Action = AdxControls.AutoBackupActions.BackupAllSheets;
			this.checkBoxBackup.Checked = false;
			this.checkBoxBackup.EnableWorkbookAutoBackup = true;
			this.checkBoxBackup.Location = new System.Drawing.Point(12, 248);
			this.checkBoxBackup.Name = "checkBoxBackup";
			this.checkBoxBackup.Size = new System.Drawing.Size(81, 19);
			this.checkBoxBackup.TabIndex = 4;
			this.checkBoxBackup.Text = "Back up worksheet";
			// 
			// labelDescriptionCapitalizeEachCell
			// 
			this.labelDescriptionCapitalizeEachCell.AutoSize = true;
			this.labelDescriptionCapitalizeEachCell.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.labelDescriptionCapitalizeEachCell.LabelType = AdxControls.LabelType.Description;
			this.labelDescriptionCapitalizeEachCell.Location = new System.Drawing.Point(30, 193);
			this.labelDescriptionCapitalizeEachCell.Name = "labelDescriptionCapitalizeEachCell";
			this.labelDescriptionCapitalizeEachCell.Size = new System.Drawing.Size(294, 15);
			this.labelDescriptionCapitalizeEachCell.TabIndex = 140;
			this.labelDescriptionCapitalizeEachCell.Text = "Capitalize the first character within a cell.";
			this.labelDescriptionCapitalizeEachCell.Click += new System.EventHandler(this.onDescription_Clicked);
			// 
			// radioCapitalizeEachCell
			// 
			this.radioCapitalizeEachCell.AutoSize = true;
			this.radioCapitalizeEachCell.Location = new System.Drawing.Point(12, 173);
			this.radioCapitalizeEachCell.Name = "radioCapitalizeEachCell";
			this.radioCapitalizeEachCell.Size = new System.Drawing.Size(121, 19);
			this.radioCapitalizeEachCell.TabIndex = 3;
			this.radioCapitalizeEachCell.Text = "Capitalize each cell";
			this.radioCapitalizeEachCell.UseDefaultStyle = true;
			this.radioCapitalizeEachCell.CheckedChanged += new System.EventHandler(this.onRadioCapitalizeEachCell_CheckedChanged);
			// 
			// labelDescriptionCapitalize
			// 
			this.labelDescriptionCapitalize.AutoSize = true;
			this.labelDescriptionCapitalize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.labelDescriptionCapitalize.LabelType = AdxControls.LabelType.Description;
			this.labelDescriptionCapitalize.Location = new System.Drawing.Point(30, 131);
			this.labelDescriptionCapitalize.Name = "labelDescriptionCapitalize";
			this.labelDescriptionCapitalize.Size = new System.Drawing.Size(294, 30);
			this.labelDescriptionCapitalize.TabIndex = 139;
			this.labelDescriptionCapitalize.Text = "Capitalize Each Word And Change Other Letters To Lowercase.";
			this.labelDescriptionCapitalize.Click += new System.EventHandler(this.onDescription_Clicked);
			// 
			// radioChangeCaseProper
			// 
			this.radioChangeCaseProper.AutoSize = true;
			this.radioChangeCaseProper.Location = new System.Drawing.Point(12, 111);
			this.radioChangeCaseProper.Name = "radioChangeCaseProper";
			this.radioChangeCaseProper.Size = new System.Drawing.Size(98, 19);
			this.radioChangeCaseProper.TabIndex = 2;
			this.radioChangeCaseProper.Text = "To Proper case";
			this.radioChangeCaseProper.UseDefaultStyle = true;
			this.radioChangeCaseProper.CheckedChanged += new System.EventHandler(this.onRadioChangeCaseProper_CheckedChanged);
			// 
			// labelDescriptionLower
			// 
			this.labelDescriptionLower.AutoSize = true;
			this.labelDescriptionLower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.labelDescriptionLower.LabelType = AdxControls.LabelType.Description;
			this.labelDescriptionLower.Location = new System.Drawing.Point(30, 83);
			this.labelDescriptionLower.Name = "labelDescriptionLower";
			this.labelDescriptionLower.Size = new System.Drawing.Size(294, 15);
			this.labelDescriptionLower.TabIndex = 138;
			this.labelDescriptionLower.Text = "change all words within a cell to lower case.";
			this.labelDescriptionLower.Click += new System.EventHandler(this.onDescription_Clicked);
			// 
			// radioChangeCaseLower
			// 
			this.radioChangeCaseLower.AutoSize = true;
			this.radioChangeCaseLower.Location = new System.Drawing.Point(12, 63);
			this.radioChangeCaseLower.Name = "radioChangeCaseLower";
			this.radioChangeCaseLower.Size = new System.Drawing.Size(92, 19);
			this.radioChangeCaseLower.TabIndex = 1;
			this.radioChangeCaseLower.Text = "To lower case";
			this.radioChangeCaseLower.UseDefaultStyle = true;
			this.radioChangeCaseLower.CheckedChanged += new System.EventHandler(this.onRadioChangeCaseLower_CheckedChanged);
			// 
			// buttonRun
			// 
			this.buttonRun.Badge = -1;
			this.buttonRun.BadgeImage = null;
			this.buttonRun.BadgePaddings = new System.Windows.Forms.Padding(0);
			this.buttonRun.ButtonType = AdxControls.ButtonType.PushButton;
			this.buttonRun.DisabledBadgeImage = null;
			this.buttonRun.DisabledImage = null;
			this.buttonRun.DisabledImageSprite = null;
			this.buttonRun.DisableTableStyle = false;
			this.buttonRun.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonRun.Image = null;
			this.buttonRun.ImageSprite = null;
			this.buttonRun.Location = new System.Drawing.Point(222, 247);
			this.buttonRun.Name = "buttonRun";
			this.buttonRun.Size = new System.Drawing.Size(102, 24);
			this.buttonRun.TabIndex = 5;
			this.buttonRun.Tag = "3";
			this.buttonRun.Text = "Change case";
			this.buttonRun.WithArrow = false;
			this.buttonRun.Click += new System.EventHandler(this.onButtonRun_Click);
			// 
			// labelDescriptionUpper
			// 
			this.labelDescriptionUpper.AutoSize = true;
			this.labelDescriptionUpper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.labelDescriptionUpper.LabelType = AdxControls.LabelType.Description;
			this.labelDescriptionUpper.Location = new System.Drawing.Point(30, 34);
			this.labelDescriptionUpper.Name = "labelDescriptionUpper";
			this.labelDescriptionUpper.Size = new System.Drawing.Size(294, 15);
			this.labelDescriptionUpper.TabIndex = 136;
			this.labelDescriptionUpper.Text = "CHANGE ALL WORDS IN A CELL TO UPPER CASE.";
			this.labelDescriptionUpper.Click += new System.EventHandler(this.onDescription_Clicked);
			// 
			// radioChangeCaseUpper
			// 
			this.radioChangeCaseUpper.AutoSize = true;
			this.radioChangeCaseUpper.Checked = true;
			this.radioChangeCaseUpper.Location = new System.Drawing.Point(12, 3);
			this.radioChangeCaseUpper.Name = "radioChangeCaseUpper";
			this.radioChangeCaseUpper.Size = new System.Drawing.Size(98, 19);
			this.radioChangeCaseUpper.TabIndex = 0;
			this.radioChangeCaseUpper.TabStop = true;
			this.radioChangeCaseUpper.Text = "To UPPER case";
			this.radioChangeCaseUpper.UseDefaultStyle = true;
			this.radioChangeCaseUpper.CheckedChanged += new System.EventHandler(this.onRadioChangeCaseUpper_CheckedChanged);
			// 
			// ChangeCasePanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.checkBoxBackup);
			this.Controls.Add(this.labelDescriptionCapitalizeEachCell);
			this.Controls.Add(this.radioCapitalizeEachCell);
			this.Controls.Add(this.labelDescriptionCapitalize);
			this.Controls.Add(this.radioChangeCaseProper);
			this.Controls.Add(this.labelDescriptionLower);
			this.Controls.Add(this.radioChangeCaseLower);
			this.Controls.Add(this.buttonRun);
			this.Controls.Add(this.labelDescriptionUpper);
			this.Controls.Add(this.radioChangeCaseUpper);
			this.Name = "ChangeCasePanel";
			this.Size = new System.Drawing.Size(338, 325);
			this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
