/*
 * Shows the Trim Spaces options and runs them on the selected cells. Its three option check boxes
 * each turn into one DataManagerOperation, and Run hands these to the data manager in a fixed
 * order. The options and the backup choice are saved to the host's registry options on every
 * change and loaded back when the panel is built. The constructor needs a non-null host, because
 * it reads the host's registry options. The panel listens to a static auto-backup event for its
 * whole life, and Dispose unsubscribes from it.
 */
namespace AddinExpress.AddIns.xlDataManager {

	/// <summary>
	///   DataManager panel for Excel that trims spaces in text.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TrimSpaces : TabPanel
	{
		/// <summary>
		/// True only while LoadSettings sets the controls, so the CheckedChanged handlers it fires
		/// don't save half-loaded options.
		/// </summary>
		private bool isLoadSettings = false;
		private System.ComponentModel.IContainer components = null;
		private AddinExpress.AddIns.AdxControls.CheckBox checkBoxTrimTrailingLeadingSpaces;
		private AddinExpress.AddIns.AdxControls.Label labelDescriptionLeading;
		private AddinExpress.AddIns.AdxControls.CheckBox checkBoxTrimSpacesBetween;
		private AddinExpress.AddIns.AdxControls.Label labelDescriptionBetween;
		private AddinExpress.AddIns.AdxControls.CheckBox checkBoxRemoveNbsp;
		private AddinExpress.AddIns.AdxControls.Label labelDescriptionNbsp;
		private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
		private AddinExpress.AddIns.AdxControls.Button buttonRun;

		/// <summary>
		///   Panel contructor.
		/// </summary>
		public TrimSpaces(DataManagerControl template): base(template, ProcessAction.TrimSpaces)
		{
			InitializeComponent();
			// Workbook auto-backup is offered only when both the add-in manager and the shared
			// auto-backup settings allow it.
			this.checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AddinExpress.AddIns.Common.AutoBackup.Settings.Enabled;

			// Texts are applied before layout, so ChangeSizes measures the localized labels.
			applyLanguage();

			this.checkBoxBackup.SettingsChanged += onCheckBoxBackup_SettingsChanged;

			// Controls are moved to the current DPI before the saved options are loaded.
			AddinExpress.AddIns.Common.DPIUtils.RelocateDPIManually(this, true);
			// Dereferences owner, so a panel built with a null host fails here.
			this.LoadSettings(this.owner.RegOptions);
			// The event is static, so without the removal in Dispose it would keep calling this
			// panel after it is gone.
			AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged += new AddinExpress.AddIns.Common.AutoBackupSettingsChanged(this.OnAutoBackupSettingsChanged);
		}

		/// <summary>This method is called when the AutoBackup settings are changed.</summary>
		private void OnAutoBackupSettingsChanged()
		{
			// After the first check, only the shared auto-backup flag decides whether workbook
			// backup is offered.
			this.checkBoxBackup.EnableWorkbookAutoBackup = AddinExpress.AddIns.Common.AutoBackup.Enabled;
			// The backup action is reloaded from the host's saved options, not kept from the
			// control.
			this.checkBoxBackup.Action = this.owner.RegOptions.TrimSpacesBackupAction;
		}

		/// <summary>Default panel size.</summary>
		internal override System.Drawing.Size DpiDefaultSize
		{
			// The design size of 338 by 263 is scaled to the current DPI.
			get { return new System.Drawing.Size(AddinExpress.AddIns.Common.DPIUtils.GetDPISize(this.DPI, 338), AddinExpress.AddIns.Common.DPIUtils.GetDPISize(this.DPI, 263)); }
		}

		private void applyLanguage()
		{
			this.checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;
			this.checkBoxTrimTrailingLeadingSpaces.Text = Localization.ui.chTrimTrailingLeadingSpaces;
			this.labelDescriptionLeading.Text = Localization.ui.labelDescriptionLeading;
			this.checkBoxTrimSpacesBetween.Text = Localization.ui.chTrimSpacesBetween;
			this.labelDescriptionBetween.Text = Localization.ui.labelDescriptionBetween;
			this.checkBoxRemoveNbsp.Text = Localization.ui.chRemoveNbsp;
			this.labelDescriptionNbsp.Text = Localization.ui.labelDescriptionNbsp;
			this.buttonRun.Text = Localization.ui.btnRunTrim;
		}

		internal override void ChangeSizes()
		{
			try
			{
				SuspendLayout();
				int rightIndent = AddinExpress.AddIns.Common.DPIUtils.GetDefaultPanelRightIndent(this.DPI);
				// The gap between a description and the option below it.
				int buttonsIndent = AddinExpress.AddIns.Common.DPIUtils.GetPanelControlsIndent(this.DPI);

				// Descriptions take the content width, so long texts wrap instead of being cut.
				this.labelDescriptionLeading.Size = new System.Drawing.Size(this.owner.ContentWidth - this.labelDescriptionLeading.Location.X - rightIndent, this.labelDescriptionLeading.Height);
				// For example, with a content width of 338, a label at X 30 and an indent of 14,
				// the description gets 294 pixels.
				this.labelDescriptionBetween.Size = new System.Drawing.Size(this.owner.ContentWidth - this.labelDescriptionBetween.Location.X - rightIndent, this.labelDescriptionBetween.Height);
				this.labelDescriptionNbsp.Size = new System.Drawing.Size(this.owner.ContentWidth - this.labelDescriptionNbsp.Location.X - rightIndent, this.labelDescriptionNbsp.Height);

				// Each description sits under its option and the next option under the description.
				this.labelDescriptionLeading.Location = new System.Drawing.Point(this.labelDescriptionLeading.Location.X, this.checkBoxTrimTrailingLeadingSpaces.Bottom + 1);
				// Positions run from top to bottom because each one uses the Bottom of the control
				// above it. The widths are set first so wrapped labels already have their final
				// height.
				this.checkBoxTrimSpacesBetween.Location = new System.Drawing.Point(this.checkBoxTrimSpacesBetween.Location.X, this.labelDescriptionLeading.Bottom + buttonsIndent);

				this.labelDescriptionBetween.Location = new System.Drawing.Point(this.labelDescriptionBetween.Location.X, this.checkBoxTrimSpacesBetween.Bottom + 1);
				this.checkBoxRemoveNbsp.Location = new System.Drawing.Point(this.checkBoxRemoveNbsp.Location.X, this.labelDescriptionBetween.Bottom + buttonsIndent);

				this.labelDescriptionNbsp.Location = new System.Drawing.Point(this.labelDescriptionNbsp.Location.X, this.checkBoxRemoveNbsp.Bottom + 1);

				// The check box is raised by half its own height so it lines up with Run.
				this.checkBoxBackup.Location = new System.Drawing.Point(this.checkBoxBackup.Location.X, this.labelDescriptionNbsp.Bottom + AddinExpress.AddIns.Common.DPIUtils.GetPanelLastControlIndent(DPI) - this.checkBoxBackup.Height / 2);

				if (this.owner != null)
				{
					// Lets the host recompute its scroll area after the panel's height changes.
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

		internal override void ValidatePane(AddinExpress.AddIns.Common.AdxThreadInfo thr)
		{
			// An unactivated copy whose trial has run out leaves Run disabled.
			if (thr.ActivatedVersion == false && thr.TrialDays <= 0)
			{
				// For example, an unactivated copy with 0 trial days keeps Run disabled, whatever
				// options are checked.
				this.buttonRun.Enabled = false;
				return;
			}

			// Any licensed or trial state falls back to the option rule. The argument is not used.
			this.UpdateControls(1);
		}

		internal override void UpdateControls(int value)
		{
			// Run is enabled while at least one option is checked.
			this.buttonRun.Enabled =
				this.checkBoxTrimTrailingLeadingSpaces.Checked ||
				this.checkBoxTrimSpacesBetween.Checked ||
				this.checkBoxRemoveNbsp.Checked;
		}

		internal override void SetActionButton()
		{
			if (this.owner == null)
			{
				return;
			}
			// Lays the panel out before the host places the button beside the backup check box.
			on_SizeChanged(this, System.EventArgs.Empty);
			this.owner.ActionButton = this.buttonRun;
			this.owner.ActionButtonParent = this;
			// The backup check box sits to the left of Run.
			this.owner.ControlBeforeActionButtonOnLeft = true;
			this.owner.ControlBeforeActionButton = this.checkBoxBackup;
			this.buttonRun.Focus();
		}

		/// <summary>
		///  Help topic
		/// </summary>
		internal override string HelpTopic { get { return Localization.strings.TrimSpacesHelpTopic; } }
		/// <summary>
		///  Icon
		/// </summary>
		internal override System.Drawing.Icon TabIcon { get { return new System.Drawing.Icon(AddinImages.trim_spaces_all_16_64, AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI), AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI)); } }

		/// <summary>
		///   Trims the cells of the selected range with the checked options.
		/// </summary>
		private void onButtonRun_Click(object sender, System.EventArgs e)
		{
			// Checked before the try block, because the finally block below calls into
			// dataManager.
			if (this.dataManager == null)
			{
				AddinExpress.AddIns.Common.Messages.ShowWarning(AddinImages.trim_spaces_all_16_64, Templates.Localization.messages.IsRunAutomation, Localization.ui.TrimSpacesTabName);
				return;
			}

			try
			{
				// Disables the range selector during the run. The outer finally block turns it
				// back on on every path, including the early return after a failed backup.
				this.owner.selectRangeController.Enabled = false;

				// If this check fails, nothing is changed, but the finally block still releases
				// the data manager.
				if (this.dataManager.CheckConditionBeforeRun(this.owner.selectRangeControllerItem, Localization.ui.TrimSpacesTabName, AddinImages.trim_spaces_all_16_64))
				{
					// Starts as true, so if reading ScreenUpdating throws, the finally block turns
					// updating back on.
					bool screenUpdating = true;
					try
					{
						screenUpdating = this.owner.ExcelApp.ScreenUpdating;
						this.owner.ExcelApp.ScreenUpdating = false;

						// A false result ends the run here. The return still passes through both
						// finally blocks.
						if (!this.owner.BackupWorksheetCall(ProcessAction.TrimSpaces, this.checkBoxBackup)) //check and create backup if checkBox is checked
						{
							return;
						}

						// DoProcess runs through the progress form. The flag passed with it is
						// true only for more than 500 source cells.
						Templates.ProgressForm.DialogExecuteThread(DoProcess, (this.dataManager.SourceCellsCount > 500), null, Localization.ui.TrimSpacesTabName);

						if (this.dataManager.ChangedCellsCount == 0)
						{
							// A run that changed no cell leaves no backup behind.
							this.dataManager.TryDeleteBackup();
						}

						global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.DataManager, global::AddIns.Templates.Statistic.IncreaseType.Launch);
					}
					finally
					{
						this.owner.ExcelApp.ScreenUpdating = screenUpdating;
					}

					// Any warning goes below the count after a blank line. It is empty when there
					// is none.
					string sWarning = (this.dataManager.Warning != string.Empty ? "\n\n" + this.dataManager.Warning : string.Empty);
					// For 1 changed cell the format gets an empty suffix and ProcessedHas. For 3
					// cells it gets ProcessS and ProcessedHave.
					if (this.dataManager.ChangedCellsCount > 0)
					{
						AddinExpress.AddIns.Common.Messages.ShowInformation(AddinImages.trim_spaces_all_16_64, string.Format(Localization.messages.CellsWereTrimmedFormat, this.dataManager.ChangedCellsCount, this.dataManager.ChangedCellsCount == 1 ? "" : Localization.messages.ProcessS, this.dataManager.ChangedCellsCount == 1 ? Localization.messages.ProcessedHas : Localization.messages.ProcessedHave) + sWarning, Localization.ui.TrimSpacesTabName);
					}
					else
					{
						// With no changes the plural forms are used with "No" as the count.
						AddinExpress.AddIns.Common.Messages.ShowInformation(AddinImages.trim_spaces_all_16_64, string.Format(Localization.messages.CellsWereTrimmedFormat, "No", Localization.messages.ProcessS, Localization.messages.ProcessedHave) + sWarning, Localization.ui.TrimSpacesTabName);
					}

					//check add-in version
					AddinExpress.AddIns.Common.AdxThreadInfoCheck thrInfCheck = new AddinExpress.AddIns.Common.AdxThreadInfoCheck(true);
					// The version check runs only after a run that passed CheckConditionBeforeRun.
					thrInfCheck.Execute(Consts.GetThreadInfoProperties(), AddinExpress.AddIns.Common.AdxThreadInfoCheck.DialogueMode.ShowAtWorkbookClose, AddinExpress.AddIns.Common.DisplayModeParameters.Instance, true);
				}
			}
			finally
			{
				this.dataManager.Release();
				// Clears the backup sheet name so the next run does not reuse it.
				this.dataManager.BackupSheetName = string.Empty;
				this.owner.selectRangeController.Enabled = true;
			}
		}

		private void DoProcess(Templates.ProgressValueArgs e)
		{
			System.Collections.Generic.List<DataManagerOperation> lOperations = new System.Collections.Generic.List<DataManagerOperation>();

			// One operation per checked option, in the order of the options: every operation
			// reads the cell again, so each one works on what the one before it left.
			if (this.checkBoxTrimTrailingLeadingSpaces.Checked)
			{
				lOperations.Add(new TrimTrailingLeadingSpaces(this.dataManager));
			}
			if (this.checkBoxTrimSpacesBetween.Checked)
			{
				lOperations.Add(new RemoveIterativeSpaces(this.dataManager));
			}
			if (this.checkBoxRemoveNbsp.Checked)
			{
				lOperations.Add(new RemoveNbsp(this.dataManager));
			}

			// Run is enabled only when UpdateControls saw a checked option, so a click on Run
			// hands over at least one operation.
			this.dataManager.DoRun(lOperations, e);
		}

		internal override void SaveSettings(adxRegistry regOptions)
		{
			// Setting the check boxes in LoadSettings fires their handlers, which would write the
			// half-loaded state back.
			if (isLoadSettings) return;

			// Every option is written on every change, not only the one that changed.
			regOptions.chTrimTrailingLeadingSpaces = this.checkBoxTrimTrailingLeadingSpaces.Checked;
			regOptions.chTrimSpacesBetween = this.checkBoxTrimSpacesBetween.Checked;
			regOptions.chRemoveNbsp = this.checkBoxRemoveNbsp.Checked;
			regOptions.TrimSpacesBackupChecked = this.checkBoxBackup.Checked;
			regOptions.TrimSpacesBackupAction = this.checkBoxBackup.Action;
		}

		internal override void LoadSettings(adxRegistry regOptions)
		{
			// Guards SaveSettings until loading ends. The flag is reset only if no setter throws.
			this.isLoadSettings = true;
			this.checkBoxTrimTrailingLeadingSpaces.Checked = regOptions.chTrimTrailingLeadingSpaces;
			this.checkBoxTrimSpacesBetween.Checked = regOptions.chTrimSpacesBetween;
			this.checkBoxRemoveNbsp.Checked = regOptions.chRemoveNbsp;
			this.checkBoxBackup.Checked = regOptions.TrimSpacesBackupChecked;
			this.checkBoxBackup.Action = regOptions.TrimSpacesBackupAction;
			// Sets Run's state from the loaded options.
			this.UpdateControls(0);
			this.isLoadSettings = false;
		}

		/// <summary>
		/// The backup state is read from a new registry object, where the ribbon check box
		/// writes it too.
		/// </summary>
		internal void LoadBackupState()
		{
			// Reads a fresh registry object instead of the host's RegOptions, so a value the
			// ribbon wrote later is picked up.
			adxRegistry reg = new adxRegistry();
			this.checkBoxBackup.Checked = reg.TrimSpacesBackupChecked;
			this.checkBoxBackup.Action = reg.TrimSpacesBackupAction;
		}

		private void onCheckBoxOption_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also reached when a description is clicked, because that toggles a check box.
			this.SaveSettings(this.owner.RegOptions);
			this.UpdateControls(0);
		}

		private void onCheckBoxBackup_SettingsChanged(object sender, System.EventArgs e)
		{
			// The ribbon backup toggle is kept in step with the panel check box.
			adxRegistry RegOptions = new adxRegistry();
			// Written to a new registry object, the same kind LoadBackupState reads.
			RegOptions.TrimSpacesBackupChecked = this.checkBoxBackup.Checked;
			RegOptions.TrimSpacesBackupAction = this.checkBoxBackup.Action;
			// The ribbon toggle can be absent, and then only the registry values are written.
			if (AddinManager.ribbonTrimSpaceCheckBackup != null)
				AddinManager.ribbonTrimSpaceCheckBackup.Pressed = checkBoxBackup.Checked;
		}

		/// <summary>
		/// Clicking a description toggles the option it belongs to.
		/// </summary>
		private void onDescription_Clicked(object sender, System.EventArgs e)
		{
			// Senders are matched by reference, and any other sender changes nothing.
			if (sender == this.labelDescriptionLeading)
				this.checkBoxTrimTrailingLeadingSpaces.Checked = !this.checkBoxTrimTrailingLeadingSpaces.Checked;
			else if (sender == this.labelDescriptionBetween)
				this.checkBoxTrimSpacesBetween.Checked = !this.checkBoxTrimSpacesBetween.Checked;
			else if (sender == this.labelDescriptionNbsp)
				this.checkBoxRemoveNbsp.Checked = !this.checkBoxRemoveNbsp.Checked;
		}

		/// <summary>
		///   Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in this class, so the null check skips it.
			if( disposing && components != null )
				components.Dispose();
			// Removes the static auto-backup subscription made in the constructor, whatever the
			// disposing flag is.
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
			this.labelDescriptionNbsp = new AddinExpress.AddIns.AdxControls.Label();
			this.checkBoxRemoveNbsp = new AddinExpress.AddIns.AdxControls.CheckBox();
			this.labelDescriptionBetween = new AddinExpress.AddIns.AdxControls.Label();
			this.checkBoxTrimSpacesBetween = new AddinExpress.AddIns.AdxControls.CheckBox();
			this.buttonRun = new AddinExpress.AddIns.AdxControls.Button();
			this.labelDescriptionLeading = new AddinExpress.AddIns.AdxControls.Label();
			this.checkBoxTrimTrailingLeadingSpaces = new AddinExpress.AddIns.AdxControls.CheckBox();
			this.SuspendLayout();
			// 
			// checkBoxBackup
			// 
			this.checkBoxBackup.Action = AdxControls.AutoBackupActions.BackupAllSheets;
			this.checkBoxBackup.Checked = false;
			this.checkBoxBackup.EnableWorkbookAutoBackup = true;
			this.checkBoxBackup.Location = new System.Drawing.Point(12, 186);
			this.checkBoxBackup.Name = "checkBoxBackup";
			this.checkBoxBackup.Size = new System.Drawing.Size(81, 19);
			this.checkBoxBackup.TabIndex = 3;
			this.checkBoxBackup.Tag = "100";
			this.checkBoxBackup.Text = "Back up worksheet";
			// 
			// labelDescriptionNbsp
			// 
			this.labelDescriptionNbsp.AutoSize = true;
			this.labelDescriptionNbsp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.labelDescriptionNbsp.LabelType = AdxControls.LabelType.Description;
			this.labelDescriptionNbsp.Location = new System.Drawing.Point(30, 131);
			this.labelDescriptionNbsp.Name = "labelDescriptionNbsp";
			this.labelDescriptionNbsp.Size = new System.Drawing.Size(294, 15);
			this.labelDescriptionNbsp.TabIndex = 138;
			this.labelDescriptionNbsp.Text = "Remove all non-breaking spaces from the cells.";
			this.labelDescriptionNbsp.Click += new System.EventHandler(this.onDescription_Clicked);
			// 
			// checkBoxRemoveNbsp
			// 
			this.checkBoxRemoveNbsp.AutoSize = true;
			this.checkBoxRemoveNbsp.Location = new System.Drawing.Point(12, 111);
			this.checkBoxRemoveNbsp.Name = "checkBoxRemoveNbsp";
			this.checkBoxRemoveNbsp.Size = new System.Drawing.Size(164, 19);
			this.checkBoxRemoveNbsp.TabIndex = 2;
			this.checkBoxRemoveNbsp.Text = "Remove non-breaking spaces";
			this.checkBoxRemoveNbsp.UseDefaultStyle = true;
			this.checkBoxRemoveNbsp.CheckedChanged += new System.EventHandler(this.onCheckBoxOption_CheckedChanged);
			// 
			// labelDescriptionBetween
			// 
			this.labelDescriptionBetween.AutoSize = true;
			this.labelDescriptionBetween.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.labelDescriptionBetween.LabelType = AdxControls.LabelType.Description;
			this.labelDescriptionBetween.Location = new System.Drawing.Point(30, 83);
			this.labelDescriptionBetween.Name = "labelDescriptionBetween";
			this.labelDescriptionBetween.Size = new System.Drawing.Size(294, 15);
			this.labelDescriptionBetween.TabIndex = 137;
			this.labelDescriptionBetween.Text = "Replace several spaces between words with a single space.";
			this.labelDescriptionBetween.Click += new System.EventHandler(this.onDescription_Clicked);
			// 
			// checkBoxTrimSpacesBetween
			// 
			this.checkBoxTrimSpacesBetween.AutoSize = true;
			this.checkBoxTrimSpacesBetween.Location = new System.Drawing.Point(12, 63);
			this.checkBoxTrimSpacesBetween.Name = "checkBoxTrimSpacesBetween";
			this.checkBoxTrimSpacesBetween.Size = new System.Drawing.Size(221, 19);
			this.checkBoxTrimSpacesBetween.TabIndex = 1;
			this.checkBoxTrimSpacesBetween.Text = "Trim extra spaces between words to one";
			this.checkBoxTrimSpacesBetween.UseDefaultStyle = true;
			this.checkBoxTrimSpacesBetween.CheckedChanged += new System.EventHandler(this.onCheckBoxOption_CheckedChanged);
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
			this.buttonRun.Location = new System.Drawing.Point(222, 185);
			this.buttonRun.Name = "buttonRun";
			this.buttonRun.Size = new System.Drawing.Size(102, 24);
			this.buttonRun.TabIndex = 4;
			this.buttonRun.Text = "Trim";
			this.buttonRun.WithArrow = false;
			this.buttonRun.Click += new System.EventHandler(this.onButtonRun_Click);
			// 
			// labelDescriptionLeading
			// 
			this.labelDescriptionLeading.AutoSize = true;
			this.labelDescriptionLeading.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.labelDescriptionLeading.LabelType = AdxControls.LabelType.Description;
			this.labelDescriptionLeading.Location = new System.Drawing.Point(30, 34);
			this.labelDescriptionLeading.Name = "labelDescriptionLeading";
			this.labelDescriptionLeading.Size = new System.Drawing.Size(294, 15);
			this.labelDescriptionLeading.TabIndex = 136;
			this.labelDescriptionLeading.Text = "Remove all spaces before and after the text in the cells.";
			this.labelDescriptionLeading.Click += new System.EventHandler(this.onDescription_Clicked);
			// 
			// checkBoxTrimTrailingLeadingSpaces
			// 
			this.checkBoxTrimTrailingLeadingSpaces.AutoSize = true;
			this.checkBoxTrimTrailingLeadingSpaces.Checked = true;
			this.checkBoxTrimTrailingLeadingSpaces.Location = new System.Drawing.Point(12, 3);
			this.checkBoxTrimTrailingLeadingSpaces.Name = "checkBoxTrimTrailingLeadingSpaces";
			this.checkBoxTrimTrailingLeadingSpaces.Size = new System.Drawing.Size(181, 19);
			this.checkBoxTrimTrailingLeadingSpaces.TabIndex = 0;
			this.checkBoxTrimTrailingLeadingSpaces.Text = "Trim leading and trailing spaces";
			this.checkBoxTrimTrailingLeadingSpaces.UseDefaultStyle = true;
			this.checkBoxTrimTrailingLeadingSpaces.CheckedChanged += new System.EventHandler(this.onCheckBoxOption_CheckedChanged);
			// 
			// TrimSpaces
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.checkBoxBackup);
			this.Controls.Add(this.labelDescriptionNbsp);
			this.Controls.Add(this.checkBoxRemoveNbsp);
			this.Controls.Add(this.labelDescriptionBetween);
			this.Controls.Add(this.checkBoxTrimSpacesBetween);
			this.Controls.Add(this.buttonRun);
			this.Controls.Add(this.labelDescriptionLeading);
			this.Controls.Add(this.checkBoxTrimTrailingLeadingSpaces);
			this.Name = "TrimSpaces";
			this.Size = new System.Drawing.Size(338, 263);
			this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
