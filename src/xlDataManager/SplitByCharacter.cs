/*
 * Implements the split-by-character tab: checkboxes, a custom delimiter box and a row/column
 * choice drive both a persisted settings object and a split operation. Every option change goes
 * through onCheckBox_CheckedChanged, which writes all options to owner.RegOptions and then re-runs
 * UpdateControls, which decides whether Split is enabled. LoadSettings pushes stored values back
 * into the controls and raises a flag so the change events it triggers do not save half-loaded
 * state. Clicking Split builds a SplitTextOperation from the current controls and hands it to
 * SplitTextOperation.processData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.xlDataManager.Localization;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class SplitByCharacter : TabPanel
    {
        /// <summary>
        /// Set only while LoadSettings runs; SaveSettings returns early while it is true, because
        /// each checkbox assignment there raises CheckedChanged.
        /// </summary>
        bool loadSettingsInProgress = false;
        bool forceChangeText;

        internal override string HelpTopic
        {
            get { return strings.SplitByCharactersHelpTopic; }
        }

        internal override Icon TabIcon
        {
            get
            {
                // Builds a new Icon on every read, with both sides scaled from 16 for the current
                // DPI.
                return new Icon(AddinImages.split_by_characters_all_16_112, DPIUtils.GetDPISize(16, DPI), DPIUtils.GetDPISize(16, DPI));
            }
        }

        public SplitByCharacter(DataManagerControl template)
            : base(template, ProcessAction.SplitByCharacters)
        {
            // Controls must exist before the lines below touch them.
            InitializeComponent();

            checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AutoBackup.Settings.Enabled;
            infoTip.SuperTipImageSprite = AddinDPISprites.Choose_how_to_split_cells;

            // Overwrites the designer's texts with localized strings.
            applyLanguage();

            DPIUtils.RelocateDPIManually(this, true);

            // Loading runs after DPI relocation and before the backup event is hooked; its change
            // events are suppressed by loadSettingsInProgress.
            LoadSettings(owner.RegOptions);

            // Dispose removes this handler.
            AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }

        void OnAutoBackupSettingsChanged()
        {
            // Resyncs the backup checkbox with global backup settings and restores this tab's
            // stored backup action.
            checkBoxBackup.EnableWorkbookAutoBackup = AutoBackup.Enabled;
            checkBoxBackup.Action = owner.RegOptions.SplitTextBackupAction;
        }

        internal override Size DpiDefaultSize
        {
            get
            {
                // Matches the designer size of 338 by 349, scaled for DPI.
                return new Size(DPIUtils.GetDPISize(this.DPI, 338), DPIUtils.GetDPISize(this.DPI, 349));
            }
        }

        void applyLanguage()
        {
            checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;

            buttonSplit.Text = ui.bSplitText;
            labelHowToSplit.Text = ui.lHowToSplit;
            radioColumns.Text = ui.rColumns;
            radioRows.Text = ui.rRows;
            checkBoxTreat.Text = ui.cbTreat;
            checkBoxCustom.Text = ui.cbCustom;
            checkBoxLineBreak.Text = ui.cbLineBreak;
            checkBoxSemicolon.Text = ui.cbSemicolon;
            checkBoxSpace.Text = ui.cbSpace;
            checkBoxComma.Text = ui.cbComma;
        }

        internal override void ChangeSizes()
        {           
            try
            {
                SuspendLayout();

                int rightIndent = DPIUtils.GetDefaultPanelRightIndent(this.DPI);

                // Stretches the combo box to the content's right edge: with ContentWidth 330, X
                // 176 and an indent of 12, the width becomes 142.
                comboBoxCustomText.Size = new Size(owner.ContentWidth - comboBoxCustomText.Location.X - rightIndent, comboBoxCustomText.Height);

                if (owner != null)
                {
                    owner.UpdateAutoScrollSize();
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        internal override void ShownFocus()
        {
            if (buttonSplit.Enabled)
            {
                buttonSplit.Focus();
            }
            else
            {
                checkBoxComma.Focus();
            }
        }

        internal override void ValidatePane(AdxThreadInfo thr)
        {
            // With neither activation nor trial days left, Split stays disabled whatever options
            // are set.
            if (thr.ActivatedVersion || thr.TrialDays > 0)
            {
                UpdateControls(1);
            }
            else
            {
                buttonSplit.Enabled = false;
            }
        }

        internal override void UpdateControls(int value)
        {
            comboBoxCustomText.Enabled = checkBoxCustom.Checked;

            bool valid = true;

            // At least one delimiter checkbox must be ticked.
            if (!checkBoxComma.Checked && !checkBoxSpace.Checked &&
                !checkBoxSemicolon.Checked && !checkBoxLineBreak.Checked && !checkBoxCustom.Checked)
            {
                valid = false;
            }

            // A ticked Custom box with empty text also blocks Split, and focus moves to the box
            // shown with a red frame.
            if (checkBoxCustom.Checked && string.IsNullOrEmpty(comboBoxCustomText.Text))
            {
                comboBoxCustomText.Focus();
                comboBoxCustomText.ErrorMode = AdxControls.TextBoxErrorMode.RedFrame;

                valid = false;
            }

            buttonSplit.Enabled = valid;
        }

        internal override void SetActionButton()
        {
            if (owner == null) return;

            on_SizeChanged(this, EventArgs.Empty);

            owner.ActionButton = buttonSplit;
            owner.ActionButtonParent = this;
            owner.ControlBeforeActionButtonOnLeft = true;
            owner.ControlBeforeActionButton = checkBoxBackup;

            buttonSplit.Focus();
        }

        private SplitTextOperation getOperation()
        {
            // Builds the operation from the controls' current state; settings are not read here.
            SplitTextOperation operation = new SplitTextOperation(owner.selectRangeControllerItem, this)
            {
                Method = SplitTextOperation.SplitMethod.ByCharacter
            };

            // Order of entries: comma, space pair, semicolon, line-break pair, then custom
            // symbols.
            var list = new List<string>();

            if (checkBoxComma.Checked)
            {
                list.Add(",");
            }

            if (checkBoxSpace.Checked)
            {
                list.Add(" ");
            }

            // Space adds a second entry, the character with code 160, next to the plain space.
            if (checkBoxSpace.Checked)
            {
                list.Add(Convert.ToChar(160).ToString());
            }

            if (checkBoxSemicolon.Checked)
            {
                list.Add(";");
            }

            if (checkBoxLineBreak.Checked)
            {
                // Line break adds both Environment.NewLine and the single character with code 10.
                list.Add(Environment.NewLine);
                list.Add(Convert.ToChar(10).ToString());
            }

            if (checkBoxCustom.Checked)
            {
                // Uses the combo box's Symbols rather than its raw Text; empty text adds nothing.
                var customDelimiters = string.IsNullOrEmpty(comboBoxCustomText.Text) ? null : comboBoxCustomText.Symbols;
                if (customDelimiters != null)
                {
                    list.AddRange(customDelimiters);
                }
            }

            operation.Delimiters = list.ToArray();
            operation.TreatDelimiters = checkBoxTreat.Checked;
            operation.Direction = radioColumns.Checked
                ? SplitTextOperation.SplitDirection.Columns
                : SplitTextOperation.SplitDirection.Rows;

            return operation;
        }

        internal override void SaveSettings(adxRegistry regOptions)
        {
            if (loadSettingsInProgress)
            {
                return;
            }

            // Direction is stored as the enum's integer value.
            regOptions.splitDirectionMethodByCharacters = radioColumns.Checked
                ? (int) SplitTextOperation.SplitDirection.Columns
                : (int) SplitTextOperation.SplitDirection.Rows;

            regOptions.cbComma = checkBoxComma.Checked;
            regOptions.cbSpace = checkBoxSpace.Checked;
            regOptions.cbSemicolon = checkBoxSemicolon.Checked;
            regOptions.cbLineBreak = checkBoxLineBreak.Checked;
            regOptions.cbCustom = checkBoxCustom.Checked;
            regOptions.cbTreat = checkBoxTreat.Checked;
            regOptions.cbCustomText = comboBoxCustomText.Text;
            regOptions.cbCustomTextItems = Common.ComboboxItemsToArray(comboBoxCustomText);
            regOptions.SplitTextBackupChecked = checkBoxBackup.Checked;
            regOptions.SplitTextBackupAction = checkBoxBackup.Action;
        }

        internal override void LoadSettings(adxRegistry regOptions)
        {
            this.loadSettingsInProgress = true;

            // Both radios are set from the one stored value, so a value matching neither leaves
            // both unchecked.
            radioColumns.Checked = regOptions.splitDirectionMethodByCharacters == (int) SplitTextOperation.SplitDirection.Columns;
            radioRows.Checked = regOptions.splitDirectionMethodByCharacters == (int) SplitTextOperation.SplitDirection.Rows;
         
            checkBoxComma.Checked = regOptions.cbComma;
            checkBoxSpace.Checked = regOptions.cbSpace;
            checkBoxSemicolon.Checked = regOptions.cbSemicolon;
            checkBoxLineBreak.Checked = regOptions.cbLineBreak;
            checkBoxCustom.Checked = regOptions.cbCustom;
            checkBoxTreat.Checked = regOptions.cbTreat;
            comboBoxCustomText.Text = regOptions.cbCustomText;
            
            // A null stored list keeps the items loaded from the designer resources.
            if (regOptions.cbCustomTextItems != null)
            {
                comboBoxCustomText.Items.Clear();
                comboBoxCustomText.Items.AddRange(regOptions.cbCustomTextItems);
            }

            checkBoxBackup.Checked = regOptions.SplitTextBackupChecked;
            checkBoxBackup.Action = regOptions.SplitTextBackupAction;

            // Recomputes Split's enabled state once all controls hold their loaded values.
            UpdateControls(0);

            // Cleared last so later user changes are saved again.
            this.loadSettingsInProgress = false;
        }

        private void on_SizeChanged(object sender, System.EventArgs e)
        {
            ChangeSizes();
        }

        private void onCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Handles every checkbox, both radios and the backup control's SettingsChanged:
            // persist first, then revalidate.
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        private void onComboBox_TextChanged(object sender, EventArgs e)
        {
            if (forceChangeText) return;

            // Text edits re-run validation so Split tracks whether the custom box is empty.
            UpdateControls(0);
        }

        private void onButtonSplit_Click(object sender, EventArgs e)
        {
            if (checkBoxCustom.Checked && !string.IsNullOrEmpty(comboBoxCustomText.Text))
            {
                // Adds the typed custom delimiter to the combo box's items before the split runs.
                Common.AddValueToComboboxItems(comboBoxCustomText, comboBoxCustomText.Text);
            }

            SplitTextOperation.processData(getOperation(), this, owner, dataManager, checkBoxBackup);
        }

        private void onComboBox_TextChanging(object sender, AdxControls.TextChangingEventArgs e)
        {
            // Runs before the text changes, flagging an empty value with a red frame and clearing
            // it otherwise.
            if (string.IsNullOrEmpty(e.NewText))
            {
               comboBoxCustomText.ErrorMode = AdxControls.TextBoxErrorMode.RedFrame;
            }
            else
            {
               comboBoxCustomText.ErrorMode = AdxControls.TextBoxErrorMode.Default;
            }
        }
    }
}
