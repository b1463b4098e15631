using System.Drawing;

namespace AddinExpress.AddIns.xlDataManager
{
    partial class SplitText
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitText));
            this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
            this.buttonSplit = new AddinExpress.AddIns.AdxControls.Button();
            this.labelHowToSplit = new AddinExpress.AddIns.AdxControls.Label();
            this.radioColumns = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.radioRows = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.tableColumnPreview = new AddinExpress.AddIns.AdxControls.TableColumn();
            this.expandablePanelChar = new AddinExpress.AddIns.AdxControls.ExpandablePanel();
            this.panelChar = new AddinExpress.AddIns.AdxControls.Panel();
            this.comboBoxCustomText = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.checkBoxTreat = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxCustom = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxLineBreak = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxSemicolon = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxSpace = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxComma = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.expandablePanelMask = new AddinExpress.AddIns.AdxControls.ExpandablePanel();
            this.panelMask = new AddinExpress.AddIns.AdxControls.Panel();
            this.comboBoxMask = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.infoTipEnterDelimiters = new AddinExpress.AddIns.AdxControls.InfoTip();
            this.labelEnterDelimiters = new AddinExpress.AddIns.AdxControls.Label();
            this.expandablePanelStrings = new AddinExpress.AddIns.AdxControls.ExpandablePanel();
            this.panelStrings = new AddinExpress.AddIns.AdxControls.Panel();
            this.textBoxStrings = new AddinExpress.AddIns.AdxControls.TextBox();
            this.infoTipEnterStrings = new AddinExpress.AddIns.AdxControls.InfoTip();
            this.labelEnterStrings = new AddinExpress.AddIns.AdxControls.Label();
            this.panelBottom = new AddinExpress.AddIns.AdxControls.Panel();
            this.infoTip = new AddinExpress.AddIns.AdxControls.InfoTip();
            this.expandablePanelChar.PanelControls.SuspendLayout();
            this.panelChar.SuspendLayout();
            this.expandablePanelMask.PanelControls.SuspendLayout();
            this.panelMask.SuspendLayout();
            this.expandablePanelStrings.PanelControls.SuspendLayout();
            this.panelStrings.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.BackupWorkbook;
            this.checkBoxBackup.Checked = false;
            this.checkBoxBackup.EnableWorkbookAutoBackup = true;
            this.checkBoxBackup.Location = new System.Drawing.Point(10, 97);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new System.Drawing.Size(81, 19);
            this.checkBoxBackup.TabIndex = 14;
            this.checkBoxBackup.Text = "Back up worksheet";
            this.checkBoxBackup.SettingsChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // buttonSplit
            // 
            this.buttonSplit.Badge = -1;
            this.buttonSplit.BadgeImage = null;
            this.buttonSplit.BadgePaddings = new System.Windows.Forms.Padding(0);
            this.buttonSplit.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.SubmitButton;
            this.buttonSplit.DisabledBadgeImage = null;
            this.buttonSplit.DisabledImage = null;
            this.buttonSplit.DisabledImageSprite = null;
            this.buttonSplit.DisableTableStyle = false;
            this.buttonSplit.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSplit.Image = null;
            this.buttonSplit.ImageSprite = null;
            this.buttonSplit.Location = new System.Drawing.Point(243, 96);
            this.buttonSplit.Name = "buttonSplit";
            this.buttonSplit.Size = new System.Drawing.Size(78, 24);
            this.buttonSplit.TabIndex = 15;
            this.buttonSplit.Tag = "1";
            this.buttonSplit.Text = "Split";
            this.buttonSplit.WithArrow = false;
            this.buttonSplit.Click += new System.EventHandler(this.onButtonSplit_Click);
            // 
            // labelHowToSplit
            // 
            this.labelHowToSplit.AutoSize = true;
            this.labelHowToSplit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelHowToSplit.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Label;
            this.labelHowToSplit.Location = new System.Drawing.Point(12, 18);
            this.labelHowToSplit.Name = "labelHowToSplit";
            this.labelHowToSplit.Size = new System.Drawing.Size(134, 15);
            this.labelHowToSplit.TabIndex = 154;
            this.labelHowToSplit.Text = "Choose how to split cells:";
            // 
            // radioColumns
            // 
            this.radioColumns.AutoSize = true;
            this.radioColumns.Checked = true;
            this.radioColumns.Location = new System.Drawing.Point(30, 40);
            this.radioColumns.Name = "radioColumns";
            this.radioColumns.Size = new System.Drawing.Size(107, 19);
            this.radioColumns.TabIndex = 12;
            this.radioColumns.TabStop = true;
            this.radioColumns.Text = "Split to columns";
            this.radioColumns.UseDefaultStyle = true;
            this.radioColumns.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioRows
            // 
            this.radioRows.AutoSize = true;
            this.radioRows.Location = new System.Drawing.Point(30, 64);
            this.radioRows.Name = "radioRows";
            this.radioRows.Size = new System.Drawing.Size(86, 19);
            this.radioRows.TabIndex = 13;
            this.radioRows.Text = "Split to rows";
            this.radioRows.UseDefaultStyle = true;
            this.radioRows.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // tableColumnPreview
            // 
            this.tableColumnPreview.AllowHighlightText = true;
            this.tableColumnPreview.AllowSort = false;
            this.tableColumnPreview.Caption = "Preview";
            this.tableColumnPreview.Checked = false;
            this.tableColumnPreview.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.tableColumnPreview.ColumnType = AddinExpress.AddIns.AdxControls.TableColumnType.String;
            this.tableColumnPreview.FieldName = "Preview";
            this.tableColumnPreview.Fixed = false;
            this.tableColumnPreview.FullSizeButtons = false;
            this.tableColumnPreview.Image = null;
            this.tableColumnPreview.ImageSprite = null;
            this.tableColumnPreview.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("tableColumnPreview.Items")));
            this.tableColumnPreview.MaxPopupItemsCount = 10;
            this.tableColumnPreview.MinimumWidth = 5;
            this.tableColumnPreview.NullValue = "";
            this.tableColumnPreview.ShowHeaderCheckBox = false;
            this.tableColumnPreview.SortOrder = System.Windows.Forms.SortOrder.None;
            this.tableColumnPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tableColumnPreview.Visible = true;
            this.tableColumnPreview.Width = 75;
            // 
            // expandablePanelChar
            // 
            this.expandablePanelChar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelChar.BottomLineVisible = true;
            this.expandablePanelChar.Caption = "Split by character";
            this.expandablePanelChar.DefaultHeight = 234;
            this.expandablePanelChar.Description = "Specify the percentage or number of columns to be selected below.";
            this.expandablePanelChar.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandablePanelChar.Expanded = true;
            this.expandablePanelChar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.expandablePanelChar.HeaderLineVisible = true;
            this.expandablePanelChar.Location = new System.Drawing.Point(0, 0);
            this.expandablePanelChar.Name = "expandablePanelChar";
            // 
            // expandablePanelChar.PanelControls
            // 
            this.expandablePanelChar.PanelControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelChar.PanelControls.Controls.Add(this.panelChar);
            this.expandablePanelChar.PanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandablePanelChar.PanelControls.Location = new System.Drawing.Point(0, 42);
            this.expandablePanelChar.PanelControls.Name = "panelControls";
            this.expandablePanelChar.PanelControls.PanelType = AddinExpress.AddIns.AdxControls.PanelType.Panel;
            this.expandablePanelChar.PanelControls.Size = new System.Drawing.Size(338, 192);
            this.expandablePanelChar.PanelControls.TabIndex = 2;
            this.expandablePanelChar.ShowDescription = false;
            this.expandablePanelChar.Size = new System.Drawing.Size(338, 234);
            this.expandablePanelChar.TabIndex = 0;
            this.expandablePanelChar.UseDefaultStyle = true;
            this.expandablePanelChar.ExpandedChanged += new System.EventHandler(this.onExapandablePanel_ExpandedChanged);
            // 
            // panelChar
            // 
            this.panelChar.Controls.Add(this.comboBoxCustomText);
            this.panelChar.Controls.Add(this.checkBoxTreat);
            this.panelChar.Controls.Add(this.checkBoxCustom);
            this.panelChar.Controls.Add(this.checkBoxLineBreak);
            this.panelChar.Controls.Add(this.checkBoxSemicolon);
            this.panelChar.Controls.Add(this.checkBoxSpace);
            this.panelChar.Controls.Add(this.checkBoxComma);
            this.panelChar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChar.Location = new System.Drawing.Point(0, 0);
            this.panelChar.Name = "panelChar";
            this.panelChar.PanelType = AddinExpress.AddIns.AdxControls.PanelType.StandardPanel;
            this.panelChar.Size = new System.Drawing.Size(338, 192);
            this.panelChar.TabIndex = 172;
            // 
            // comboBoxCustomText
            // 
            this.comboBoxCustomText.AllowOnlyNumbers = false;
            this.comboBoxCustomText.AllowPopupWhenTextChanged = true;
            this.comboBoxCustomText.AutoResetErrorMode = false;
            this.comboBoxCustomText.DescriptionWidthPercent = 65;
            this.comboBoxCustomText.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.comboBoxCustomText.IsDropDown = false;
            this.comboBoxCustomText.IsSymbolsTyping = true;
            this.comboBoxCustomText.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxCustomText.Items")));
            this.comboBoxCustomText.Location = new System.Drawing.Point(85, 103);
            this.comboBoxCustomText.MaxLength = 255;
            this.comboBoxCustomText.MaxPopupItemsCount = 10;
            this.comboBoxCustomText.Name = "comboBoxCustomText";
            this.comboBoxCustomText.PasswordChar = '\0';
            this.comboBoxCustomText.Placeholder = null;
            this.comboBoxCustomText.SelectedIndex = -1;
            this.comboBoxCustomText.ShowDescription = false;
            this.comboBoxCustomText.ShowDropButton = true;
            this.comboBoxCustomText.Size = new System.Drawing.Size(240, 24);
            this.comboBoxCustomText.TabIndex = 6;
            this.comboBoxCustomText.UseDefaultStyle = true;
            this.comboBoxCustomText.Value = "";
            this.comboBoxCustomText.TextChanging += new AddinExpress.AddIns.AdxControls.TextChangingEventHandler(this.onComboBox_TextChanging);
            this.comboBoxCustomText.TextChanged += new System.EventHandler(this.onComboBox_TextChanged);
            // 
            // checkBoxTreat
            // 
            this.checkBoxTreat.AutoSize = true;
            this.checkBoxTreat.Location = new System.Drawing.Point(12, 147);
            this.checkBoxTreat.Name = "checkBoxTreat";
            this.checkBoxTreat.Size = new System.Drawing.Size(205, 19);
            this.checkBoxTreat.TabIndex = 7;
            this.checkBoxTreat.Text = "Treat consecutive delimiters as one";
            this.checkBoxTreat.UseDefaultStyle = true;
            this.checkBoxTreat.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxCustom
            // 
            this.checkBoxCustom.AutoSize = true;
            this.checkBoxCustom.Location = new System.Drawing.Point(12, 105);
            this.checkBoxCustom.Name = "checkBoxCustom";
            this.checkBoxCustom.Size = new System.Drawing.Size(66, 19);
            this.checkBoxCustom.TabIndex = 5;
            this.checkBoxCustom.Text = "Custom:";
            this.checkBoxCustom.UseDefaultStyle = true;
            this.checkBoxCustom.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxLineBreak
            // 
            this.checkBoxLineBreak.AutoSize = true;
            this.checkBoxLineBreak.Location = new System.Drawing.Point(12, 75);
            this.checkBoxLineBreak.Name = "checkBoxLineBreak";
            this.checkBoxLineBreak.Size = new System.Drawing.Size(75, 19);
            this.checkBoxLineBreak.TabIndex = 4;
            this.checkBoxLineBreak.Text = "Line break";
            this.checkBoxLineBreak.UseDefaultStyle = true;
            this.checkBoxLineBreak.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxSemicolon
            // 
            this.checkBoxSemicolon.AutoSize = true;
            this.checkBoxSemicolon.Location = new System.Drawing.Point(12, 51);
            this.checkBoxSemicolon.Name = "checkBoxSemicolon";
            this.checkBoxSemicolon.Size = new System.Drawing.Size(77, 19);
            this.checkBoxSemicolon.TabIndex = 3;
            this.checkBoxSemicolon.Text = "Semicolon";
            this.checkBoxSemicolon.UseDefaultStyle = true;
            this.checkBoxSemicolon.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxSpace
            // 
            this.checkBoxSpace.AutoSize = true;
            this.checkBoxSpace.Location = new System.Drawing.Point(12, 27);
            this.checkBoxSpace.Name = "checkBoxSpace";
            this.checkBoxSpace.Size = new System.Drawing.Size(52, 19);
            this.checkBoxSpace.TabIndex = 2;
            this.checkBoxSpace.Text = "Space";
            this.checkBoxSpace.UseDefaultStyle = true;
            this.checkBoxSpace.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // checkBoxComma
            // 
            this.checkBoxComma.AutoSize = true;
            this.checkBoxComma.Location = new System.Drawing.Point(12, 3);
            this.checkBoxComma.Name = "checkBoxComma";
            this.checkBoxComma.Size = new System.Drawing.Size(64, 19);
            this.checkBoxComma.TabIndex = 1;
            this.checkBoxComma.Text = "Comma";
            this.checkBoxComma.UseDefaultStyle = true;
            this.checkBoxComma.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // expandablePanelMask
            // 
            this.expandablePanelMask.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelMask.BottomLineVisible = true;
            this.expandablePanelMask.Caption = "Split by mask";
            this.expandablePanelMask.DefaultHeight = 126;
            this.expandablePanelMask.Description = "Specify the percentage or number of columns to be selected below.";
            this.expandablePanelMask.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandablePanelMask.Expanded = true;
            this.expandablePanelMask.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.expandablePanelMask.HeaderLineVisible = false;
            this.expandablePanelMask.Location = new System.Drawing.Point(0, 234);
            this.expandablePanelMask.Name = "expandablePanelMask";
            // 
            // expandablePanelMask.PanelControls
            // 
            this.expandablePanelMask.PanelControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelMask.PanelControls.Controls.Add(this.panelMask);
            this.expandablePanelMask.PanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandablePanelMask.PanelControls.Location = new System.Drawing.Point(0, 42);
            this.expandablePanelMask.PanelControls.Name = "panelControls";
            this.expandablePanelMask.PanelControls.PanelType = AddinExpress.AddIns.AdxControls.PanelType.Panel;
            this.expandablePanelMask.PanelControls.Size = new System.Drawing.Size(338, 84);
            this.expandablePanelMask.PanelControls.TabIndex = 2;
            this.expandablePanelMask.ShowDescription = false;
            this.expandablePanelMask.Size = new System.Drawing.Size(338, 126);
            this.expandablePanelMask.TabIndex = 8;
            this.expandablePanelMask.UseDefaultStyle = true;
            this.expandablePanelMask.ExpandedChanged += new System.EventHandler(this.onExapandablePanel_ExpandedChanged);
            // 
            // panelMask
            // 
            this.panelMask.Controls.Add(this.comboBoxMask);
            this.panelMask.Controls.Add(this.infoTipEnterDelimiters);
            this.panelMask.Controls.Add(this.labelEnterDelimiters);
            this.panelMask.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMask.Location = new System.Drawing.Point(0, 0);
            this.panelMask.Name = "panelMask";
            this.panelMask.PanelType = AddinExpress.AddIns.AdxControls.PanelType.StandardPanel;
            this.panelMask.Size = new System.Drawing.Size(338, 84);
            this.panelMask.TabIndex = 174;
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
            this.comboBoxMask.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxMask.Items")));
            this.comboBoxMask.Location = new System.Drawing.Point(14, 31);
            this.comboBoxMask.MaxLength = 255;
            this.comboBoxMask.MaxPopupItemsCount = 10;
            this.comboBoxMask.Name = "comboBoxMask";
            this.comboBoxMask.PasswordChar = '\0';
            this.comboBoxMask.Placeholder = null;
            this.comboBoxMask.SelectedIndex = -1;
            this.comboBoxMask.ShowDescription = false;
            this.comboBoxMask.ShowDropButton = true;
            this.comboBoxMask.Size = new System.Drawing.Size(313, 24);
            this.comboBoxMask.TabIndex = 9;
            this.comboBoxMask.UseDefaultStyle = true;
            this.comboBoxMask.Value = "";
            this.comboBoxMask.TextChanged += new System.EventHandler(this.onComboBox_TextChanged);
            this.comboBoxMask.Leave += new System.EventHandler(this.onComboBoxMask_Leave);
            // 
            // infoTipEnterDelimiters
            // 
            this.infoTipEnterDelimiters.AutoSize = true;
            this.infoTipEnterDelimiters.BindControl = this.labelEnterDelimiters;
            this.infoTipEnterDelimiters.InfoTipType = AddinExpress.AddIns.AdxControls.InfoTipType.Image;
            this.infoTipEnterDelimiters.Location = new System.Drawing.Point(101, 5);
            this.infoTipEnterDelimiters.Name = "infoTipEnterDelimiters";
            this.infoTipEnterDelimiters.ShowTopLeft = false;
            this.infoTipEnterDelimiters.Size = new System.Drawing.Size(16, 16);
            this.infoTipEnterDelimiters.SuperTipImage = AddinImages.split_by_mask;
            this.infoTipEnterDelimiters.TabIndex = 171;
            this.infoTipEnterDelimiters.TabStop = false;
            // 
            // labelEnterDelimiters
            // 
            this.labelEnterDelimiters.AutoSize = true;
            this.labelEnterDelimiters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelEnterDelimiters.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Label;
            this.labelEnterDelimiters.Location = new System.Drawing.Point(12, 5);
            this.labelEnterDelimiters.Name = "labelEnterDelimiters";
            this.labelEnterDelimiters.Size = new System.Drawing.Size(85, 15);
            this.labelEnterDelimiters.TabIndex = 155;
            this.labelEnterDelimiters.Text = "Enter delimiters:";
            // 
            // expandablePanelStrings
            // 
            this.expandablePanelStrings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelStrings.BottomLineVisible = true;
            this.expandablePanelStrings.Caption = "Split by strings";
            this.expandablePanelStrings.DefaultHeight = 186;
            this.expandablePanelStrings.Description = "Specify the percentage or number of columns to be selected below.";
            this.expandablePanelStrings.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandablePanelStrings.Expanded = true;
            this.expandablePanelStrings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.expandablePanelStrings.HeaderLineVisible = false;
            this.expandablePanelStrings.Location = new System.Drawing.Point(0, 360);
            this.expandablePanelStrings.Name = "expandablePanelStrings";
            // 
            // expandablePanelStrings.PanelControls
            // 
            this.expandablePanelStrings.PanelControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelStrings.PanelControls.Controls.Add(this.panelStrings);
            this.expandablePanelStrings.PanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandablePanelStrings.PanelControls.Location = new System.Drawing.Point(0, 42);
            this.expandablePanelStrings.PanelControls.Name = "panelControls";
            this.expandablePanelStrings.PanelControls.PanelType = AddinExpress.AddIns.AdxControls.PanelType.Panel;
            this.expandablePanelStrings.PanelControls.Size = new System.Drawing.Size(338, 144);
            this.expandablePanelStrings.PanelControls.TabIndex = 2;
            this.expandablePanelStrings.ShowDescription = false;
            this.expandablePanelStrings.Size = new System.Drawing.Size(338, 186);
            this.expandablePanelStrings.TabIndex = 10;
            this.expandablePanelStrings.UseDefaultStyle = true;
            this.expandablePanelStrings.ExpandedChanged += new System.EventHandler(this.onExapandablePanel_ExpandedChanged);
            // 
            // panelStrings
            // 
            this.panelStrings.Controls.Add(this.textBoxStrings);
            this.panelStrings.Controls.Add(this.infoTipEnterStrings);
            this.panelStrings.Controls.Add(this.labelEnterStrings);
            this.panelStrings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStrings.Location = new System.Drawing.Point(0, 0);
            this.panelStrings.Name = "panelStrings";
            this.panelStrings.PanelType = AddinExpress.AddIns.AdxControls.PanelType.StandardPanel;
            this.panelStrings.Size = new System.Drawing.Size(338, 144);
            this.panelStrings.TabIndex = 174;
            // 
            // textBoxStrings
            // 
            this.textBoxStrings.AllowOnlyNumbers = false;
            this.textBoxStrings.AutoResetErrorMode = true;
            this.textBoxStrings.AutoScroll = false;
            this.textBoxStrings.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.textBoxStrings.Location = new System.Drawing.Point(13, 31);
            this.textBoxStrings.MaxLength = 32767;
            this.textBoxStrings.Multiline = true;
            this.textBoxStrings.Name = "textBoxStrings";
            this.textBoxStrings.NullValue = null;
            this.textBoxStrings.PasswordChar = '\0';
            this.textBoxStrings.Placeholder = null;
            this.textBoxStrings.ReadOnly = false;
            this.textBoxStrings.ShortcutsEnabled = true;
            this.textBoxStrings.ShowButtonsOnlyFocused = false;
            this.textBoxStrings.Size = new System.Drawing.Size(313, 84);
            this.textBoxStrings.TabIndex = 11;
            this.textBoxStrings.UseDefaultStyle = true;
            this.textBoxStrings.TextChanged += new System.EventHandler(this.onComboBox_TextChanged);
            // 
            // infoTipEnterStrings
            // 
            this.infoTipEnterStrings.AutoSize = true;
            this.infoTipEnterStrings.BindControl = this.labelEnterStrings;
            this.infoTipEnterStrings.InfoTipType = AddinExpress.AddIns.AdxControls.InfoTipType.Image;
            this.infoTipEnterStrings.Location = new System.Drawing.Point(167, 5);
            this.infoTipEnterStrings.Name = "infoTipEnterStrings";
            this.infoTipEnterStrings.ShowTopLeft = false;
            this.infoTipEnterStrings.Size = new System.Drawing.Size(16, 16);
            this.infoTipEnterStrings.SuperTipImage = AddinImages.split_by_strings;
            this.infoTipEnterStrings.TabIndex = 172;
            this.infoTipEnterStrings.TabStop = false;
            // 
            // labelEnterStrings
            // 
            this.labelEnterStrings.AutoSize = true;
            this.labelEnterStrings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelEnterStrings.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Label;
            this.labelEnterStrings.Location = new System.Drawing.Point(10, 5);
            this.labelEnterStrings.Name = "labelEnterStrings";
            this.labelEnterStrings.Size = new System.Drawing.Size(153, 15);
            this.labelEnterStrings.TabIndex = 156;
            this.labelEnterStrings.Text = "Enter the strings one per line:";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.infoTip);
            this.panelBottom.Controls.Add(this.labelHowToSplit);
            this.panelBottom.Controls.Add(this.radioColumns);
            this.panelBottom.Controls.Add(this.radioRows);
            this.panelBottom.Controls.Add(this.checkBoxBackup);
            this.panelBottom.Controls.Add(this.buttonSplit);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBottom.Location = new System.Drawing.Point(0, 546);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.PanelType = AddinExpress.AddIns.AdxControls.PanelType.StandardPanel;
            this.panelBottom.Size = new System.Drawing.Size(338, 162);
            this.panelBottom.TabIndex = 174;
            // 
            // infoTip
            // 
            this.infoTip.AutoSize = true;
            this.infoTip.BindControl = this.labelHowToSplit;
            this.infoTip.InfoTipType = AddinExpress.AddIns.AdxControls.InfoTipType.Image;
            this.infoTip.Location = new System.Drawing.Point(150, 18);
            this.infoTip.Name = "infoTip";
            this.infoTip.ShowTopLeft = false;
            this.infoTip.Size = new System.Drawing.Size(16, 16);
            this.infoTip.SuperTipImage = AddinImages.choose_how_to_split_cells;
            this.infoTip.TabIndex = 170;
            this.infoTip.TabStop = false;
            // 
            // SplitText
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.expandablePanelStrings);
            this.Controls.Add(this.expandablePanelMask);
            this.Controls.Add(this.expandablePanelChar);
            this.Name = "SplitText";
            this.Size = new System.Drawing.Size(338, 920);
            this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
            this.expandablePanelChar.PanelControls.ResumeLayout(false);
            this.panelChar.ResumeLayout(false);
            this.panelChar.PerformLayout();
            this.expandablePanelMask.PanelControls.ResumeLayout(false);
            this.panelMask.ResumeLayout(false);
            this.panelMask.PerformLayout();
            this.expandablePanelStrings.PanelControls.ResumeLayout(false);
            this.panelStrings.ResumeLayout(false);
            this.panelStrings.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
        private AddinExpress.AddIns.AdxControls.Button buttonSplit;
        private AddinExpress.AddIns.AdxControls.Label labelHowToSplit;
        private AddinExpress.AddIns.AdxControls.Label labelEnterDelimiters;
        private AddinExpress.AddIns.AdxControls.Label labelEnterStrings;
        private AddinExpress.AddIns.AdxControls.RadioButton radioColumns;
        private AddinExpress.AddIns.AdxControls.RadioButton radioRows;
        private AddinExpress.AddIns.AdxControls.TableColumn tableColumnPreview;
        private AddinExpress.AddIns.AdxControls.ExpandablePanel expandablePanelChar;
        private AddinExpress.AddIns.AdxControls.ExpandablePanel expandablePanelMask;
        private AddinExpress.AddIns.AdxControls.ExpandablePanel expandablePanelStrings;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxComma;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxSpace;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxSemicolon;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxLineBreak;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxCustom;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxTreat;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxCustomText;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxMask;
        private AddinExpress.AddIns.AdxControls.Panel panelChar;
        private AddinExpress.AddIns.AdxControls.Panel panelMask;
        private AddinExpress.AddIns.AdxControls.Panel panelStrings;
        private AddinExpress.AddIns.AdxControls.Panel panelBottom;
        private AddinExpress.AddIns.AdxControls.InfoTip infoTipEnterDelimiters;
        private AddinExpress.AddIns.AdxControls.InfoTip infoTipEnterStrings;
        private AddinExpress.AddIns.AdxControls.TextBox textBoxStrings;
        private AddinExpress.AddIns.AdxControls.InfoTip infoTip;
    }
}
