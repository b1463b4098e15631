namespace AddinExpress.AddIns.xlDataManager
{
    partial class SplitByCharacter
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged -= OnAutoBackupSettingsChanged;
            base.Dispose(disposing);
        }

        #region Component Designer generated code
      
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitByCharacter));
            this.comboBoxCustomText = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.checkBoxTreat = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxCustom = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxLineBreak = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxSemicolon = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxSpace = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxComma = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.infoTip = new AddinExpress.AddIns.AdxControls.InfoTip();
            this.labelHowToSplit = new AddinExpress.AddIns.AdxControls.Label();
            this.radioColumns = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.radioRows = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
            this.buttonSplit = new AddinExpress.AddIns.AdxControls.Button();
            this.SuspendLayout();
            // 
            // comboBoxCustomText
            // 
            this.comboBoxCustomText.AllowOnlyNumbers = false;
            this.comboBoxCustomText.AllowPopupWhenTextChanged = true;
            this.comboBoxCustomText.AutoResetErrorMode = false;
            this.comboBoxCustomText.DescriptionWidthPercent = 65;
            this.comboBoxCustomText.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.Default;
            this.comboBoxCustomText.IsDropDown = false;
            this.comboBoxCustomText.IsSymbolsTyping = true;
            this.comboBoxCustomText.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxCustomText.Items")));
            this.comboBoxCustomText.Location = new System.Drawing.Point(176, 46);
            this.comboBoxCustomText.MaxLength = 255;
            this.comboBoxCustomText.MaxPopupItemsCount = 10;
            this.comboBoxCustomText.Name = "comboBoxCustomText";
            this.comboBoxCustomText.PasswordChar = '\0';
            this.comboBoxCustomText.Placeholder = null;
            this.comboBoxCustomText.SelectedIndex = -1;
            this.comboBoxCustomText.ShowDescription = false;
            this.comboBoxCustomText.ShowDropButton = true;
            this.comboBoxCustomText.Size = new System.Drawing.Size(147, 24);
            this.comboBoxCustomText.TabIndex = 13;
            this.comboBoxCustomText.UseDefaultStyle = true;
            this.comboBoxCustomText.Value = "";
            this.comboBoxCustomText.TextChanging += new AddinExpress.AddIns.AdxControls.TextChangingEventHandler(this.onComboBox_TextChanging);
            this.comboBoxCustomText.TextChanged += new System.EventHandler(this.onComboBox_TextChanged);
            // 
            // checkBoxTreat
            // 
            this.checkBoxTreat.AutoSize = true;
            this.checkBoxTreat.Location = new System.Drawing.Point(12, 90);
            this.checkBoxTreat.Name = "checkBoxTreat";
            this.checkBoxTreat.Size = new System.Drawing.Size(205, 19);
            this.checkBoxTreat.TabIndex = 14;
            this.checkBoxTreat.Text = "Treat consecutive delimiters as one";
            this.checkBoxTreat.UseDefaultStyle = true;
            this.checkBoxTreat.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxCustom
            // 
            this.checkBoxCustom.AutoSize = true;
            this.checkBoxCustom.Location = new System.Drawing.Point(176, 24);
            this.checkBoxCustom.Name = "checkBoxCustom";
            this.checkBoxCustom.Size = new System.Drawing.Size(66, 19);
            this.checkBoxCustom.TabIndex = 12;
            this.checkBoxCustom.Text = "Custom:";
            this.checkBoxCustom.UseDefaultStyle = true;
            this.checkBoxCustom.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxLineBreak
            // 
            this.checkBoxLineBreak.AutoSize = true;
            this.checkBoxLineBreak.Location = new System.Drawing.Point(176, 0);
            this.checkBoxLineBreak.Name = "checkBoxLineBreak";
            this.checkBoxLineBreak.Size = new System.Drawing.Size(75, 19);
            this.checkBoxLineBreak.TabIndex = 11;
            this.checkBoxLineBreak.Text = "Line break";
            this.checkBoxLineBreak.UseDefaultStyle = true;
            this.checkBoxLineBreak.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxSemicolon
            // 
            this.checkBoxSemicolon.AutoSize = true;
            this.checkBoxSemicolon.Location = new System.Drawing.Point(12, 48);
            this.checkBoxSemicolon.Name = "checkBoxSemicolon";
            this.checkBoxSemicolon.Size = new System.Drawing.Size(77, 19);
            this.checkBoxSemicolon.TabIndex = 10;
            this.checkBoxSemicolon.Text = "Semicolon";
            this.checkBoxSemicolon.UseDefaultStyle = true;
            this.checkBoxSemicolon.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxSpace
            // 
            this.checkBoxSpace.AutoSize = true;
            this.checkBoxSpace.Location = new System.Drawing.Point(12, 24);
            this.checkBoxSpace.Name = "checkBoxSpace";
            this.checkBoxSpace.Size = new System.Drawing.Size(52, 19);
            this.checkBoxSpace.TabIndex = 9;
            this.checkBoxSpace.Text = "Space";
            this.checkBoxSpace.UseDefaultStyle = true;
            this.checkBoxSpace.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxComma
            // 
            this.checkBoxComma.AutoSize = true;
            this.checkBoxComma.Location = new System.Drawing.Point(12, 0);
            this.checkBoxComma.Name = "checkBoxComma";
            this.checkBoxComma.Size = new System.Drawing.Size(64, 19);
            this.checkBoxComma.TabIndex = 8;
            this.checkBoxComma.Text = "Comma";
            this.checkBoxComma.UseDefaultStyle = true;
            this.checkBoxComma.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // infoTip
            // 
            this.infoTip.AutoSize = true;
            this.infoTip.BindControl = this.labelHowToSplit;
            this.infoTip.InfoTipType = AddinExpress.AddIns.AdxControls.InfoTipType.InfoIcon;
            this.infoTip.Location = new System.Drawing.Point(150, 134);
            this.infoTip.Name = "infoTip";
            this.infoTip.ShowTopLeft = false;
            this.infoTip.Size = new System.Drawing.Size(16, 16);
            this.infoTip.SuperTipImage = AddinImages.choose_how_to_split_cells;
            this.infoTip.TabIndex = 177;
            this.infoTip.TabStop = false;
            // 
            // labelHowToSplit
            // 
            this.labelHowToSplit.AutoSize = true;
            this.labelHowToSplit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelHowToSplit.LabelType = AddinExpress.AddIns.AdxControls.LabelType.AutoEllipsis;
            this.labelHowToSplit.Location = new System.Drawing.Point(12, 134);
            this.labelHowToSplit.Name = "labelHowToSplit";
            this.labelHowToSplit.Size = new System.Drawing.Size(134, 15);
            this.labelHowToSplit.TabIndex = 176;
            this.labelHowToSplit.Text = "Choose how to split cells:";
            // 
            // radioColumns
            // 
            this.radioColumns.AutoSize = true;
            this.radioColumns.Checked = true;
            this.radioColumns.Location = new System.Drawing.Point(12, 156);
            this.radioColumns.Name = "radioColumns";
            this.radioColumns.Size = new System.Drawing.Size(107, 19);
            this.radioColumns.TabIndex = 171;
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
            this.radioRows.TabIndex = 172;
            this.radioRows.Text = "Split to rows";
            this.radioRows.UseDefaultStyle = true;
            this.radioRows.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.BackupOnNewSheet;
            this.checkBoxBackup.Checked = false;
            this.checkBoxBackup.EnableWorkbookAutoBackup = true;
            this.checkBoxBackup.Location = new System.Drawing.Point(12, 228);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new System.Drawing.Size(81, 19);
            this.checkBoxBackup.TabIndex = 173;
            this.checkBoxBackup.Text = "Back up worksheet";
            this.checkBoxBackup.SettingsChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // buttonSplit
            // 
            this.buttonSplit.Badge = -1;
            this.buttonSplit.BadgeImage = null;
            this.buttonSplit.BadgePaddings = new System.Windows.Forms.Padding(0);
            this.buttonSplit.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.Primary;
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
            this.buttonSplit.TabIndex = 174;
            this.buttonSplit.Tag = "1";
            this.buttonSplit.Text = "Split";
            this.buttonSplit.WithArrow = false;
            this.buttonSplit.Click += new System.EventHandler(this.onButtonSplit_Click);
            // 
            // SplitByCharacter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.infoTip);
            this.Controls.Add(this.labelHowToSplit);
            this.Controls.Add(this.radioColumns);
            this.Controls.Add(this.radioRows);
            this.Controls.Add(this.checkBoxBackup);
            this.Controls.Add(this.buttonSplit);
            this.Controls.Add(this.comboBoxCustomText);
            this.Controls.Add(this.checkBoxTreat);
            this.Controls.Add(this.checkBoxCustom);
            this.Controls.Add(this.checkBoxLineBreak);
            this.Controls.Add(this.checkBoxSemicolon);
            this.Controls.Add(this.checkBoxSpace);
            this.Controls.Add(this.checkBoxComma);
            this.Name = "SplitByCharacter";
            this.Size = new System.Drawing.Size(338, 349);
            this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private AdxControls.ComboBox comboBoxCustomText;
        private AdxControls.CheckBox checkBoxTreat;
        private AdxControls.CheckBox checkBoxCustom;
        private AdxControls.CheckBox checkBoxLineBreak;
        private AdxControls.CheckBox checkBoxSemicolon;
        private AdxControls.CheckBox checkBoxSpace;
        private AdxControls.CheckBox checkBoxComma;
        private AdxControls.InfoTip infoTip;
        private AdxControls.Label labelHowToSplit;
        private AdxControls.RadioButton radioColumns;
        private AdxControls.RadioButton radioRows;
        private AdxControls.CheckBoxBackup checkBoxBackup;
        private AdxControls.Button buttonSplit;
    }
}
