/*
 * A pane with a text box of strings, one per line, a choice of columns or rows, and a backup box,
 * which it passes to SplitTextOperation to split the selected range. Its settings round-trip
 * through the owner's adxRegistry: LoadSettings fills the controls at construction, and each radio
 * or backup change calls SaveSettings at once. The loadSettingsInProgress flag stops those saves
 * while LoadSettings is assigning values. UpdateControls enables Split whenever the text box is
 * non-empty, and ValidatePane disables it when the version is not activated and no trial days
 * remain. The pane subscribes to a static auto-backup event in its constructor and unsubscribes in
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using AddinExpress.XL;
using AddinExpress.AddIns;
using xlDataManager = AddinExpress.AddIns.xlDataManager;
using AddinExpress.AddIns.Common;
using System.Runtime.Versioning;

namespace AddinExpress.AddIns.xlDataManager {
    [ComVisible(false)]
    public class SplitByStrings : TabPanel {
        internal override string HelpTopic
        {
            get { return xlDataManager.Localization.strings.SplitByStringsHelpTopic; }
        }
        internal override System.Drawing.Icon TabIcon
        {
            get { return new System.Drawing.Icon(AddinImages.split_by_strings_all_16_112, DPIUtils.GetDPISize(16, DPI), DPIUtils.GetDPISize(16, DPI)); }
        }

        /// <summary>
        /// Assigning Checked in LoadSettings fires onCheckBox_CheckedChanged, which would call
        /// SaveSettings and write a half-loaded state back to the registry; this flag makes
        /// SaveSettings return early until loading ends.
        /// </summary>
        private bool loadSettingsInProgress = false;

        public SplitByStrings(DataManagerControl template) : base(template, ProcessAction.SplitByStrings) {
            this.InitializeComponent();
            // Workbook auto-backup is offered only when both the add-in manager and the shared
            // AutoBackup settings enable it.
            this.checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AddinExpress.AddIns.Common.AutoBackup.Settings.Enabled;
            this.infoTip.SuperTipImageSprite = AddinDPISprites.Choose_how_to_split_cells;
            this.infoTipEnterStrings.SuperTipImageSprite = AddinDPISprites.Split_by_strings;
            this.applyLanguage();
            DPIUtils.RelocateDPIManually(this, true);
            // Runs after InitializeComponent and applyLanguage because it assigns values to the
            // created controls.
            LoadSettings(this.owner.RegOptions);
            // Subscribes to a static event, which keeps a reference to this pane until Dispose.
            AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }

        private void OnAutoBackupSettingsChanged()
        {
            // When the global auto-backup setting changes, the backup box takes the new enabled
            // state and the stored split backup action.
            this.checkBoxBackup.EnableWorkbookAutoBackup = AddinExpress.AddIns.Common.AutoBackup.Enabled;
            this.checkBoxBackup.Action = owner.RegOptions.SplitTextBackupAction;
        }

        internal override System.Drawing.Size DpiDefaultSize
        {
            get { return new System.Drawing.Size(DPIUtils.GetDPISize(DPI, 338), DPIUtils.GetDPISize(DPI, 290)); }
        }

        private void applyLanguage() {
            this.checkBoxBackup.Text = AddinExpress.AddIns.Templates.Localization.ui.CheckBoxBackup;
            this.buttonSplit.Text = Localization.ui.bSplitText;
            this.labelHowToSplit.Text = Localization.ui.lHowToSplit;
            this.radioColumns.Text = Localization.ui.rColumns;
            this.radioRows.Text = Localization.ui.rRows;
            this.labelEnterStrings.Text = Localization.ui.lEnterStrings;
        }

        internal override void ChangeSizes()
        {
            try
            {
                this.SuspendLayout();
                var rightIndent = DPIUtils.GetDefaultPanelRightIndent(DPI);
                // The text box stretches to the right edge minus the indent; for example, with
                // ContentWidth 338, X 12 and an indent of 20, the width is 338 - 12 - 20 = 306.
                this.textBoxStrings.Size = new Size(this.owner.ContentWidth - this.textBoxStrings.Location.X - rightIndent, this.textBoxStrings.Height);
                if (this.owner != null) this.owner.UpdateAutoScrollSize();
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        internal override void ShownFocus() {
            if (this.buttonSplit.Enabled)
                this.buttonSplit.Focus();
            else
                this.textBoxStrings.Focus();
        }

        internal override void ValidatePane(AdxThreadInfo thr) {
            // With no activation and no trial days left, Split stays disabled and UpdateControls
            // is skipped, so the text content cannot re-enable it here.
            if (!thr.ActivatedVersion && thr.TrialDays <= 0) {
                this.buttonSplit.Enabled = false;
                return;
            }
            this.UpdateControls(1);
        }

        internal override void UpdateControls(int value) {
            bool enabled = true;
            // Only null or empty text disables the button; any other content, including spaces or
            // line breaks alone, enables it.
            if (string.IsNullOrEmpty(this.textBoxStrings.Text)) {
                enabled = false;
            }
            this.buttonSplit.Enabled = enabled;
        }

        /// <summary>
        /// Resizes first, then registers buttonSplit as the owner's action button, with the backup
        /// box placed to its left.
        /// </summary>
        internal override void SetActionButton() {
            if (this.owner == null)
                return;
            this.on_SizeChanged(this, EventArgs.Empty);
            this.owner.ActionButton = this.buttonSplit;
            this.owner.ActionButtonParent = this;
            this.owner.ControlBeforeActionButtonOnLeft = true;
            this.owner.ControlBeforeActionButton = this.checkBoxBackup;
            this.buttonSplit.Focus();
        }

        /// <summary>
        /// Builds a new operation from the current control values, so each click uses what is on
        /// screen.
        /// </summary>
        private SplitTextOperation getOperation() {
            SplitTextOperation splitOperation = new SplitTextOperation(this.owner.selectRangeControllerItem, this);
            splitOperation.Method = SplitTextOperation.SplitMethod.ByStrings;
            // Lines are split on Environment.NewLine and blank lines are dropped, so "a", "", "b"
            // on three lines gives ["a", "b"]. Spaces inside a line are kept.
            splitOperation.Strings = this.textBoxStrings.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            splitOperation.Direction = this.radioColumns.Checked ? SplitTextOperation.SplitDirection.Columns : SplitTextOperation.SplitDirection.Rows;
            return splitOperation;
        }

        internal override void SaveSettings(adxRegistry regOptions) {
            if (this.loadSettingsInProgress)
                return;
            // Direction is stored as 0 for columns and 1 for rows; LoadSettings reads it back with
            // the same mapping.
            regOptions.splitDirectionMethod = this.radioColumns.Checked ? 0 : 1;
            // Uses the same splitting as getOperation, so blank lines are not stored either.
            regOptions.edStrings = this.textBoxStrings.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            regOptions.SplitTextBackupChecked = this.checkBoxBackup.Checked;
            regOptions.SplitTextBackupAction = this.checkBoxBackup.Action;
        }

        internal override void LoadSettings(adxRegistry regOptions) {
            this.loadSettingsInProgress = true;
            SplitTextOperation.SplitMethod method = (SplitTextOperation.SplitMethod)regOptions.splitMethod;

            // A value of 0 checks Columns and 1 checks Rows; any other stored value leaves both
            // radio buttons unchecked.
            bool byColumn = regOptions.splitDirectionMethod == 0;
            bool byRow = false;
            if (!byColumn)
                byRow = regOptions.splitDirectionMethod == 1;
            this.radioColumns.Checked = byColumn;
            this.radioRows.Checked = byRow;

            // When no strings are stored, the text box keeps its current text.
            if (regOptions.edStrings != null) {
                this.textBoxStrings.Text = string.Join(Environment.NewLine, regOptions.edStrings);
            }

            this.checkBoxBackup.Checked = regOptions.SplitTextBackupChecked;
            this.checkBoxBackup.Action = regOptions.SplitTextBackupAction;

            // Sets the Split button from the loaded text before the flag is cleared.
            this.UpdateControls(0);
            this.loadSettingsInProgress = false;
        }

        #region Events

        private void on_SizeChanged(object sender, EventArgs e) {
            this.ChangeSizes();
        }

        private void onCheckBox_CheckedChanged(object sender, EventArgs e) {
            // Each radio toggle or backup setting change is saved immediately. A single switch
            // between the radios raises two CheckedChanged events, so the settings are saved
            // twice.
            this.SaveSettings(owner.RegOptions);
            this.UpdateControls(0);
        }

        private bool forceChangeText = false;

        private void onComboBox_TextChanged(object sender, EventArgs e) {
            if (this.forceChangeText)
                return;
            this.UpdateControls(0);
        }


        #endregion
        private void onButtonSplit_Click(object sender, EventArgs e) {
            // processData receives the backup box as well as the operation, the pane, the owner
            // and the data manager.
            SplitTextOperation.processData(this.getOperation(), this, owner, this.dataManager, this.checkBoxBackup);
        }

        private System.ComponentModel.IContainer components;
        private AddinExpress.AddIns.AdxControls.TextBox textBoxStrings;
        private AddinExpress.AddIns.AdxControls.InfoTip infoTipEnterStrings;
        private AddinExpress.AddIns.AdxControls.Label labelEnterStrings;
        private AddinExpress.AddIns.AdxControls.InfoTip infoTip;
        private AddinExpress.AddIns.AdxControls.Label labelHowToSplit;
        private AddinExpress.AddIns.AdxControls.RadioButton radioColumns;
        private AddinExpress.AddIns.AdxControls.RadioButton radioRows;
        private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
        private AddinExpress.AddIns.AdxControls.Button buttonSplit;

        private void InitializeComponent() {
            this.textBoxStrings = new AddinExpress.AddIns.AdxControls.TextBox();
            this.infoTipEnterStrings = new AddinExpress.AddIns.AdxControls.InfoTip();
            this.labelEnterStrings = new AddinExpress.AddIns.AdxControls.Label();
            this.infoTip = new AddinExpress.AddIns.AdxControls.InfoTip();
            this.labelHowToSplit = new AddinExpress.AddIns.AdxControls.Label();
            this.radioColumns = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.radioRows = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
            this.buttonSplit = new AddinExpress.AddIns.AdxControls.Button();
            this.SuspendLayout();
            // 
            // textBoxStrings
            // 
            this.textBoxStrings.AllowOnlyNumbers = false;
            this.textBoxStrings.AutoResetErrorMode = true;
            this.textBoxStrings.AutoScroll = true;
            this.textBoxStrings.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.Default;
            this.textBoxStrings.Location = new System.Drawing.Point(12, 22);
            this.textBoxStrings.MaxLength = 32767;
            this.textBoxStrings.Multiline = true;
            this.textBoxStrings.Name = "textBoxStrings";
            this.textBoxStrings.NullValue = null;
            this.textBoxStrings.PasswordChar = '\0';
            this.textBoxStrings.Placeholder = null;
            this.textBoxStrings.ReadOnly = false;
            this.textBoxStrings.ShortcutsEnabled = true;
            this.textBoxStrings.ShowButtonsOnlyFocused = false;
            this.textBoxStrings.Size = new System.Drawing.Size(306, 90);
            this.textBoxStrings.TabIndex = 173;
            this.textBoxStrings.UseDefaultStyle = true;
            this.textBoxStrings.TextChanged += new System.EventHandler(this.onComboBox_TextChanged);
            // 
            // infoTipEnterStrings
            // 
            this.infoTipEnterStrings.AutoSize = true;
            this.infoTipEnterStrings.BindControl = this.labelEnterStrings;
            this.infoTipEnterStrings.InfoTipType = AddinExpress.AddIns.AdxControls.InfoTipType.Image;
            this.infoTipEnterStrings.Location = new System.Drawing.Point(169, 2);
            this.infoTipEnterStrings.Name = "infoTipEnterStrings";
            this.infoTipEnterStrings.ShowTopLeft = false;
            this.infoTipEnterStrings.Size = new System.Drawing.Size(16, 16);
            this.infoTipEnterStrings.SuperTipImage = AddinImages.split_by_strings;
            this.infoTipEnterStrings.TabIndex = 175;
            this.infoTipEnterStrings.TabStop = false;
            // 
            // labelEnterStrings
            // 
            this.labelEnterStrings.AutoSize = true;
            this.labelEnterStrings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelEnterStrings.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Link;
            this.labelEnterStrings.Location = new System.Drawing.Point(12, 2);
            this.labelEnterStrings.Name = "labelEnterStrings";
            this.labelEnterStrings.Size = new System.Drawing.Size(153, 15);
            this.labelEnterStrings.TabIndex = 174;
            this.labelEnterStrings.Text = "Enter the strings one per line:";
            // 
            // infoTip
            // 
            this.infoTip.AutoSize = true;
            this.infoTip.BindControl = this.labelHowToSplit;
            this.infoTip.InfoTipType = AddinExpress.AddIns.AdxControls.InfoTipType.Image;
            this.infoTip.Location = new System.Drawing.Point(150, 134);
            this.infoTip.Name = "infoTip";
            this.infoTip.ShowTopLeft = false;
            this.infoTip.Size = new System.Drawing.Size(16, 16);
            this.infoTip.SuperTipImage = AddinImages.choose_how_to_split_cells;
            this.infoTip.TabIndex = 182;
            this.infoTip.TabStop = false;
            // 
            // labelHowToSplit
            // 
            this.labelHowToSplit.AutoSize = true;
            this.labelHowToSplit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelHowToSplit.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Link;
            this.labelHowToSplit.Location = new System.Drawing.Point(12, 134);
            this.labelHowToSplit.Name = "labelHowToSplit";
            this.labelHowToSplit.Size = new System.Drawing.Size(134, 15);
            this.labelHowToSplit.TabIndex = 181;
            this.labelHowToSplit.Text = "Choose how to split cells:";
            // 
            // radioColumns
            // 
            this.radioColumns.AutoSize = true;
            this.radioColumns.Checked = true;
            this.radioColumns.Location = new System.Drawing.Point(12, 156);
            this.radioColumns.Name = "radioColumns";
            this.radioColumns.Size = new System.Drawing.Size(107, 19);
            this.radioColumns.TabIndex = 176;
            this.radioColumns.TabStop = true;
            this.radioColumns.Text = "Split to columns";
            this.radioColumns.UseDefaultStyle = true;
            this.radioColumns.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioRows
            // 
            this.radioRows.AutoSize = true;
            this.radioRows.Location = new System.Drawing.Point(12, 180);
            this.radioRows.Name = "radioRows";
            this.radioRows.Size = new System.Drawing.Size(86, 19);
            this.radioRows.TabIndex = 177;
            this.radioRows.Text = "Split to rows";
            this.radioRows.UseDefaultStyle = true;
            this.radioRows.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.Save;
            this.checkBoxBackup.Checked = false;
            this.checkBoxBackup.EnableWorkbookAutoBackup = true;
            this.checkBoxBackup.Location = new System.Drawing.Point(12, 228);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new System.Drawing.Size(81, 19);
            this.checkBoxBackup.TabIndex = 178;
            this.checkBoxBackup.Text = "Back up worksheet";
            this.checkBoxBackup.SettingsChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // buttonSplit
            // 
            this.buttonSplit.Badge = -1;
            this.buttonSplit.BadgeImage = null;
            this.buttonSplit.BadgePaddings = new System.Windows.Forms.Padding(0);
            this.buttonSplit.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.Execute;
            this.buttonSplit.DisabledBadgeImage = null;
            this.buttonSplit.DisabledImage = null;
            this.buttonSplit.DisabledImageSprite = null;
            this.buttonSplit.DisableTableStyle = false;
            this.buttonSplit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSplit.Image = null;
            this.buttonSplit.ImageSprite = null;
            this.buttonSplit.Location = new System.Drawing.Point(245, 228);
            this.buttonSplit.Name = "buttonSplit";
            this.buttonSplit.Size = new System.Drawing.Size(78, 24);
            this.buttonSplit.TabIndex = 179;
            this.buttonSplit.Tag = "1";
            this.buttonSplit.Text = "Split";
            this.buttonSplit.WithArrow = false;
            this.buttonSplit.Click += new System.EventHandler(this.onButtonSplit_Click);
            // 
            // SplitByStrings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.infoTip);
            this.Controls.Add(this.labelHowToSplit);
            this.Controls.Add(this.radioColumns);
            this.Controls.Add(this.radioRows);
            this.Controls.Add(this.checkBoxBackup);
            this.Controls.Add(this.buttonSplit);
            this.Controls.Add(this.textBoxStrings);
            this.Controls.Add(this.infoTipEnterStrings);
            this.Controls.Add(this.labelEnterStrings);
            this.Name = "SplitByStrings";
            this.Size = new System.Drawing.Size(338, 290);
            this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            // Unsubscribes whether or not disposing is true, so the static event no longer holds
            // this pane or calls into its disposed controls.
            AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged -= OnAutoBackupSettingsChanged;
            base.Dispose(disposing);
        }
    }
}
