/*
 * Provides the tab panel where the user picks one of four text conversions for the selected Excel
 * range and runs it: text to numbers, a set of characters to one replacement, line breaks to a
 * symbol, or stripping accents. Control state and the owner's registry options stay in step.
 * LoadSettings fills the controls once at construction. After that, every radio, combo or backup
 * change calls SaveSettings and then UpdateControls, which enables the matching inputs and the run
 * button. The run click validates the range, optionally backs up, runs processDataThread under a
 * progress dialog with screen updating off, and reports the changed-cell count. ChangeSizes stacks
 * the controls top-down for the current DPI and the owner's content width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common;

namespace AddinExpress.AddIns.xlDataManager {
    /// <summary>
    /// ComVisible(false) keeps this panel type out of what the assembly exposes to COM.
    /// </summary>
    [ComVisible(false)]
    public class ConvertTextPanel : TabPanel {
        /// <summary>
        /// True only while LoadSettings runs. Setting a radio or combo there raises its changed
        /// event, and without this guard SaveSettings would write half-loaded control values back
        /// over the stored ones.
        /// </summary>
        private bool isLoadSettings;
        private IContainer components;

        private Label labelTo;
        private Label labelLineDescription;
        private Label labelCharDescription;
        private Label labelNumersDescription;
        /// <summary>
        /// Holds the characters to replace. Its Symbols list is what CharSetToSymbol receives, and
        /// the run button stays disabled while that list is null or empty.
        /// </summary>
        private ComboBox comboBoxCharSet;
        /// <summary>
        /// Holds the replacement text for the character-set mode; an empty text keeps the run
        /// button disabled in that mode.
        /// </summary>
        private ComboBox comboBoxToCharSet;
        /// <summary>
        /// Line-break replacement, limited to one character by MaxLength. Its text goes through
        /// Common.GetLineBreakReplacement before use, which lets the localized space entry map to a
        /// real character.
        /// </summary>
        private ComboBox comboBoxChar2;
        private Button buttonRun;
        private CheckBoxBackup checkBoxBackup;
        private RadioButton radioCarriageReturnToSymbol;
        private RadioButton radioCharSetToSymbol;
        private RadioButton radioTextToNumber;
        private Label labelDiactrictsDescription;
        private RadioButton radioDiactricts;

        /// <summary>
        /// Order matters: the controls must exist before the language texts are set, and
        /// LoadSettings must come after both so the stored values overwrite the designer and
        /// language defaults.
        /// </summary>
        public ConvertTextPanel(DataManagerControl template)
            : base(template, ProcessAction.ConvertText) {
            InitializeComponent();
            // Workbook auto-backup is offered only when both the add-in flag and the AutoBackup
            // settings flag are true.
            checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AddinExpress.AddIns.Common.AutoBackup.Settings.Enabled;

            applyLanguage();

            DPIUtils.RelocateDPIManually(this, true);
            LoadSettings(owner.RegOptions);

            // Subscribes to a static delegate, so this panel stays referenced by AutoBackup for as
            // long as it is subscribed. Dispose unsubscribes.
            AutoBackup.OnAutoBackupSettingsChanged = Delegate.Combine(AutoBackup.OnAutoBackupSettingsChanged,
                new AutoBackupSettingsChanged(OnAutoBackupSettingsChanged)) as AutoBackupSettingsChanged;
        }

        /// <summary>
        /// Raised through the static AutoBackup delegate. It refreshes the workbook auto-backup
        /// switch from AutoBackup.Enabled and reapplies the stored backup action, so the checkbox
        /// matches the new settings.
        /// </summary>
        private void OnAutoBackupSettingsChanged() {
            checkBoxBackup.EnableWorkbookAutoBackup = AutoBackup.Enabled;
            checkBoxBackup.Action = owner.RegOptions.ConvertTextBackupAction;
        }

        /// <summary>
        /// The designer size of 338 by 327, scaled through DPIUtils for the panel's current DPI.
        /// </summary>
        internal override Size DpiDefaultSize {
            get {
                return new Size(DPIUtils.GetDPISize(DPI, 338), DPIUtils.GetDPISize(DPI, 327));
            }
        }

        /// <summary>
        /// Replaces the designer texts with localized strings.
        /// </summary>
        private void applyLanguage() {
            checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;

            this.labelTo.Text = Localization.ui.labelTo;
            this.buttonRun.Text = Localization.ui.btnRunConvert;
            this.labelLineDescription.Text = Localization.ui.labelReplaceCarriage;
            this.radioCarriageReturnToSymbol.Text = Localization.ui.chCarriageReturnToSymbol;
            this.labelCharDescription.Text = Localization.ui.labelControlEnterAll;
            this.radioCharSetToSymbol.Text = Localization.ui.chCharSetToSymbol;
            this.labelNumersDescription.Text = Localization.ui.labelControlChangeDigits;
            this.radioTextToNumber.Text = Localization.ui.chTextToNumber;
            this.radioDiactricts.Text = Localization.ui.radioDiactricts;
            this.labelDiactrictsDescription.Text = Localization.ui.labelDiactrictsDescription;
            // The item list is rebuilt so that the space entry uses its localized name. The ";"
            // set here is only a default, because LoadSettings later replaces it with the stored
            // text.
            this.comboBoxChar2.Items.Clear();
            this.comboBoxChar2.Items.AddRange(new object[] { ";", ",", ".", Templates.Localization.ui.SymbolSpace });
            this.comboBoxChar2.Value = ";";
        }

        /// <summary>
        /// Widths stretch each control to owner.ContentWidth minus the right indent; for example, a
        /// ContentWidth of 338, X of 247 and an indent of 10 give a width of 81. Positions are
        /// chained downward, each reading the Bottom of the control placed just before it, so
        /// reordering these steps would place controls on stale coordinates.
        /// </summary>
        internal override void ChangeSizes() {
            try {
                SuspendLayout();
                int horizontalMargin = DPIUtils.GetDefaultPanelRightIndent(DPI);
                int verticalIndent = DPIUtils.GetPanelControlsIndent(DPI);

                this.comboBoxToCharSet.Size = new Size(owner.ContentWidth - this.comboBoxToCharSet.Location.X - horizontalMargin, this.comboBoxToCharSet.Height);
                this.comboBoxChar2.Size = new Size(owner.ContentWidth - this.comboBoxChar2.Location.X - horizontalMargin, this.comboBoxChar2.Height);
                this.labelNumersDescription.Size = new Size(owner.ContentWidth - this.labelNumersDescription.Location.X - horizontalMargin, this.labelNumersDescription.Height);
                this.labelCharDescription.Size = new Size(owner.ContentWidth - this.labelCharDescription.Location.X - horizontalMargin, this.labelCharDescription.Height);
                this.labelLineDescription.Size = new Size(owner.ContentWidth - this.labelLineDescription.Location.X - horizontalMargin, this.labelLineDescription.Height);
                this.labelDiactrictsDescription.Size = new Size(owner.ContentWidth - this.labelDiactrictsDescription.Location.X - horizontalMargin, this.labelDiactrictsDescription.Height);

                // A description label sits 1 pixel under its radio, and the next radio group
                // starts verticalIndent below the previous description.
                this.labelNumersDescription.Location = new Point(this.labelNumersDescription.Location.X, radioTextToNumber.Bottom + 1);

                this.radioCharSetToSymbol.Location = new Point(this.radioCharSetToSymbol.Location.X, this.labelNumersDescription.Bottom + verticalIndent);
                // Centers the combo on the radio's middle. With the radio Top at 85, a radio
                // height of 19 and a combo height of 24, the result is 85 + 9 - 12 = 82.
                this.comboBoxCharSet.Location = new Point(this.comboBoxCharSet.Location.X,
                                                          this.radioCharSetToSymbol.Top + this.radioCharSetToSymbol.Height / 2 -
                                                          this.comboBoxCharSet.Height / 2);
                this.comboBoxToCharSet.Location = new Point(this.comboBoxToCharSet.Location.X, this.comboBoxCharSet.Location.Y);
                // Centers labelTo on the combo and lifts it one more pixel. With the combo at Y
                // 82, a combo height of 24 and a label height of 15, this gives 82 + 12 - 7 - 1 =
                // 86.
                this.labelTo.Location = new Point(this.labelTo.Location.X,
                                                  this.comboBoxCharSet.Location.Y + this.comboBoxCharSet.Height / 2 - this.labelTo.Height / 2 - 1);
                this.labelCharDescription.Location = new Point(this.labelCharDescription.Location.X, this.comboBoxCharSet.Bottom + 4);

                this.radioCarriageReturnToSymbol.Location = new Point(this.radioCarriageReturnToSymbol.Location.X, this.labelCharDescription.Bottom + verticalIndent);
                this.comboBoxChar2.Location = new Point(this.comboBoxChar2.Location.X,
                                                        this.radioCarriageReturnToSymbol.Top + this.radioCarriageReturnToSymbol.Height / 2 -
                                                        this.comboBoxChar2.Height / 2);
                this.labelLineDescription.Location = new Point(this.labelLineDescription.Location.X, this.comboBoxChar2.Bottom + 4);


                this.radioDiactricts.Location = new Point(this.radioDiactricts.Location.X, this.labelLineDescription.Bottom + verticalIndent);
                this.labelDiactrictsDescription.Location = new Point(this.labelDiactrictsDescription.Location.X, this.radioDiactricts.Bottom + 1);

                // Places the checkbox so its vertical middle lies GetPanelLastControlIndent below
                // the last description.
                this.checkBoxBackup.Location = new Point(this.checkBoxBackup.Location.X, this.labelDiactrictsDescription.Bottom +
                                                         DPIUtils.GetPanelLastControlIndent(DPI) - this.checkBoxBackup.Height / 2);

                // Layout changed the content height, so the owner recalculates its scroll area.
                if (owner != null)
                    owner.UpdateAutoScrollSize();
            } finally {
                // Runs in finally so an exception while laying out does not leave layout
                // suspended.
                ResumeLayout();
            }
        }

        private void on_SizeChanged(object sender, EventArgs e) {
            ChangeSizes();
        }

        /// <summary>
        /// Focuses the run button when it is usable. Otherwise, only in character-set mode, it
        /// focuses whichever combo is still empty, the source combo first; the other modes move no
        /// focus.
        /// </summary>
        internal override void ShownFocus() {
            if (buttonRun.Enabled)
                buttonRun.Focus();
            else {
                if (radioCharSetToSymbol.Checked) {
                    if (comboBoxCharSet.Text.Length == 0)
                        comboBoxCharSet.Focus();
                    else if (comboBoxToCharSet.Text.Length == 0)
                        comboBoxToCharSet.Focus();
                }
            }
        }

        /// <summary>
        /// A copy that is neither activated nor within trial days gets a disabled run button and
        /// skips the usual enable logic.
        /// </summary>
        internal override void ValidatePane(AdxThreadInfo thr) {
            if (!thr.ActivatedVersion && thr.TrialDays <= 0) {
                this.buttonRun.Enabled = false;
                return;
            }
            UpdateControls(1);
        }

        /// <summary>
        /// Enables each combo only for its own mode. Text-to-number, line-break and accent modes
        /// can always run. Character-set mode needs at least one parsed symbol and a non-empty
        /// target; for example, "abc" with an empty target leaves the button disabled.
        /// </summary>
        internal override void UpdateControls(int value) {
            this.comboBoxCharSet.Enabled = this.radioCharSetToSymbol.Checked;
            this.comboBoxToCharSet.Enabled = this.radioCharSetToSymbol.Checked;
            this.comboBoxChar2.Enabled = this.radioCarriageReturnToSymbol.Checked;

            this.buttonRun.Enabled = this.radioTextToNumber.Checked || (this.radioCharSetToSymbol.Checked && this.comboBoxCharSet.Symbols != null
            && this.comboBoxCharSet.Symbols.Count > 0 && comboBoxToCharSet.Text.Length > 0) || this.radioCarriageReturnToSymbol.Checked || this.radioDiactricts.Checked;
        }

        /// <summary>
        /// Hands the run button and the backup checkbox to the owner, which places them in its
        /// action area with the checkbox on the left. The layout is refreshed first.
        /// </summary>
        internal override void SetActionButton() {
            if (owner == null)
                return;

            ChangeSizes();
            owner.ActionButton = this.buttonRun;
            owner.ActionButtonParent = this;
            owner.ControlBeforeActionButtonOnLeft = true;
            owner.ControlBeforeActionButton = this.checkBoxBackup;
            buttonRun.Focus();
        }

        internal override string HelpTopic {
            get {
                return Localization.strings.ConvertTextHelpTopic;
            }
        }

        /// <summary>
        /// Builds a new Icon on each call, sized 16 pixels scaled to the DPI.
        /// </summary>
        internal override Icon TabIcon {
            get {
                return new Icon(AddinImages.convert_text_all_16_64, DPIUtils.GetDPISize(16, DPI), DPIUtils.GetDPISize(16, DPI));
            }
        }

        /// <summary>
        /// When dataManager is null, the method warns and returns before the try block, so the
        /// cleanup in finally never touches a null manager.
        /// </summary>
        private void onButtonRun_Click(object sender, EventArgs e) {
            if (dataManager == null) {
                Messages.ShowWarning(AddinImages.convert_text_all_16_64, Templates.Localization.messages.IsRunAutomation, Localization.ui.ConvertTextTabName);
                return;
            }
            try {
                // The range selector is locked for the whole run and unlocked again in the outer
                // finally.
                owner.selectRangeController.Enabled = false;
                if (dataManager.CheckConditionBeforeRun(owner.selectRangeControllerItem, Localization.ui.ConvertTextTabName, AddinImages.convert_text_all_16_64)) {
                    var screenUpdating = true;
                    try {
                        // The current ScreenUpdating value is saved first so the inner finally
                        // restores it, even if the run fails.
                        screenUpdating = owner.ExcelApp.ScreenUpdating;
                        owner.ExcelApp.ScreenUpdating = false;

                        if (radioCharSetToSymbol.Checked) {
                            // Typed values join the dropdown histories only here, when a run
                            // actually uses them.
                            Common.AddValueToComboboxItems(comboBoxCharSet, comboBoxCharSet.Text);
                            Common.AddValueToComboboxItems(comboBoxToCharSet, comboBoxToCharSet.Text);
                        }

                        // A failed or cancelled backup returns from inside both try blocks, so
                        // screen updating, the manager release and the selector unlock still
                        // happen.
                        if (!owner.BackupWorksheetCall(ProcessAction.ConvertText, checkBoxBackup)) {
                            return;
                        }

                        // The flag passed is true only when the source range has more than 500
                        // cells; processDataThread does the work.
                        Templates.ProgressForm.DialogExecuteThread(
                            new Templates.ProgressMethod(processDataThread),
                            dataManager.SourceCellsCount > 500,
                            null,
                            Localization.ui.ConvertTextTabName
                        );

                        // A run that changed nothing removes the backup it just made.
                        if (dataManager.ChangedCellsCount == 0)
                            dataManager.TryDeleteBackup();

                        global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.xlDataManager, global::AddIns.Templates.Statistic.IncreaseType.ConvertText);

                    } finally {
                        owner.ExcelApp.ScreenUpdating = screenUpdating;
                    }

                    // Any warning is appended after a blank line; an empty warning adds nothing.
                    var warning = dataManager.Warning != string.Empty ? "\n\n" + dataManager.Warning : string.Empty;

                    // The format arguments choose singular or plural wording. A count of 1 gets an
                    // empty suffix and ProcessedHas, while any other count gets ProcessS and
                    // ProcessedHave.
                    if (dataManager.ChangedCellsCount > 0)
                        Messages.ShowInformation(AddinImages.convert_text_all_16_64,
                                string.Format(Localization.messages.CellsWereProcessedFormat,
                                    dataManager.ChangedCellsCount,
                                    dataManager.ChangedCellsCount == 1 ? "" : Localization.messages.ProcessS,
                                    dataManager.ChangedCellsCount == 1 ? Localization.messages.ProcessedHas : Localization.messages.ProcessedHave) + warning,
                                Localization.ui.ConvertTextTabName
                          );
                    else
                        Messages.ShowInformation(AddinImages.convert_text_all_16_64,
                            string.Format(Localization.messages.CellsWereProcessedFormat,
                                "No",
                                Localization.messages.ProcessS,
                                Localization.messages.ProcessedHave)
                                + warning,
                            Localization.ui.ConvertTextTabName
                      );
                    // Runs the thread-info check after every completed run, in long dialogue mode.
                    new AdxThreadInfoCheck(true).Execute(Consts.GetThreadInfoProperties(), AdxThreadInfoCheck.DialogueMode.Long,
                        DisplayModeParameters.Instance, true);
                }
            } finally {
                // The manager is released and the backup sheet name is cleared even when the run
                // threw or returned early.
                dataManager.Release();
                dataManager.BackupSheetName = String.Empty;
                owner.selectRangeController.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the operation list on the progress thread and hands it to DoRun. The
        /// radio buttons make only one branch apply at a time.
        /// </summary>
        private void processDataThread(Templates.ProgressValueArgs e) {
            // Each operation receives the shared dataManager, and DoRun applies the list with the
            // progress arguments.
            List<DataManagerOperation> convertList = new List<DataManagerOperation>();
            // The decimal and group separators come from Excel's culture rather than the system's,
            // so "1.234,5" parses under a comma-decimal setting.
            if (radioTextToNumber.Checked) {
                convertList.Add(new TextToNumber(dataManager,
                                             XL.adxExcelUtils.Application.excelCulture.NumberFormat.NumberDecimalSeparator,
                                             XL.adxExcelUtils.Application.excelCulture.NumberFormat.NumberGroupSeparator));
            }

            // Both texts are checked again here, since an empty source or target would give
            // CharSetToSymbol nothing to work with.
            if (radioCharSetToSymbol.Checked && comboBoxCharSet.Text.Length > 0 && comboBoxToCharSet.Text.Length > 0) {
                convertList.Add(new CharSetToSymbol(dataManager, comboBoxCharSet.Symbols, this.comboBoxToCharSet.Text));
            }

            if (radioCarriageReturnToSymbol.Checked) {
                convertList.Add(new CarriageReturnToSymbol(dataManager,
                    Common.GetLineBreakReplacement(this.comboBoxChar2.Text).ToString()));
            }
            if (radioDiactricts.Checked) {
                convertList.Add(new RemoveDiacritics(dataManager));
            }
            dataManager.DoRun(convertList, e);
        }

        /// <summary>
        /// Writes the current text and full item history of each combo, the selected mode and the
        /// backup choice. Nothing is written while isLoadSettings is set.
        /// </summary>
        internal override void SaveSettings(adxRegistry regOptions) {
            if (isLoadSettings)
                return;

            regOptions.cbCharSetText = comboBoxCharSet.Text;
            regOptions.cbToCharSetText = comboBoxToCharSet.Text;
            regOptions.cbCharSet = Common.ComboboxItemsToArray(comboBoxCharSet);
            // cbChar1 holds the target combo's history; LoadSettings reads it back into
            // comboBoxToCharSet.
            regOptions.cbChar1 = Common.ComboboxItemsToArray(comboBoxToCharSet);
            regOptions.cbChar2 = Common.ComboboxItemsToArray(comboBoxChar2);
            regOptions.cbChar2Text = comboBoxChar2.Text;
            regOptions.chTextToNumber = radioTextToNumber.Checked;
            regOptions.chCharSetToSymbol = radioCharSetToSymbol.Checked;
            regOptions.chCarriageReturnToSymbol = radioCarriageReturnToSymbol.Checked;
            regOptions.chDiactrics = radioDiactricts.Checked;

            regOptions.ConvertTextBackupChecked = checkBoxBackup.Checked;
            regOptions.ConvertTextBackupAction = checkBoxBackup.Action;
        }

        /// <summary>
        /// Each combo's text is set before its items. Items are replaced only when a stored array
        /// exists, so a null array keeps the designer list.
        /// </summary>
        internal override void LoadSettings(adxRegistry regOptions) {
            isLoadSettings = true;
            radioTextToNumber.Checked = regOptions.chTextToNumber;
            radioCharSetToSymbol.Checked = regOptions.chCharSetToSymbol;
            comboBoxCharSet.Text = regOptions.cbCharSetText;
            if (regOptions.cbCharSet != null) {
                comboBoxCharSet.Items.Clear();
                comboBoxCharSet.Items.AddRange(regOptions.cbCharSet);
            }
            comboBoxToCharSet.Text = regOptions.cbToCharSetText;
            if (regOptions.cbChar1 != null) {
                comboBoxToCharSet.Items.Clear();
                comboBoxToCharSet.Items.AddRange(regOptions.cbChar1);
            }
            // comboBoxChar2 takes back only its text; its item list stays as applyLanguage built
            // it.
            comboBoxChar2.Value = regOptions.cbChar2Text;
            radioCarriageReturnToSymbol.Checked = regOptions.chCarriageReturnToSymbol;
            radioDiactricts.Checked = regOptions.chDiactrics;
            checkBoxBackup.Checked = regOptions.ConvertTextBackupChecked;
            checkBoxBackup.Action = regOptions.ConvertTextBackupAction;
            // Runs while the guard is still set, so enabling controls here triggers no save.
            UpdateControls(0);
            isLoadSettings = false;
        }

        /// <summary>
        /// Each mode switch saves at once and then refreshes which inputs and the run button are
        /// enabled.
        /// </summary>
        private void onRadioTextToNumber_CheckedChanged(object sender, EventArgs e) {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onRadioCharSetToSymbol_CheckedChanged(object sender, EventArgs e) {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onRadioCarriageReturnToSymbol_CheckedChanged(object sender, EventArgs e) {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onRadioDiactricts_CheckedChanged(object sender, EventArgs e) {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        /// <summary>
        /// Saves the source characters and rechecks the run button on each committed change.
        /// </summary>
        private void onComboBoxCharSet_TextChanged(object sender, EventArgs e) {
            // The text joins the dropdown when a run uses it, not at each typed character.
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onComboBoxToCharSet_TextChanged(object sender, EventArgs e) {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onComboBoxChar2_TextChanged(object sender, EventArgs e) {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        /// <summary>
        /// Clicking a description selects the radio it describes, which then raises that radio's
        /// save-and-refresh handler.
        /// </summary>
        private void onLabelDescription_Click(object sender, EventArgs e) {
            if (sender == this.labelNumersDescription) {
                radioTextToNumber.Checked = true;
            } else if (sender == this.labelCharDescription) {
                radioCharSetToSymbol.Checked = true;
            } else if (sender == this.labelLineDescription) {
                radioCarriageReturnToSymbol.Checked = true;
            }
        }

        /// <summary>
        /// Shared by both character-set combos; it rechecks the run button while text is being
        /// typed, before TextChanged.
        /// </summary>
        private void comboBoxCharSet_TextChanging(object sender, TextChangingEventArgs e) {
            UpdateControls(0);
        }

        /// <summary>
        /// Any change to the backup check or action is saved straight away.
        /// </summary>
        private void onCheckBoxBackup_SettingsChanged(object sender, EventArgs e) {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        /// <summary>
        /// Delegate.Remove matches a new delegate instance because delegates compare equal by
        /// target and method. This releases the static reference that the constructor added.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            AutoBackup.OnAutoBackupSettingsChanged = Delegate.Remove(AutoBackup.OnAutoBackupSettingsChanged,
                new AutoBackupSettingsChanged(OnAutoBackupSettingsChanged)) as AutoBackupSettingsChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the base control positions at design scale; ChangeSizes later recomputes widths and
        /// vertical positions for the real DPI and width.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(ConvertTextPanel));
            this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
            this.labelTo = new AddinExpress.AddIns.AdxControls.Label();
            this.comboBoxCharSet = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.comboBoxToCharSet = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.comboBoxChar2 = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.buttonRun = new AddinExpress.AddIns.AdxControls.Button();
            this.labelLineDescription = new AddinExpress.AddIns.AdxControls.Label();
            this.radioCarriageReturnToSymbol = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.labelCharDescription = new AddinExpress.AddIns.AdxControls.Label();
            this.radioCharSetToSymbol = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.labelNumersDescription = new AddinExpress.AddIns.AdxControls.Label();
            this.radioTextToNumber = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.labelDiactrictsDescription = new AddinExpress.AddIns.AdxControls.Label();
            this.radioDiactricts = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.SuspendLayout();
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.User;
            this.checkBoxBackup.Checked = false;
            this.checkBoxBackup.EnableWorkbookAutoBackup = true;
            this.checkBoxBackup.Location = new System.Drawing.Point(10, 291);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new System.Drawing.Size(164, 19);
            this.checkBoxBackup.TabIndex = 6;
            this.checkBoxBackup.Text = "Back up worksheet";
            this.checkBoxBackup.SettingsChanged += new System.EventHandler(this.onCheckBoxBackup_SettingsChanged);
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelTo.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Label;
            this.labelTo.Location = new System.Drawing.Point(229, 86);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(11, 15);
            this.labelTo.TabIndex = 132;
            this.labelTo.Text = "to";
            // 
            // comboBoxCharSet
            // 
            this.comboBoxCharSet.AllowOnlyNumbers = false;
            this.comboBoxCharSet.AllowPopupWhenTextChanged = true;
            this.comboBoxCharSet.AutoResetErrorMode = true;
            this.comboBoxCharSet.DescriptionWidthPercent = 65;
            this.comboBoxCharSet.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.comboBoxCharSet.IsDropDown = false;
            this.comboBoxCharSet.IsSymbolsTyping = true;
            this.comboBoxCharSet.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxCharSet.Items")));
            this.comboBoxCharSet.Location = new System.Drawing.Point(141, 83);
            this.comboBoxCharSet.MaxLength = 32767;
            this.comboBoxCharSet.MaxPopupItemsCount = 10;
            this.comboBoxCharSet.Name = "comboBoxCharSet";
            this.comboBoxCharSet.PasswordChar = '\0';
            this.comboBoxCharSet.Placeholder = null;
            this.comboBoxCharSet.SelectedIndex = -1;
            this.comboBoxCharSet.ShowDescription = false;
            this.comboBoxCharSet.ShowDropButton = true;
            this.comboBoxCharSet.Size = new System.Drawing.Size(80, 24);
            this.comboBoxCharSet.TabIndex = 3;
            this.comboBoxCharSet.UseDefaultStyle = true;
            this.comboBoxCharSet.Value = "";
            this.comboBoxCharSet.TextChanging += new AddinExpress.AddIns.AdxControls.TextChangingEventHandler(this.comboBoxCharSet_TextChanging);
            this.comboBoxCharSet.TextChanged += new System.EventHandler(this.onComboBoxCharSet_TextChanged);
            // 
            // comboBoxToCharSet
            // 
            this.comboBoxToCharSet.AllowOnlyNumbers = false;
            this.comboBoxToCharSet.AllowPopupWhenTextChanged = true;
            this.comboBoxToCharSet.AutoResetErrorMode = true;
            this.comboBoxToCharSet.DescriptionWidthPercent = 65;
            this.comboBoxToCharSet.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.comboBoxToCharSet.IsDropDown = false;
            this.comboBoxToCharSet.IsSymbolsTyping = false;
            this.comboBoxToCharSet.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxToCharSet.Items")));
            this.comboBoxToCharSet.Location = new System.Drawing.Point(247, 83);
            this.comboBoxToCharSet.MaxLength = 32767;
            this.comboBoxToCharSet.MaxPopupItemsCount = 10;
            this.comboBoxToCharSet.Name = "comboBoxToCharSet";
            this.comboBoxToCharSet.PasswordChar = '\0';
            this.comboBoxToCharSet.Placeholder = null;
            this.comboBoxToCharSet.SelectedIndex = -1;
            this.comboBoxToCharSet.ShowDescription = false;
            this.comboBoxToCharSet.ShowDropButton = true;
            this.comboBoxToCharSet.Size = new System.Drawing.Size(80, 24);
            this.comboBoxToCharSet.TabIndex = 4;
            this.comboBoxToCharSet.UseDefaultStyle = true;
            this.comboBoxToCharSet.Value = "";
            this.comboBoxToCharSet.TextChanging += new AddinExpress.AddIns.AdxControls.TextChangingEventHandler(this.comboBoxCharSet_TextChanging);
            this.comboBoxToCharSet.TextChanged += new System.EventHandler(this.onComboBoxToCharSet_TextChanged);
            // 
            // comboBoxChar2
            // 
            this.comboBoxChar2.AllowOnlyNumbers = false;
            this.comboBoxChar2.AllowPopupWhenTextChanged = true;
            this.comboBoxChar2.AutoResetErrorMode = true;
            this.comboBoxChar2.DescriptionWidthPercent = 65;
            this.comboBoxChar2.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.comboBoxChar2.IsDropDown = false;
            this.comboBoxChar2.IsSymbolsTyping = false;
            this.comboBoxChar2.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxChar2.Items")));
            this.comboBoxChar2.Location = new System.Drawing.Point(248, 159);
            this.comboBoxChar2.MaxLength = 1;
            this.comboBoxChar2.MaxPopupItemsCount = 10;
            this.comboBoxChar2.Name = "comboBoxChar2";
            this.comboBoxChar2.PasswordChar = '\0';
            this.comboBoxChar2.Placeholder = null;
            this.comboBoxChar2.SelectedIndex = -1;
            this.comboBoxChar2.ShowDescription = false;
            this.comboBoxChar2.ShowDropButton = true;
            this.comboBoxChar2.Size = new System.Drawing.Size(80, 24);
            this.comboBoxChar2.TabIndex = 5;
            this.comboBoxChar2.Text = ";";
            this.comboBoxChar2.UseDefaultStyle = true;
            this.comboBoxChar2.Value = ";";
            this.comboBoxChar2.TextChanged += new System.EventHandler(this.onComboBoxChar2_TextChanged);
            // 
            // buttonRun
            // 
            this.buttonRun.Badge = ((int)(-1));
            this.buttonRun.BadgeImage = null;
            this.buttonRun.BadgePaddings = new System.Windows.Forms.Padding(0);
            this.buttonRun.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.Command;
            this.buttonRun.DisabledBadgeImage = null;
            this.buttonRun.DisabledImage = null;
            this.buttonRun.DisabledImageSprite = null;
            this.buttonRun.DisableTableStyle = false;
            this.buttonRun.Image = null;
            this.buttonRun.ImageSprite = null;
            this.buttonRun.Location = new System.Drawing.Point(250, 289);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(78, 24);
            this.buttonRun.TabIndex = 7;
            this.buttonRun.Tag = "4";
            this.buttonRun.Text = "Convert";
            this.buttonRun.WithArrow = false;
            this.buttonRun.Click += new System.EventHandler(this.onButtonRun_Click);
            // 
            // labelLineDescription
            // 
            this.labelLineDescription.AutoSize = true;
            this.labelLineDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.labelLineDescription.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            this.labelLineDescription.Location = new System.Drawing.Point(30, 187);
            this.labelLineDescription.Name = "labelLineDescription";
            this.labelLineDescription.Size = new System.Drawing.Size(289, 15);
            this.labelLineDescription.TabIndex = 140;
            this.labelLineDescription.Text = "Replace carriage returns with a different character.";
            this.labelLineDescription.Click += new System.EventHandler(this.onLabelDescription_Click);
            // 
            // radioCarriageReturnToSymbol
            // 
            this.radioCarriageReturnToSymbol.AutoSize = true;
            this.radioCarriageReturnToSymbol.Location = new System.Drawing.Point(12, 161);
            this.radioCarriageReturnToSymbol.Name = "radioCarriageReturnToSymbol";
            this.radioCarriageReturnToSymbol.Size = new System.Drawing.Size(134, 19);
            this.radioCarriageReturnToSymbol.TabIndex = 2;
            this.radioCarriageReturnToSymbol.Text = "Convert line break to:";
            this.radioCarriageReturnToSymbol.UseDefaultStyle = true;
            this.radioCarriageReturnToSymbol.CheckedChanged += new System.EventHandler(this.onRadioCarriageReturnToSymbol_CheckedChanged);
            // 
            // labelCharDescription
            // 
            this.labelCharDescription.AutoSize = true;
            this.labelCharDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.labelCharDescription.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            this.labelCharDescription.Location = new System.Drawing.Point(31, 111);
            this.labelCharDescription.Name = "labelCharDescription";
            this.labelCharDescription.Size = new System.Drawing.Size(289, 30);
            this.labelCharDescription.TabIndex = 139;
            this.labelCharDescription.Text = "Enter all characters you want to replace individually with a new one.";
            this.labelCharDescription.Click += new System.EventHandler(this.onLabelDescription_Click);
            // 
            // radioCharSetToSymbol
            // 
            this.radioCharSetToSymbol.AutoSize = true;
            this.radioCharSetToSymbol.Location = new System.Drawing.Point(12, 85);
            this.radioCharSetToSymbol.Name = "radioCharSetToSymbol";
            this.radioCharSetToSymbol.Size = new System.Drawing.Size(120, 19);
            this.radioCharSetToSymbol.TabIndex = 1;
            this.radioCharSetToSymbol.Text = "Convert characters";
            this.radioCharSetToSymbol.UseDefaultStyle = true;
            this.radioCharSetToSymbol.CheckedChanged += new System.EventHandler(this.onRadioCharSetToSymbol_CheckedChanged);
            // 
            // labelNumersDescription
            // 
            this.labelNumersDescription.AutoSize = true;
            this.labelNumersDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.labelNumersDescription.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            this.labelNumersDescription.Location = new System.Drawing.Point(30, 32);
            this.labelNumersDescription.Name = "labelNumersDescription";
            this.labelNumersDescription.Size = new System.Drawing.Size(289, 30);
            this.labelNumersDescription.TabIndex = 138;
            this.labelNumersDescription.Text = "Change digits formatted as text to number format and remove spaces or apostrophes.";
            this.labelNumersDescription.Click += new System.EventHandler(this.onLabelDescription_Click);
            // 
            // radioTextToNumber
            // 
            this.radioTextToNumber.AutoSize = true;
            this.radioTextToNumber.Checked = true;
            this.radioTextToNumber.Location = new System.Drawing.Point(12, 3);
            this.radioTextToNumber.Name = "radioTextToNumber";
            this.radioTextToNumber.Size = new System.Drawing.Size(249, 19);
            this.radioTextToNumber.TabIndex = 0;
            this.radioTextToNumber.TabStop = true;
            this.radioTextToNumber.Text = "Convert numbers stored as text to numbers";
            this.radioTextToNumber.UseDefaultStyle = true;
            this.radioTextToNumber.CheckedChanged += new System.EventHandler(this.onRadioTextToNumber_CheckedChanged);
            // 
            // labelDiactrictsDescription
            // 
            this.labelDiactrictsDescription.AutoSize = true;
            this.labelDiactrictsDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.labelDiactrictsDescription.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            this.labelDiactrictsDescription.Location = new System.Drawing.Point(30, 243);
            this.labelDiactrictsDescription.Name = "labelDiactrictsDescription";
            this.labelDiactrictsDescription.Size = new System.Drawing.Size(289, 30);
            this.labelDiactrictsDescription.TabIndex = 149;
            this.labelDiactrictsDescription.Text = "Replace all accented characters with the non-accented version.";
            // 
            // radioDiactricts
            // 
            this.radioDiactricts.AutoSize = true;
            this.radioDiactricts.Checked = true;
            this.radioDiactricts.Location = new System.Drawing.Point(12, 219);
            this.radioDiactricts.Name = "radioDiactricts";
            this.radioDiactricts.Size = new System.Drawing.Size(171, 19);
            this.radioDiactricts.TabIndex = 3;
            this.radioDiactricts.TabStop = true;
            this.radioDiactricts.Text = "Convert accented characters";
            this.radioDiactricts.UseDefaultStyle = true;
            this.radioDiactricts.CheckedChanged += new System.EventHandler(this.onRadioDiactricts_CheckedChanged);

            // 
            // ConvertTextPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelDiactrictsDescription);
            this.Controls.Add(this.radioDiactricts);
            this.Controls.Add(this.checkBoxBackup);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.comboBoxCharSet);
            this.Controls.Add(this.comboBoxToCharSet);
            this.Controls.Add(this.comboBoxChar2);
            this.Controls.Add(this.buttonRun);
            this.Controls.Add(this.labelLineDescription);
            this.Controls.Add(this.radioCarriageReturnToSymbol);
            this.Controls.Add(this.labelCharDescription);
            this.Controls.Add(this.radioCharSetToSymbol);
            this.Controls.Add(this.labelNumersDescription);
            this.Controls.Add(this.radioTextToNumber);
            this.Name = "ConvertTextPanel";
            this.Size = new System.Drawing.Size(338, 327);
            this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
