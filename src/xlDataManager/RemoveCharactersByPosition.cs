/*
 * Shows a panel where the user picks one way to strip characters from the selected cells and then
 * runs it: the first N, the last N, all before or after a given text, or N characters starting at
 * a position. The constructor builds the controls and loads the saved choices while a guard flag
 * stops the load from writing them straight back. After that, each radio, spinner, combo text or
 * backup setting change saves the choices and refreshes which inputs are enabled. Remove calls
 * processData. It checks that the run can start, backs up the sheet, builds an operation from the
 * checked radio, runs it on a progress thread, reports how many cells changed and then releases
 * the shared state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.Styles;
using AddinExpress.AddIns.Templates;
using AddIns.Templates.Statistic;
using AddinExpress.AddIns.xlDataManager.Localization;
using Button = AddinExpress.AddIns.AdxControls.Button;
using CheckBox = AddinExpress.AddIns.AdxControls.CheckBox;
using ComboBox = AddinExpress.AddIns.AdxControls.ComboBox;
using Label = AddinExpress.AddIns.AdxControls.Label;
using ListBox = AddinExpress.AddIns.AdxControls.ListBox;
using RadioButton = AddinExpress.AddIns.AdxControls.RadioButton;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class RemoveCharactersByPosition : TabPanel
    {
        /// <summary>
        /// True only while the constructor loads settings. LoadSettings sets Checked, Value and
        /// Text, which raise handlers that call SaveSettings. Without this flag those calls would
        /// overwrite the stored options with a half-loaded state.
        /// </summary>
        private bool loadSettingsInProgress;
        /// <summary>
        /// Passed unchanged into each RemoveCharactersOperation built by getOperation.
        /// </summary>
        private static bool Is1904DateSystem;

        internal override string HelpTopic => strings.RemoveByPositionHelpTopic;

        internal override Icon TabIcon => new Icon(AddinImages.remove_characters_by_position_all_16_112, DPIUtils.GetDPISize(16, DPI), DPIUtils.GetDPISize(16, DPI));

        public RemoveCharactersByPosition(DataManagerControl template) : base(template, ProcessAction.RemoveCharactersByPositions)
        {
            // Set before InitializeComponent and LoadSettings, because both assign control values
            // that can fire the shared change handler.
            loadSettingsInProgress = true;
            try
            {
                InitializeComponent();

                // Workbook auto-backup is offered only when the add-in allows it and the
                // auto-backup settings enable it.
                checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AutoBackup.Settings.Enabled;

                applyLanguage();

                DPIUtils.RelocateDPIManually(this, true);
                LoadSettings(owner.RegOptions);
            }
            finally
            {
                // Cleared in finally, so later user changes are saved even if loading threw.
                loadSettingsInProgress = false;
            }

            // Subscribed after loading is done and removed again in Dispose.
            AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }

        private void OnAutoBackupSettingsChanged()
        {
            // Re-reads the stored backup action as well, because the checkbox may reset it when
            // auto-backup is switched on or off.
            checkBoxBackup.EnableWorkbookAutoBackup = AutoBackup.Enabled;
            checkBoxBackup.Action = owner.RegOptions.RemoveCharactersBackupAction;
        }

        internal override Size DpiDefaultSize => new Size(DPIUtils.GetDPISize(DPI, 338), DPIUtils.GetDPISize(DPI, 219));

        private void applyLanguage()
        {
            checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;

            buttonRemove.Text = Localization.ui.btnRunRemove;

            radioFirst.Text = Localization.ui.rFirst;
            labelCharactersFirst.Text = Localization.ui.lCharacters;
            labelCharactersLast.Text = Localization.ui.lCharacters;
            radioLast.Text = Localization.ui.rLast;
            radioBeforeText.Text = Localization.ui.rBeforeTextRemove;
            radioAfterText.Text = Localization.ui.rAfterTextRemove;
            labelCharactersDelete.Text = Localization.ui.lCharactersDelete;
            radioDelete.Text = Localization.ui.rDelete;
        }

        internal override void ChangeSizes()
        {
            try
            {
                SuspendLayout();
                var indent = DPIUtils.GetDefaultPanelRightIndent(DPI);

                // Each combo stretches to the owner's content width, minus its own left offset and
                // the right indent. For example, with ContentWidth 338, X 186 and indent 12, the
                // combo is 140 wide.
                comboBoxBeforeText.Size = new Size(owner.ContentWidth - comboBoxBeforeText.Location.X - indent, comboBoxBeforeText.Height);
                comboBoxAfterText.Size = new Size(owner.ContentWidth - comboBoxAfterText.Location.X - indent, comboBoxAfterText.Height);

                owner?.UpdateAutoScrollSize();
            }
            finally
            {
                ResumeLayout();
            }
        }

        internal override void ShownFocus()
        {
            if (buttonRemove.Enabled)
            {
                buttonRemove.Focus();
            }
            else
            {
                radioFirst.Focus();
            }
        }

        /// <summary>
        /// A pane that is not activated and has no trial days left keeps Remove disabled. Otherwise
        /// UpdateControls recomputes the enabled state.
        /// </summary>
        internal override void ValidatePane(AdxThreadInfo thr)
        {
            if (!thr.ActivatedVersion && thr.TrialDays <= 0)
            {
                buttonRemove.Enabled = false;
            }
            else
            {
                UpdateControls(1);
            }
        }

        /// <summary>
        /// Enables only the inputs of the checked radio. It switches the unit label to singular
        /// when a spinner shows 1, so 1 gives lCharacter and 2 gives lCharacters. Remove is enabled
        /// unless the before-text or after-text mode is checked with an empty text box.
        /// </summary>
        internal override void UpdateControls(int value)
        {
            spinnerFirst.Enabled = radioFirst.Checked;
            spinnerLast.Enabled = radioLast.Checked;
            labelCharactersFirst.Text = spinnerFirst.Value == 1 ? Localization.ui.lCharacter : Localization.ui.lCharacters;
            labelCharactersLast.Text = spinnerLast.Value == 1 ? Localization.ui.lCharacter : Localization.ui.lCharacters;
            comboBoxBeforeText.Enabled = radioBeforeText.Checked;
            comboBoxAfterText.Enabled = radioAfterText.Checked;
            spinnerDelete.Enabled = radioDelete.Checked;
            spinnerDeletePosition.Enabled = radioDelete.Checked;
            buttonRemove.Enabled = true;

            // The radios are exclusive, so the early return only skips an after-text check that
            // could not apply.
            if (radioBeforeText.Checked && string.IsNullOrEmpty(comboBoxBeforeText.Text))
            {
                buttonRemove.Enabled = false;
                return;
            }
            if (radioAfterText.Checked && string.IsNullOrEmpty(comboBoxAfterText.Text))
            {
                buttonRemove.Enabled = false;
            }
        }

        internal override void SetActionButton()
        {
            if (owner == null)
            {
                return;
            }

            // Sizes are recomputed before the owner places the action button next to the backup
            // checkbox.
            ChangeSizes();
            owner.ActionButton = buttonRemove;
            owner.ActionButtonParent = this;
            owner.ControlBeforeActionButtonOnLeft = true;
            owner.ControlBeforeActionButton = checkBoxBackup;
            buttonRemove.Focus();
        }

        private void processData()
        {
            RemoveCharactersOperation operation = null;
            // Without a data manager nothing is saved or run, and only a warning is shown.
            if (dataManager == null)
            {
                Messages.ShowWarning(TabIcon, Templates.Localization.messages.IsRunAutomation, Localization.ui.RemoveCharactersTabName);
                return;
            }

            // The typed text is added to the combo history before SaveSettings, so the history
            // stored with the settings includes it.
            if (radioBeforeText.Checked && !string.IsNullOrEmpty(comboBoxBeforeText.Text))
            {
                Common.AddValueToComboboxItems(comboBoxBeforeText, comboBoxBeforeText.Text);
            }
            if (radioAfterText.Checked && !string.IsNullOrEmpty(comboBoxAfterText.Text))
            {
                Common.AddValueToComboboxItems(comboBoxAfterText, comboBoxAfterText.Text);
            }
            SaveSettings(owner.RegOptions);
            try
            {
                // The range selector is locked during the run. The outer finally unlocks it on
                // every path, including a failed condition check or a failed backup.
                owner.selectRangeController.Enabled = false;
                if (dataManager.CheckConditionBeforeRun(owner.selectRangeControllerItem, Localization.ui.RemoveCharactersTabName, TabIcon, true, true, true))
                {
                    // Defaults to true, so the finally turns screen updating back on if reading
                    // the Excel property fails.
                    var screenUpdating = true;
                    try
                    {
                        screenUpdating = owner.ExcelApp.ScreenUpdating;
                        owner.ExcelApp.ScreenUpdating = false;

                        // If the backup step fails, the method returns at once. Both finally
                        // blocks still restore screen updating and release the data manager, and
                        // no result message is shown.
                        if (!owner.BackupWorksheetCall(ProcessAction.RemoveCharactersByPositions, checkBoxBackup))
                        {
                            return;
                        }

                        // Sets the current culture's decimal separator: Excel's own separator when
                        // Excel does not use the system separators, otherwise the separator of the
                        // culture captured at startup.
                        if (!XL.adxExcelUtils.Application.excelApp.UseSystemSeparators)
                        {
                            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = XL.adxExcelUtils.Application.excelApp.DecimalSeparator;
                        }
                        else
                        {
                            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = XL.adxExcelUtils.Application.SystemStartupCulture.NumberFormat.NumberDecimalSeparator;
                        }

                        operation = getOperation();
                        // The second argument is true only when more than 500 source cells are
                        // selected.
                        ProgressForm.DialogExecuteThread(operation.processDataThread, dataManager.SourceCellsCount > 500, operation, Localization.ui.RemoveCharactersTabName);

                        if (operation.ChangedCellsCount == 0)
                        {
                            // no changes. Delete a backup.
                            dataManager.TryDeleteBackup();
                        }

                        Statistic.Increase(Addin.RemoveCharacters, IncreaseType.RunsCount);
                    }
                    finally
                    {
                        owner.ExcelApp.ScreenUpdating = screenUpdating;
                    }

                    // A non-empty data-manager warning is appended after a blank line.
                    string warning = dataManager.Warning != string.Empty ? "\n\n" + dataManager.Warning : string.Empty;
                    // One changed cell uses no plural suffix and ProcessedHas. A count of 3 uses
                    // ProcessS and ProcessedHave.
                    if (operation.ChangedCellsCount > 0)
                    {
                        Messages.ShowInformation(TabIcon, string.Format(messages.CellsWereProcessedFormat, operation.ChangedCellsCount, operation.ChangedCellsCount == 1 ? "" : messages.ProcessS, operation.ChangedCellsCount == 1 ? messages.ProcessedHas : messages.ProcessedHave) + warning, Localization.ui.RemoveCharactersTabName);
                    }
                    else
                    {
                        // Zero changes are reported with the literal "No" in place of the count.
                        Messages.ShowInformation(TabIcon, string.Format(messages.CellsWereProcessedFormat, "No", messages.ProcessS, messages.ProcessedHave) + warning, Localization.ui.RemoveCharactersTabName);
                    }

                    new AdxThreadInfoCheck(true).Execute(Consts.GetThreadInfoProperties(), AdxThreadInfoCheck.DialogueMode.AfterAction, DisplayModeParameters.Instance, true);
                }
            }
            finally
            {
                // Runs on every path after the null check. It releases the data manager, clears
                // the backup sheet name and re-enables the range selector for the next run.
                dataManager.Release();
                dataManager.BackupSheetName = string.Empty;

                owner.selectRangeController.Enabled = true;
            }
        }

        /// <summary>
        /// Maps the checked radio to a RemoveMethod together with its inputs. If no radio is
        /// checked, the operation keeps its own defaults.
        /// </summary>
        private RemoveCharactersOperation getOperation()
        {
            var operation = new RemoveCharactersOperation(Is1904DateSystem, owner);
            if (radioFirst.Checked)
            {
                operation.Method = RemoveCharactersOperation.RemoveMethod.First;
                operation.Count = Convert.ToInt32(spinnerFirst.Value);
            }
            else if (radioLast.Checked)
            {
                operation.Method = RemoveCharactersOperation.RemoveMethod.Last;
                operation.Count = Convert.ToInt32(spinnerLast.Value);
            }
            else if (radioDelete.Checked)
            {
                operation.Method = RemoveCharactersOperation.RemoveMethod.Delete;
                operation.Count = Convert.ToInt32(spinnerDelete.Value);
                // Delete mode needs both values: the count (minimum 1) and the start position
                // (minimum 0).
                operation.Position = Convert.ToInt32(spinnerDeletePosition.Value);
            }
            else if (radioBeforeText.Checked)
            {
                operation.Method = RemoveCharactersOperation.RemoveMethod.BeforeText;
                operation.Text = comboBoxBeforeText.Text;
            }
            else if (radioAfterText.Checked)
            {
                operation.Method = RemoveCharactersOperation.RemoveMethod.AfterText;
                operation.Text = comboBoxAfterText.Text;
            }

            return operation;
        }

        /// <summary>
        /// Does nothing while loading. The radio is stored as a code from 3 to 7, and if no radio
        /// is checked the previous code is kept. The texts, histories, spinner values and backup
        /// choice are always written.
        /// </summary>
        internal override void SaveSettings(adxRegistry regOptions)
        {
            if (loadSettingsInProgress)
            {
                return;
            }
            if (radioFirst.Checked)
            {
                regOptions.removeCharactersByPositionMethod = 3;
            }
            else if (radioLast.Checked)
            {
                regOptions.removeCharactersByPositionMethod = 4;
            }
            else if (radioBeforeText.Checked)
            {
                regOptions.removeCharactersByPositionMethod = 5;
            }
            else if (radioAfterText.Checked)
            {
                regOptions.removeCharactersByPositionMethod = 6;
            }
            else if (radioDelete.Checked)
            {
                regOptions.removeCharactersByPositionMethod = 7;
            }
            regOptions.cbBeforeTextRemoveText = comboBoxBeforeText.Text;
            regOptions.cbBeforeTextRemoveItems = Common.ComboboxItemsToArray(comboBoxBeforeText);
            regOptions.cbAfterTextRemoveText = comboBoxAfterText.Text;
            regOptions.cbAfterTextRemoveItems = Common.ComboboxItemsToArray(comboBoxAfterText);
            regOptions.edFirst = Convert.ToInt32(spinnerFirst.Value);
            regOptions.edLast = Convert.ToInt32(spinnerLast.Value);
            regOptions.edDelete = Convert.ToInt32(spinnerDelete.Value);
            regOptions.edDeletePosition = Convert.ToInt32(spinnerDeletePosition.Value);
            regOptions.RemoveCharactersBackupChecked = checkBoxBackup.Checked;
            regOptions.RemoveCharactersBackupAction = checkBoxBackup.Action;
        }

        internal override void LoadSettings(adxRegistry regOptions)
        {
            int methodCode = regOptions.removeCharactersByPositionMethod;

            // Checking radioFirst first makes it the fallback for any stored code outside 3–7.
            radioFirst.Checked = true;
            if (methodCode == 3)
            {
                radioFirst.Checked = true;
            }
            else if (methodCode == 4)
            {
                radioLast.Checked = true;
            }
            else if (methodCode == 5)
            {
                radioBeforeText.Checked = true;
            }
            else if (methodCode == 6)
            {
                radioAfterText.Checked = true;
            }
            else if (methodCode == 7)
            {
                radioDelete.Checked = true;
            }

            comboBoxBeforeText.Text = regOptions.cbBeforeTextRemoveText;
            // The history is replaced only when an array was stored; a null keeps the items
            // created by InitializeComponent.
            if (regOptions.cbBeforeTextRemoveItems != null)
            {
                comboBoxBeforeText.Items.Clear();
                comboBoxBeforeText.Items.AddRange(regOptions.cbBeforeTextRemoveItems);
            }
            comboBoxAfterText.Text = regOptions.cbAfterTextRemoveText;
            if (regOptions.cbAfterTextRemoveItems != null)
            {
                comboBoxAfterText.Items.Clear();
                comboBoxAfterText.Items.AddRange(regOptions.cbAfterTextRemoveItems);
            }

            // An out-of-range stored value falls back to the spinner minimum. For example, a
            // stored edFirst of 0 becomes 1, while an edDeletePosition of 0 stays 0 because that
            // spinner's minimum is 0.
            if (regOptions.edFirst >= spinnerFirst.Minimum && regOptions.edFirst <= spinnerFirst.Maximum)
            {
                spinnerFirst.Value = regOptions.edFirst;
            }
            else
            {
                spinnerFirst.Value = spinnerFirst.Minimum;
            }
            if (regOptions.edLast >= spinnerLast.Minimum && regOptions.edLast <= spinnerLast.Maximum)
            {
                spinnerLast.Value = regOptions.edLast;
            }
            else
            {
                spinnerLast.Value = spinnerLast.Minimum;
            }
            if (regOptions.edDelete >= spinnerDelete.Minimum && regOptions.edDelete <= spinnerDelete.Maximum)
            {
                spinnerDelete.Value = regOptions.edDelete;
            }
            else
            {
                spinnerDelete.Value = spinnerDelete.Minimum;
            }
            if (regOptions.edDeletePosition >= spinnerDeletePosition.Minimum && regOptions.edDeletePosition <= spinnerDeletePosition.Maximum)
            {
                spinnerDeletePosition.Value = regOptions.edDeletePosition;
            }
            else
            {
                spinnerDeletePosition.Value = spinnerDeletePosition.Minimum;
            }
            checkBoxBackup.Checked = regOptions.RemoveCharactersBackupChecked;
            checkBoxBackup.Action = regOptions.RemoveCharactersBackupAction;

            // Runs last, so the enabled states and labels reflect the fully loaded values.
            UpdateControls(0);
        }

        private void on_SizeChanged(object sender, EventArgs e)
        {
            ChangeSizes();
        }

        /// <summary>
        /// Shared by every radio, spinner, combo text and backup setting. While loading, the save
        /// is a no-op but the control refresh still runs.
        /// </summary>
        private void onCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onButtonRemove_Click(object sender, EventArgs e)
        {
            processData();
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The AutoBackup handler is removed whatever the value of disposing, so AutoBackup stops
        /// calling into this panel once it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            AutoBackup.OnAutoBackupSettingsChanged -= OnAutoBackupSettingsChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Delete radio, its two spinners and its label are created hidden. The count spinners
        /// range from 1 to 32767 and the position spinner from 0 to 32767. Every input's change
        /// event is wired to onCheckBox_CheckedChanged, and the button's Click is wired to
        /// onButtonRemove_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveCharactersByPosition));
            this.labelCharactersDelete = new Label();
            this.labelCharactersLast = new Label();
            this.labelCharactersFirst = new Label();
            this.spinnerDeletePosition = new Spinner();
            this.spinnerDelete = new Spinner();
            this.radioDelete = new RadioButton();
            this.comboBoxAfterText = new ComboBox();
            this.radioAfterText = new RadioButton();
            this.comboBoxBeforeText = new ComboBox();
            this.radioBeforeText = new RadioButton();
            this.spinnerLast = new Spinner();
            this.radioLast = new RadioButton();
            this.spinnerFirst = new Spinner();
            this.radioFirst = new RadioButton();
            this.checkBoxBackup = new CheckBoxBackup();
            this.buttonRemove = new Button();
            this.SuspendLayout();
            // 
            // labelCharactersDelete
            // 
            this.labelCharactersDelete.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelCharactersDelete.LabelType = LabelType.Regular;
            this.labelCharactersDelete.Location = new Point(129, 165);
            this.labelCharactersDelete.Name = "labelCharactersDelete";
            this.labelCharactersDelete.Size = new Size(159, 15);
            this.labelCharactersDelete.TabIndex = 172;
            this.labelCharactersDelete.Text = "characters starting at position:";
            this.labelCharactersDelete.Visible = false;
            // 
            // labelCharactersLast
            // 
            this.labelCharactersLast.AutoSize = true;
            this.labelCharactersLast.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelCharactersLast.LabelType = LabelType.Regular;
            this.labelCharactersLast.Location = new Point(132, 34);
            this.labelCharactersLast.Name = "labelCharactersLast";
            this.labelCharactersLast.Size = new Size(54, 15);
            this.labelCharactersLast.TabIndex = 171;
            this.labelCharactersLast.Text = "characters";
            // 
            // labelCharactersFirst
            // 
            this.labelCharactersFirst.AutoSize = true;
            this.labelCharactersFirst.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelCharactersFirst.LabelType = LabelType.Regular;
            this.labelCharactersFirst.Location = new Point(132, 4);
            this.labelCharactersFirst.Name = "labelCharactersFirst";
            this.labelCharactersFirst.Size = new Size(54, 15);
            this.labelCharactersFirst.TabIndex = 170;
            this.labelCharactersFirst.Text = "characters";
            // 
            // spinnerDeletePosition
            // 
            this.spinnerDeletePosition.AllowDecimalValues = false;
            this.spinnerDeletePosition.DecimalPlaces = 0;
            this.spinnerDeletePosition.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerDeletePosition.Location = new Point(293, 161);
            this.spinnerDeletePosition.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.spinnerDeletePosition.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinnerDeletePosition.Name = "spinnerDeletePosition";
            this.spinnerDeletePosition.SelectAllOnFocus = false;
            this.spinnerDeletePosition.Size = new Size(42, 24);
            this.spinnerDeletePosition.TabIndex = 169;
            this.spinnerDeletePosition.Text = "1";
            this.spinnerDeletePosition.ThousandsSeparator = false;
            this.spinnerDeletePosition.UseDefaultStyle = true;
            this.spinnerDeletePosition.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerDeletePosition.Visible = false;
            this.spinnerDeletePosition.ValueChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // spinnerDelete
            // 
            this.spinnerDelete.AllowDecimalValues = false;
            this.spinnerDelete.DecimalPlaces = 0;
            this.spinnerDelete.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerDelete.Location = new Point(78, 161);
            this.spinnerDelete.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.spinnerDelete.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerDelete.Name = "spinnerDelete";
            this.spinnerDelete.SelectAllOnFocus = false;
            this.spinnerDelete.Size = new Size(45, 24);
            this.spinnerDelete.TabIndex = 168;
            this.spinnerDelete.Text = "1";
            this.spinnerDelete.ThousandsSeparator = false;
            this.spinnerDelete.UseDefaultStyle = true;
            this.spinnerDelete.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerDelete.Visible = false;
            this.spinnerDelete.ValueChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioDelete
            // 
            this.radioDelete.AutoSize = true;
            this.radioDelete.Location = new Point(12, 163);
            this.radioDelete.Name = "radioDelete";
            this.radioDelete.Size = new Size(54, 19);
            this.radioDelete.TabIndex = 163;
            this.radioDelete.Text = "Delete";
            this.radioDelete.UseDefaultStyle = true;
            this.radioDelete.Visible = false;
            this.radioDelete.CheckedChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // comboBoxAfterText
            // 
            this.comboBoxAfterText.AllowOnlyNumbers = false;
            this.comboBoxAfterText.AllowPopupWhenTextChanged = true;
            this.comboBoxAfterText.AutoResetErrorMode = true;
            this.comboBoxAfterText.DescriptionWidthPercent = 65;
            this.comboBoxAfterText.ErrorMode = TextBoxErrorMode.None;
            this.comboBoxAfterText.IsDropDown = false;
            this.comboBoxAfterText.IsSymbolsTyping = false;
            this.comboBoxAfterText.Items = (List<object>)resources.GetObject("comboBoxAfterText.Items");
            this.comboBoxAfterText.Location = new Point(186, 92);
            this.comboBoxAfterText.MaxLength = 32767;
            this.comboBoxAfterText.MaxPopupItemsCount = 10;
            this.comboBoxAfterText.Name = "comboBoxAfterText";
            this.comboBoxAfterText.PasswordChar = '\0';
            this.comboBoxAfterText.Placeholder = null;
            this.comboBoxAfterText.SelectedIndex = -1;
            this.comboBoxAfterText.ShowDescription = false;
            this.comboBoxAfterText.ShowDropButton = true;
            this.comboBoxAfterText.Size = new Size(149, 24);
            this.comboBoxAfterText.TabIndex = 167;
            this.comboBoxAfterText.UseDefaultStyle = true;
            this.comboBoxAfterText.Value = "";
            this.comboBoxAfterText.TextChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioAfterText
            // 
            this.radioAfterText.AutoSize = true;
            this.radioAfterText.Location = new Point(12, 94);
            this.radioAfterText.Name = "radioAfterText";
            this.radioAfterText.Size = new Size(144, 19);
            this.radioAfterText.TabIndex = 162;
            this.radioAfterText.Text = "All characters after text:";
            this.radioAfterText.UseDefaultStyle = true;
            this.radioAfterText.CheckedChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // comboBoxBeforeText
            // 
            this.comboBoxBeforeText.AllowOnlyNumbers = false;
            this.comboBoxBeforeText.AllowPopupWhenTextChanged = true;
            this.comboBoxBeforeText.AutoResetErrorMode = true;
            this.comboBoxBeforeText.DescriptionWidthPercent = 65;
            this.comboBoxBeforeText.ErrorMode = TextBoxErrorMode.None;
            this.comboBoxBeforeText.IsDropDown = false;
            this.comboBoxBeforeText.IsSymbolsTyping = false;
            this.comboBoxBeforeText.Items = (List<object>)resources.GetObject("comboBoxBeforeText.Items");
            this.comboBoxBeforeText.Location = new Point(186, 62);
            this.comboBoxBeforeText.MaxLength = 32767;
            this.comboBoxBeforeText.MaxPopupItemsCount = 10;
            this.comboBoxBeforeText.Name = "comboBoxBeforeText";
            this.comboBoxBeforeText.PasswordChar = '\0';
            this.comboBoxBeforeText.Placeholder = null;
            this.comboBoxBeforeText.SelectedIndex = -1;
            this.comboBoxBeforeText.ShowDescription = false;
            this.comboBoxBeforeText.ShowDropButton = true;
            this.comboBoxBeforeText.Size = new Size(149, 24);
            this.comboBoxBeforeText.TabIndex = 166;
            this.comboBoxBeforeText.UseDefaultStyle = true;
            this.comboBoxBeforeText.Value = "";
            this.comboBoxBeforeText.TextChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioBeforeText
            // 
            this.radioBeforeText.AutoSize = true;
            this.radioBeforeText.Location = new Point(12, 64);
            this.radioBeforeText.Name = "radioBeforeText";
            this.radioBeforeText.Size = new Size(154, 19);
            this.radioBeforeText.TabIndex = 161;
            this.radioBeforeText.Text = "All characters before text:";
            this.radioBeforeText.UseDefaultStyle = true;
            this.radioBeforeText.CheckedChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // spinnerLast
            // 
            this.spinnerLast.AllowDecimalValues = false;
            this.spinnerLast.DecimalPlaces = 0;
            this.spinnerLast.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerLast.Location = new Point(78, 31);
            this.spinnerLast.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.spinnerLast.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerLast.Name = "spinnerLast";
            this.spinnerLast.SelectAllOnFocus = false;
            this.spinnerLast.Size = new Size(51, 24);
            this.spinnerLast.TabIndex = 165;
            this.spinnerLast.Text = "1";
            this.spinnerLast.ThousandsSeparator = false;
            this.spinnerLast.UseDefaultStyle = true;
            this.spinnerLast.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerLast.ValueChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioLast
            // 
            this.radioLast.AutoSize = true;
            this.radioLast.Location = new Point(12, 33);
            this.radioLast.Name = "radioLast";
            this.radioLast.Size = new Size(62, 19);
            this.radioLast.TabIndex = 160;
            this.radioLast.Text = "The last";
            this.radioLast.UseDefaultStyle = true;
            this.radioLast.CheckedChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // spinnerFirst
            // 
            this.spinnerFirst.AllowDecimalValues = false;
            this.spinnerFirst.DecimalPlaces = 0;
            this.spinnerFirst.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerFirst.Location = new Point(78, 1);
            this.spinnerFirst.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.spinnerFirst.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerFirst.Name = "spinnerFirst";
            this.spinnerFirst.SelectAllOnFocus = false;
            this.spinnerFirst.Size = new Size(51, 24);
            this.spinnerFirst.TabIndex = 164;
            this.spinnerFirst.Text = "1";
            this.spinnerFirst.ThousandsSeparator = false;
            this.spinnerFirst.UseDefaultStyle = true;
            this.spinnerFirst.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinnerFirst.ValueChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioFirst
            // 
            this.radioFirst.AutoSize = true;
            this.radioFirst.Location = new Point(12, 3);
            this.radioFirst.Name = "radioFirst";
            this.radioFirst.Size = new Size(64, 19);
            this.radioFirst.TabIndex = 159;
            this.radioFirst.Text = "The first";
            this.radioFirst.UseDefaultStyle = true;
            this.radioFirst.CheckedChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Action = AutoBackupActions.BackupWorksheet;
            this.checkBoxBackup.Checked = false;
            this.checkBoxBackup.EnableWorkbookAutoBackup = true;
            this.checkBoxBackup.Location = new Point(12, 131);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new Size(81, 19);
            this.checkBoxBackup.TabIndex = 173;
            this.checkBoxBackup.Text = "Back up worksheet";
            this.checkBoxBackup.SettingsChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Badge = -1;
            this.buttonRemove.BadgeImage = null;
            this.buttonRemove.BadgePaddings = new Padding(0);
            this.buttonRemove.ButtonType = ButtonType.Action;
            this.buttonRemove.DisabledBadgeImage = null;
            this.buttonRemove.DisabledImage = null;
            this.buttonRemove.DisabledImageSprite = null;
            this.buttonRemove.DisableTableStyle = false;
            this.buttonRemove.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.buttonRemove.Image = null;
            this.buttonRemove.ImageSprite = null;
            this.buttonRemove.Location = new Point(257, 129);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new Size(78, 24);
            this.buttonRemove.TabIndex = 174;
            this.buttonRemove.Tag = "1";
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.WithArrow = false;
            this.buttonRemove.Click += new EventHandler(this.onButtonRemove_Click);
            // 
            // RemoveCharactersByPosition
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.checkBoxBackup);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.labelCharactersDelete);
            this.Controls.Add(this.labelCharactersLast);
            this.Controls.Add(this.labelCharactersFirst);
            this.Controls.Add(this.spinnerDeletePosition);
            this.Controls.Add(this.spinnerDelete);
            this.Controls.Add(this.radioDelete);
            this.Controls.Add(this.comboBoxAfterText);
            this.Controls.Add(this.radioAfterText);
            this.Controls.Add(this.comboBoxBeforeText);
            this.Controls.Add(this.radioBeforeText);
            this.Controls.Add(this.spinnerLast);
            this.Controls.Add(this.radioLast);
            this.Controls.Add(this.spinnerFirst);
            this.Controls.Add(this.radioFirst);
            this.Name = "RemoveCharactersByPosition";
            this.Size = new Size(369, 219);
            this.SizeChanged += new EventHandler(this.on_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label labelCharactersDelete;
        private Label labelCharactersLast;
        private Label labelCharactersFirst;
        /// <summary>
        /// The four spinners are public, while the other controls are private.
        /// </summary>
        public Spinner spinnerDeletePosition;
        public Spinner spinnerDelete;
        private RadioButton radioDelete;
        private ComboBox comboBoxAfterText;
        private RadioButton radioAfterText;
        private ComboBox comboBoxBeforeText;
        private RadioButton radioBeforeText;
        public Spinner spinnerLast;
        private RadioButton radioLast;
        public Spinner spinnerFirst;
        private RadioButton radioFirst;
        private CheckBoxBackup checkBoxBackup;
        private Button buttonRemove;
    }
}
