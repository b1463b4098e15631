namespace AddinExpress.AddIns.xlDataManager
{
    partial class ClearFormatting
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
            checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
            buttonClear = new AddinExpress.AddIns.AdxControls.Button();
            labelBorders = new AddinExpress.AddIns.AdxControls.Label();
            labelTextColor = new AddinExpress.AddIns.AdxControls.Label();
            labelBackgroundColor = new AddinExpress.AddIns.AdxControls.Label();
            checkBoxBorders = new AddinExpress.AddIns.AdxControls.CheckBox();
            checkBoxTextColor = new AddinExpress.AddIns.AdxControls.CheckBox();
            checkBoxBackgroundColor = new AddinExpress.AddIns.AdxControls.CheckBox();
            labelFont = new AddinExpress.AddIns.AdxControls.Label();
            labelAligment = new AddinExpress.AddIns.AdxControls.Label();
            labelNumberFormat = new AddinExpress.AddIns.AdxControls.Label();
            checkBoxFont = new AddinExpress.AddIns.AdxControls.CheckBox();
            checkBoxAligment = new AddinExpress.AddIns.AdxControls.CheckBox();
            checkBoxNumberFormat = new AddinExpress.AddIns.AdxControls.CheckBox();
            labelWarningDescription = new AddinExpress.AddIns.AdxControls.Label();
            labelWarning = new AddinExpress.AddIns.AdxControls.Label();
            panelWarning = new AddinExpress.AddIns.AdxControls.Panel();
            labelConditional = new AddinExpress.AddIns.AdxControls.Label();
            checkBoxConditional = new AddinExpress.AddIns.AdxControls.CheckBox();
            panelWarning.SuspendLayout();
            SuspendLayout();
            // 
            // checkBoxBackup
            // 
            checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.CopySheet;
            checkBoxBackup.Checked = false;
            checkBoxBackup.EnableWorkbookAutoBackup = true;
            checkBoxBackup.Location = new System.Drawing.Point(12, 469);
            checkBoxBackup.Name = "checkBoxBackup";
            checkBoxBackup.Size = new System.Drawing.Size(81, 19);
            checkBoxBackup.TabIndex = 6;
            checkBoxBackup.Text = "Back up worksheet";
            checkBoxBackup.SettingsChanged += onCheckBox_CheckedChanged;
            // 
            // buttonClear
            // 
            buttonClear.Badge = -1;
            buttonClear.BadgeImage = null;
            buttonClear.BadgePaddings = new System.Windows.Forms.Padding(0, 0, 0, 0);
            buttonClear.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.Primary;
            buttonClear.DisabledBadgeImage = null;
            buttonClear.DisabledImage = null;
            buttonClear.DisabledImageSprite = null;
            buttonClear.DisableTableStyle = false;
            buttonClear.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            buttonClear.Image = null;
            buttonClear.ImageSprite = null;
            buttonClear.Location = new System.Drawing.Point(245, 467);
            buttonClear.Name = "buttonClear";
            buttonClear.Size = new System.Drawing.Size(78, 24);
            buttonClear.TabIndex = 7;
            buttonClear.Tag = "1";
            buttonClear.Text = "Clear";
            buttonClear.WithArrow = false;
            buttonClear.Click += onButtonClear_Click;
            // 
            // labelBorders
            // 
            labelBorders.AutoSize = true;
            labelBorders.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            labelBorders.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            labelBorders.Location = new System.Drawing.Point(29, 426);
            labelBorders.Name = "labelBorders";
            labelBorders.Size = new System.Drawing.Size(303, 15);
            labelBorders.TabIndex = 128;
            labelBorders.Text = "The borders will be removed";
            labelBorders.Click += onLabelDescription_Clicked;
            // 
            // labelTextColor
            // 
            labelTextColor.AutoSize = true;
            labelTextColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            labelTextColor.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            labelTextColor.Location = new System.Drawing.Point(29, 315);
            labelTextColor.Name = "labelTextColor";
            labelTextColor.Size = new System.Drawing.Size(303, 15);
            labelTextColor.TabIndex = 127;
            labelTextColor.Text = "The text color will be reset to automatic";
            labelTextColor.Click += onLabelDescription_Clicked;
            // 
            // labelBackgroundColor
            // 
            labelBackgroundColor.AutoSize = true;
            labelBackgroundColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            labelBackgroundColor.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            labelBackgroundColor.Location = new System.Drawing.Point(29, 262);
            labelBackgroundColor.Name = "labelBackgroundColor";
            labelBackgroundColor.Size = new System.Drawing.Size(303, 15);
            labelBackgroundColor.TabIndex = 126;
            labelBackgroundColor.Text = "The background color will be removed";
            labelBackgroundColor.Click += onLabelDescription_Clicked;
            // 
            // checkBoxBorders
            // 
            checkBoxBorders.AutoSize = true;
            checkBoxBorders.Location = new System.Drawing.Point(12, 406);
            checkBoxBorders.Name = "checkBoxBorders";
            checkBoxBorders.Size = new System.Drawing.Size(61, 19);
            checkBoxBorders.TabIndex = 5;
            checkBoxBorders.Text = "Borders";
            checkBoxBorders.UseDefaultStyle = true;
            checkBoxBorders.CheckedChanged += onCheckBox_CheckedChanged;
            // 
            // checkBoxTextColor
            // 
            checkBoxTextColor.AutoSize = true;
            checkBoxTextColor.Location = new System.Drawing.Point(12, 295);
            checkBoxTextColor.Name = "checkBoxTextColor";
            checkBoxTextColor.Size = new System.Drawing.Size(72, 19);
            checkBoxTextColor.TabIndex = 4;
            checkBoxTextColor.Text = "Text color";
            checkBoxTextColor.UseDefaultStyle = true;
            checkBoxTextColor.CheckedChanged += onCheckBox_CheckedChanged;
            // 
            // checkBoxBackgroundColor
            // 
            checkBoxBackgroundColor.AutoSize = true;
            checkBoxBackgroundColor.Location = new System.Drawing.Point(12, 242);
            checkBoxBackgroundColor.Name = "checkBoxBackgroundColor";
            checkBoxBackgroundColor.Size = new System.Drawing.Size(115, 19);
            checkBoxBackgroundColor.TabIndex = 3;
            checkBoxBackgroundColor.Text = "Background color";
            checkBoxBackgroundColor.UseDefaultStyle = true;
            checkBoxBackgroundColor.CheckedChanged += onCheckBox_CheckedChanged;
            // 
            // labelFont
            // 
            labelFont.AutoSize = true;
            labelFont.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            labelFont.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            labelFont.Location = new System.Drawing.Point(29, 205);
            labelFont.Name = "labelFont";
            labelFont.Size = new System.Drawing.Size(303, 15);
            labelFont.TabIndex = 155;
            labelFont.Text = "The font will be reset to Calibri 11pt";
            labelFont.Click += onLabelDescription_Clicked;
            // 
            // labelAligment
            // 
            labelAligment.AutoSize = true;
            labelAligment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            labelAligment.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            labelAligment.Location = new System.Drawing.Point(29, 152);
            labelAligment.Name = "labelAligment";
            labelAligment.Size = new System.Drawing.Size(303, 15);
            labelAligment.TabIndex = 154;
            labelAligment.Text = "The aligment will be reset to General, bottom";
            labelAligment.Click += onLabelDescription_Clicked;
            // 
            // labelNumberFormat
            // 
            labelNumberFormat.AutoSize = true;
            labelNumberFormat.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            labelNumberFormat.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            labelNumberFormat.Location = new System.Drawing.Point(29, 106);
            labelNumberFormat.Name = "labelNumberFormat";
            labelNumberFormat.Size = new System.Drawing.Size(303, 15);
            labelNumberFormat.TabIndex = 153;
            labelNumberFormat.Text = "The format in the selected range will be reset to General";
            labelNumberFormat.Click += onLabelDescription_Clicked;
            // 
            // checkBoxFont
            // 
            checkBoxFont.AutoSize = true;
            checkBoxFont.Location = new System.Drawing.Point(12, 185);
            checkBoxFont.Name = "checkBoxFont";
            checkBoxFont.Size = new System.Drawing.Size(45, 19);
            checkBoxFont.TabIndex = 2;
            checkBoxFont.Text = "Font";
            checkBoxFont.UseDefaultStyle = true;
            checkBoxFont.CheckedChanged += onCheckBox_CheckedChanged;
            // 
            // checkBoxAligment
            // 
            checkBoxAligment.AutoSize = true;
            checkBoxAligment.Location = new System.Drawing.Point(12, 132);
            checkBoxAligment.Name = "checkBoxAligment";
            checkBoxAligment.Size = new System.Drawing.Size(70, 19);
            checkBoxAligment.TabIndex = 1;
            checkBoxAligment.Text = "Aligment";
            checkBoxAligment.UseDefaultStyle = true;
            checkBoxAligment.CheckedChanged += onCheckBox_CheckedChanged;
            // 
            // checkBoxNumberFormat
            // 
            checkBoxNumberFormat.AutoSize = true;
            checkBoxNumberFormat.Location = new System.Drawing.Point(12, 86);
            checkBoxNumberFormat.Name = "checkBoxNumberFormat";
            checkBoxNumberFormat.Size = new System.Drawing.Size(104, 19);
            checkBoxNumberFormat.TabIndex = 0;
            checkBoxNumberFormat.Text = "Number format";
            checkBoxNumberFormat.UseDefaultStyle = true;
            checkBoxNumberFormat.CheckedChanged += onCheckBox_CheckedChanged;
            // 
            // labelWarningDescription
            // 
            labelWarningDescription.AutoSize = true;
            labelWarningDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            labelWarningDescription.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Question;
            labelWarningDescription.Location = new System.Drawing.Point(12, 32);
            labelWarningDescription.Name = "labelWarningDescription";
            labelWarningDescription.Size = new System.Drawing.Size(311, 30);
            labelWarningDescription.TabIndex = 161;
            labelWarningDescription.Text = "Cell have Table Format. Go to DESIGN Tab to change bla bla bla";
            // 
            // labelWarning
            // 
            labelWarning.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            labelWarning.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Caption;
            labelWarning.Location = new System.Drawing.Point(12, 12);
            labelWarning.Name = "labelWarning";
            labelWarning.Size = new System.Drawing.Size(313, 15);
            labelWarning.TabIndex = 163;
            labelWarning.Text = "Warning!";
            // 
            // panelWarning
            // 
            panelWarning.BackColor = System.Drawing.Color.Transparent;
            panelWarning.Controls.Add(labelWarningDescription);
            panelWarning.Controls.Add(labelWarning);
            panelWarning.Location = new System.Drawing.Point(0, 0);
            panelWarning.Name = "panelWarning";
            panelWarning.PanelType = AddinExpress.AddIns.AdxControls.PanelType.Warning;
            panelWarning.Size = new System.Drawing.Size(338, 74);
            panelWarning.TabIndex = 164;
            // 
            // labelConditional
            // 
            labelConditional.AutoSize = true;
            labelConditional.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            labelConditional.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            labelConditional.Location = new System.Drawing.Point(29, 368);
            labelConditional.Name = "labelConditional";
            labelConditional.Size = new System.Drawing.Size(303, 15);
            labelConditional.TabIndex = 166;
            labelConditional.Text = "All Conditional Formatting Rules will be removed";
            labelConditional.Click += onLabelDescription_Clicked;
            // 
            // checkBoxConditional
            // 
            checkBoxConditional.AutoSize = true;
            checkBoxConditional.Location = new System.Drawing.Point(12, 348);
            checkBoxConditional.Name = "checkBoxConditional";
            checkBoxConditional.Size = new System.Drawing.Size(145, 19);
            checkBoxConditional.TabIndex = 165;
            checkBoxConditional.Text = "Conditional Formatting";
            checkBoxConditional.UseDefaultStyle = true;
            checkBoxConditional.CheckedChanged += onCheckBox_CheckedChanged;
            // 
            // ClearFormatting
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            Controls.Add(labelConditional);
            Controls.Add(checkBoxConditional);
            Controls.Add(panelWarning);
            Controls.Add(labelFont);
            Controls.Add(labelAligment);
            Controls.Add(labelNumberFormat);
            Controls.Add(checkBoxFont);
            Controls.Add(checkBoxAligment);
            Controls.Add(checkBoxNumberFormat);
            Controls.Add(checkBoxBackup);
            Controls.Add(buttonClear);
            Controls.Add(labelBorders);
            Controls.Add(labelTextColor);
            Controls.Add(labelBackgroundColor);
            Controls.Add(checkBoxBorders);
            Controls.Add(checkBoxTextColor);
            Controls.Add(checkBoxBackgroundColor);
            Name = "ClearFormatting";
            Size = new System.Drawing.Size(338, 627);
            SizeChanged += on_SizeChanged;
            panelWarning.ResumeLayout(false);
            panelWarning.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private AddinExpress.AddIns.AdxControls.Button buttonClear;
        private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxBorders;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxTextColor;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxBackgroundColor;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxFont;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxAligment;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxNumberFormat;
        private AddinExpress.AddIns.AdxControls.Label labelBorders;
        private AddinExpress.AddIns.AdxControls.Label labelTextColor;
        private AddinExpress.AddIns.AdxControls.Label labelBackgroundColor;
        private AddinExpress.AddIns.AdxControls.Label labelFont;
        private AddinExpress.AddIns.AdxControls.Label labelAligment;
        private AddinExpress.AddIns.AdxControls.Label labelNumberFormat;
        private AddinExpress.AddIns.AdxControls.Label labelWarningDescription;
        private AddinExpress.AddIns.AdxControls.Label labelWarning;
        private AddinExpress.AddIns.AdxControls.Panel panelWarning;
        private AddinExpress.AddIns.AdxControls.Label labelConditional;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxConditional;
    }
}
