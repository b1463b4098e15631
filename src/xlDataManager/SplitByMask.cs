/*
 * A task-pane tab lets the user type a wildcard mask, pick whether to split into columns or rows,
 * and run a split on the selected cells. Options are read from and written back to the owner's
 * RegOptions: loading happens once in the constructor, and saving happens whenever a radio button
 * or the backup option changes. Before use, the mask text is wrapped in asterisks. It is then
 * parsed into a list in which each unescaped '*' becomes an empty entry and each run of literal
 * characters becomes one entry. Clicking Split builds a SplitTextOperation and hands it, with the
 * backup checkbox, to SplitTextOperation.processData. A static auto-backup event keeps the
 * checkbox in sync until Dispose unsubscribes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using AddinExpress.XL;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using AddinExpress.AddIns.Common;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SplitByMask : TabPanel
    {
        internal override string HelpTopic
        {
            get
            {
                return xlDataManager.Localization.strings.SplitByMaskHelpTopic;
            }
        }
        internal override Icon TabIcon
        {
            get
            {
                // The 16-pixel icon is scaled to the panel's DPI for both width and height.
                return new Icon(xlDataManager.AddinImages.split_by_mask_all_16_112, DPIUtils.GetDPISize(16, this.DPI), DPIUtils.GetDPISize(16, this.DPI));
            }
        }

        /// <summary>
        /// This flag is true only while LoadSettings runs. Setting the radio buttons there raises
        /// CheckedChanged, and without the flag SaveSettings would write the not-yet-loaded mask
        /// text back over the stored one.
        /// </summary>
        private bool loadSettingsInProgress = false;

        private IContainer components = null;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxMask;
        private AddinExpress.AddIns.AdxControls.InfoTip infoTipEnterDelimiters;
        private AddinExpress.AddIns.AdxControls.Label labelEnterDelimiters;
        private AddinExpress.AddIns.AdxControls.InfoTip infoTip;
        private AddinExpress.AddIns.AdxControls.Label labelHowToSplit;
        private AddinExpress.AddIns.AdxControls.RadioButton radioColumns;
        private AddinExpress.AddIns.AdxControls.RadioButton radioRows;
        private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
        private AddinExpress.AddIns.AdxControls.Button buttonSplit;

        public SplitByMask(DataManagerControl template)
            : base(template, ProcessAction.SplitByMask)
        {
            InitializeComponent();

            // Workbook auto-backup is offered only when the add-in allows it and the shared
            // auto-backup setting is on.
            checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AddinExpress.AddIns.Common.AutoBackup.Settings.Enabled;

            this.infoTip.SuperTipImageSprite = AddinDPISprites.Choose_how_to_split_cells;
            this.infoTipEnterDelimiters.SuperTipImageSprite = AddinDPISprites.Split_by_mask;

            this.applyLanguage();

            DPIUtils.RelocateDPIManually(this, true);
            // Settings load after the controls are built, localized and DPI-relocated, so the
            // loaded values land on the final controls.
            this.LoadSettings(owner.RegOptions);

            // This subscribes to a static event; Dispose unsubscribes, so the handler does not keep
            // this panel reachable.
            AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }

        /// <summary>
        /// Raised when the shared auto-backup settings change. It re-reads the global enabled flag
        /// and restores the stored backup action.
        /// </summary>
        void OnAutoBackupSettingsChanged()
        {
            checkBoxBackup.EnableWorkbookAutoBackup = AddinExpress.AddIns.Common.AutoBackup.Enabled;
            checkBoxBackup.Action = owner.RegOptions.SplitTextBackupAction;
        }

        internal override Size DpiDefaultSize
        {
            // The designer size of 338×225 is scaled to the current DPI.
            get { return new Size(DPIUtils.GetDPISize(DPI, 338), DPIUtils.GetDPISize(DPI, 225)); }
        }

        private void applyLanguage()
        {
            this.checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;
            this.buttonSplit.Text = xlDataManager.Localization.ui.bSplitText;
            this.labelHowToSplit.Text = xlDataManager.Localization.ui.lHowToSplit;
            this.radioColumns.Text = xlDataManager.Localization.ui.rColumns;
            this.radioRows.Text = xlDataManager.Localization.ui.rRows;
            this.labelEnterDelimiters.Text = xlDataManager.Localization.ui.lEnterDelimiters;
        }

        internal override void ChangeSizes()
        {
            try
            {
                this.SuspendLayout();
                int marginRight = DPIUtils.GetDefaultPanelRightIndent(DPI);
                // The mask box stretches to the content width minus its left offset and the right
                // indent. For example, with a content width of 338 and an indent of 20, it gets
                // 338 − 12 − 20 = 306.
                comboBoxMask.Size = new Size(owner.ContentWidth - comboBoxMask.Location.X - marginRight, comboBoxMask.Height);
                comboBoxMask.Size = new Size(owner.ContentWidth - comboBoxMask.Location.X - marginRight, comboBoxMask.Height);

                if (owner != null)
                    owner.UpdateAutoScrollSize();
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// An empty mask takes focus so the user can type one; otherwise the Split button takes it.
        /// </summary>
        internal override void ShownFocus()
        {
            if (string.IsNullOrEmpty(comboBoxMask.Text))
                comboBoxMask.Focus();
            else
                buttonSplit.Focus();
        }

        internal override void ValidatePane(AdxThreadInfo thr)
        {
            // An unactivated copy with no trial days left keeps Split disabled and skips the mask
            // check.
            if (!thr.ActivatedVersion && thr.TrialDays <= 0)
            {
                buttonSplit.Enabled = false;
                return;
            }

            UpdateControls(1);
        }

        internal override void UpdateControls(int value)
        {
            // The argument is ignored. Split is enabled exactly when the mask text is non-empty.
            bool enable = true;
            if (string.IsNullOrEmpty(comboBoxMask.Text))
                enable = false;

            this.buttonSplit.Enabled = enable;
        }

        internal override void SetActionButton()
        {
            if (owner == null)
                return;

            // Sizes are recomputed before the owner takes over the Split button, so the layout
            // matches the current width.
            this.on_SizeChanged(this, EventArgs.Empty);

            owner.ActionButton = buttonSplit;
            owner.ActionButtonParent = this;
            owner.ControlBeforeActionButtonOnLeft = true;
            owner.ControlBeforeActionButton = this.checkBoxBackup;
            this.buttonSplit.Focus();
        }

        /// <summary>
        /// Non-empty text is wrapped in asterisks, so "-" becomes "*-*". Text of two characters or
        /// fewer after wrapping, such as "*" or "**", becomes "* *", which means a single-space
        /// delimiter. Empty text is left as is.
        /// </summary>
        private void validateMask()
        {
            if (this.comboBoxMask.Text.Length > 0)
            {
                if (!this.comboBoxMask.Text.StartsWith("*"))
                    this.comboBoxMask.Text = "*" + this.comboBoxMask.Text;
                if (!this.comboBoxMask.Text.EndsWith("*"))
                    this.comboBoxMask.Text = this.comboBoxMask.Text + "*";
                if (this.comboBoxMask.Text.Length <= 2)
                    this.comboBoxMask.Text = "* *";
            }
        }

        /// <summary>
        /// Parsing "*-*" gives ["", "-", ""]. Parsing "*a~*b*" gives ["", "a*b", ""]: the '~' is
        /// dropped, and the escaped '*' joins the literal run. Two adjacent asterisks give two
        /// empty entries, and an empty mask gives an empty list.
        /// </summary>
        private SplitTextOperation getOperation()
        {
            SplitTextOperation operation = new SplitTextOperation(owner.selectRangeControllerItem, this);
            operation.Method = SplitTextOperation.SplitMethod.ByMask;

            List<string> mask = new List<string>();
            validateMask();
            string sMask = this.comboBoxMask.Text;
            int maskLength = sMask.Length;

            // LastFixed records whether the previous entry is literal text, so consecutive literal
            // characters are appended to one entry instead of starting new ones.
            bool LastFixed = true;
            bool escapeNext = false;
            for (int i = 0; i < maskLength; i++)
            {
                if (sMask[i] == '*' && !escapeNext)
                {
                    mask.Add(string.Empty);
                    LastFixed = false;
                }
                else if (sMask[i] == '~' && (i + 1 < maskLength) && (sMask[i + 1] == '*'))
                {
                    // The escaped '*' that follows joins the fixed text before it, if any.
                    escapeNext = true;
                }
                else
                {
                    escapeNext = false;
                    if (LastFixed)
                    {
                        // This covers a literal character that arrives before any entry exists,
                        // which happens only when the text does not start with '*'.
                        if (mask.Count == 0)
                            mask.Add(sMask[i].ToString());
                        else
                            mask[mask.Count - 1] = string.Format("{0}{1}", mask[mask.Count - 1], sMask[i].ToString());
                    }
                    else
                        mask.Add(sMask[i].ToString());
                    LastFixed = true;
                }
            }

            operation.Mask = mask;

            // If neither radio button is checked, the direction falls to Rows.
            operation.Direction = this.radioColumns.Checked ? SplitTextOperation.SplitDirection.Columns : SplitTextOperation.SplitDirection.Rows;
            return operation;
        }

        internal override void SaveSettings(adxRegistry regOptions)
        {
            if (loadSettingsInProgress == true)
                return;

            // Direction is stored as 0 for columns and 1 for rows, the same encoding LoadSettings
            // reads.
            regOptions.splitDirectionMethod = this.radioColumns.Checked ? 0 : 1;
            regOptions.cbEnterDelimiters = this.comboBoxMask.Text;
            regOptions.cbEnterDelimitersItems = Common.ComboboxItemsToArray(this.comboBoxMask);

            regOptions.SplitTextBackupChecked = this.checkBoxBackup.Checked;
            regOptions.SplitTextBackupAction = this.checkBoxBackup.Action;
        }

        internal override void LoadSettings(adxRegistry regOptions)
        {
            loadSettingsInProgress = true;
            // Both buttons are set explicitly. A stored value other than 0 or 1 leaves neither
            // checked.
            this.radioColumns.Checked = regOptions.splitDirectionMethod == 0;
            this.radioRows.Checked = regOptions.splitDirectionMethod == 1;
            this.comboBoxMask.Text = regOptions.cbEnterDelimiters;
            // When no history is stored, the items loaded from the designer resources stay in
            // place.
            if (regOptions.cbEnterDelimitersItems != null)
            {
                this.comboBoxMask.Items.Clear();
                this.comboBoxMask.Items.AddRange(regOptions.cbEnterDelimitersItems);
            }

            checkBoxBackup.Checked = regOptions.SplitTextBackupChecked;
            checkBoxBackup.Action = regOptions.SplitTextBackupAction;

            this.UpdateControls(0);
            loadSettingsInProgress = false;
        }

        private void on_SizeChanged(object sender, EventArgs e)
        {
            ChangeSizes();
        }

        private bool forceChangeText = false;
        /// <summary>
        /// Shared by both radio buttons and by the backup control's SettingsChanged. Switching
        /// direction raises it twice, once per button, and each call saves the full current state.
        /// </summary>
        private void onCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SaveSettings(owner.RegOptions);
            this.UpdateControls(0);
        }

        private void onComboBox_TextChanged(object sender, EventArgs e)
        {
            if (forceChangeText)
                return;
            this.UpdateControls(0);
        }

        private void onButtonSplit_Click(object sender, EventArgs e)
        {
            // The history receives the text before getOperation normalizes it. Typing "-" adds "-"
            // to the list, and only afterwards does the box show "*-*".
            if (!string.IsNullOrEmpty(this.comboBoxMask.Text))
            {
                Common.AddValueToComboboxItems(comboBoxMask, this.comboBoxMask.Text);
            }
            // getOperation calls validateMask, so the mask box shows the normalized text once the
            // split starts.
            SplitTextOperation.processData(this.getOperation(), this, owner, this.dataManager, this.checkBoxBackup);
        }

        private void onComboBoxMask_Leave(object sender, EventArgs e)
        {
            // Normalizing on leave lets the user see the exact mask that will be parsed.
            this.validateMask();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The static event is unsubscribed whatever the disposing flag is, so the handler no
            // longer references this panel.
            AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged -= OnAutoBackupSettingsChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Coordinates here are at the base scale, because AutoScaleMode is None. DPI scaling is
        /// applied afterwards by RelocateDPIManually in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SplitByMask));
            this.comboBoxMask = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.infoTipEnterDelimiters = new AddinExpress.AddIns.AdxControls.InfoTip();
            this.labelEnterDelimiters = new AddinExpress.AddIns.AdxControls.Label();
            this.infoTip = new AddinExpress.AddIns.AdxControls.InfoTip();
            this.labelHowToSplit = new AddinExpress.AddIns.AdxControls.Label();
            this.radioColumns = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.radioRows = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
            this.buttonSplit = new AddinExpress.AddIns.AdxControls.Button();
            this.SuspendLayout();
            // 
            // comboBoxMask
            // 
            this.comboBoxMask.AllowOnlyNumbers = false;
            this.comboBoxMask.AllowPopupWhenTextChanged = true;
            this.comboBoxMask.AutoResetErrorMode = true;
            this.comboBoxMask.DescriptionWidthPercent = 65;
            this.comboBoxMask.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.comboBoxMask.IsDropDown = false;
            this.comboBoxMask.IsSymbolsTyping = false;
            this.comboBoxMask.Items = ((List<object>)(resources.GetObject("comboBoxMask.Items")));
            this.comboBoxMask.Location = new Point(12, 22);
            this.comboBoxMask.MaxLength = 255;
            this.comboBoxMask.MaxPopupItemsCount = 10;
            this.comboBoxMask.Name = "comboBoxMask";
            this.comboBoxMask.PasswordChar = '\0';
            this.comboBoxMask.Placeholder = null;
            this.comboBoxMask.SelectedIndex = -1;
            this.comboBoxMask.ShowDescription = false;
            this.comboBoxMask.ShowDropButton = true;
            this.comboBoxMask.Size = new Size(306, 24);
            this.comboBoxMask.TabIndex = 172;
            this.comboBoxMask.UseDefaultStyle = true;
            this.comboBoxMask.Value = "";
            this.comboBoxMask.TextChanged += new EventHandler(this.onComboBox_TextChanged);
            this.comboBoxMask.Leave += new EventHandler(this.onComboBoxMask_Leave);
            // 
            // infoTipEnterDelimiters
            // 
            this.infoTipEnterDelimiters.AutoSize = true;
            this.infoTipEnterDelimiters.BindControl = this.labelEnterDelimiters;
            this.infoTipEnterDelimiters.InfoTipType = AddinExpress.AddIns.AdxControls.InfoTipType.Info;
            this.infoTipEnterDelimiters.Location = new Point(101, 2);
            this.infoTipEnterDelimiters.Name = "infoTipEnterDelimiters";
            this.infoTipEnterDelimiters.ShowTopLeft = false;
            this.infoTipEnterDelimiters.Size = new Size(16, 16);
            this.infoTipEnterDelimiters.SuperTipImage = xlDataManager.AddinImages.split_by_mask;
            this.infoTipEnterDelimiters.TabIndex = 174;
            this.infoTipEnterDelimiters.TabStop = false;
            // 
            // labelEnterDelimiters
            // 
            this.labelEnterDelimiters.AutoSize = true;
            this.labelEnterDelimiters.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelEnterDelimiters.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Header;
            this.labelEnterDelimiters.Location = new Point(12, 2);
            this.labelEnterDelimiters.Name = "labelEnterDelimiters";
            this.labelEnterDelimiters.Size = new Size(85, 15);
            this.labelEnterDelimiters.TabIndex = 173;
            this.labelEnterDelimiters.Text = "Enter delimiters:";
            // 
            // infoTip
            // 
            this.infoTip.AutoSize = true;
            this.infoTip.BindControl = this.labelHowToSplit;
            this.infoTip.InfoTipType = AddinExpress.AddIns.AdxControls.InfoTipType.Info;
            this.infoTip.Location = new Point(150, 68);
            this.infoTip.Name = "infoTip";
            this.infoTip.ShowTopLeft = false;
            this.infoTip.Size = new Size(16, 16);
            this.infoTip.SuperTipImage = xlDataManager.AddinImages.choose_how_to_split_cells;
            this.infoTip.TabIndex = 181;
            this.infoTip.TabStop = false;
            // 
            // labelHowToSplit
            // 
            this.labelHowToSplit.AutoSize = true;
            this.labelHowToSplit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.labelHowToSplit.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Header;
            this.labelHowToSplit.Location = new Point(12, 68);
            this.labelHowToSplit.Name = "labelHowToSplit";
            this.labelHowToSplit.Size = new Size(134, 15);
            this.labelHowToSplit.TabIndex = 180;
            this.labelHowToSplit.Text = "Choose how to split cells:";
            // 
            // radioColumns
            // 
            this.radioColumns.AutoSize = true;
            this.radioColumns.Checked = true;
            this.radioColumns.Location = new Point(12, 90);
            this.radioColumns.Name = "radioColumns";
            this.radioColumns.Size = new Size(107, 19);
            this.radioColumns.TabIndex = 175;
            this.radioColumns.TabStop = true;
            this.radioColumns.Text = "Split to columns";
            this.radioColumns.UseDefaultStyle = true;
            this.radioColumns.CheckedChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioRows
            // 
            this.radioRows.AutoSize = true;
            this.radioRows.Location = new Point(12, 114);
            this.radioRows.Name = "radioRows";
            this.radioRows.Size = new Size(86, 19);
            this.radioRows.TabIndex = 176;
            this.radioRows.Text = "Split to rows";
            this.radioRows.UseDefaultStyle = true;
            this.radioRows.CheckedChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.BackupWorksheet;
            this.checkBoxBackup.Checked = false;
            this.checkBoxBackup.EnableWorkbookAutoBackup = true;
            this.checkBoxBackup.Location = new Point(12, 162);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new Size(81, 19);
            this.checkBoxBackup.TabIndex = 177;
            this.checkBoxBackup.Text = "Back up worksheet";
            this.checkBoxBackup.SettingsChanged += new EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // buttonSplit
            // 
            this.buttonSplit.Badge = -1;
            this.buttonSplit.BadgeImage = null;
            this.buttonSplit.BadgePaddings = new Padding(0);
            this.buttonSplit.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.Action;
            this.buttonSplit.DisabledBadgeImage = null;
            this.buttonSplit.DisabledImage = null;
            this.buttonSplit.DisabledImageSprite = null;
            this.buttonSplit.DisableTableStyle = false;
            this.buttonSplit.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.buttonSplit.Image = null;
            this.buttonSplit.ImageSprite = null;
            this.buttonSplit.Location = new Point(244, 162);
            this.buttonSplit.Name = "buttonSplit";
            this.buttonSplit.Size = new Size(78, 24);
            this.buttonSplit.TabIndex = 178;
            this.buttonSplit.Tag = "1";
            this.buttonSplit.Text = "Split";
            this.buttonSplit.WithArrow = false;
            this.buttonSplit.Click += new EventHandler(this.onButtonSplit_Click);
            // 
            // SplitByMask
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.infoTip);
            this.Controls.Add(this.labelHowToSplit);
            this.Controls.Add(this.radioColumns);
            this.Controls.Add(this.radioRows);
            this.Controls.Add(this.checkBoxBackup);
            this.Controls.Add(this.buttonSplit);
            this.Controls.Add(this.comboBoxMask);
            this.Controls.Add(this.infoTipEnterDelimiters);
            this.Controls.Add(this.labelEnterDelimiters);
            this.Name = "SplitByMask";
            this.Size = new Size(338, 225);
            this.SizeChanged += new EventHandler(this.on_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
