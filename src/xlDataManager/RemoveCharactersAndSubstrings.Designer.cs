namespace AddinExpress.AddIns.xlDataManager
{
  partial class RemoveCharactersAndSubstrings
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveCharactersAndSubstrings));
      this.comboBoxSubstring = new AdxControls.ComboBox();
      this.radioSubstring = new AdxControls.RadioButton();
      this.radioSets = new AdxControls.RadioButton();
      this.comboBoxSets = new AdxControls.ComboBox();
      this.comboBoxCustomCharacters = new AdxControls.ComboBox();
      this.radioCustomCharacters = new AdxControls.RadioButton();
      this.checkBoxBackup = new AdxControls.CheckBoxBackup();
      this.buttonRemove = new AdxControls.Button();
      this.SuspendLayout();
      // 
      // comboBoxSubstring
      // 
      this.comboBoxSubstring.AllowOnlyNumbers = false;
      this.comboBoxSubstring.AllowPopupWhenTextChanged = true;
      this.comboBoxSubstring.AutoResetErrorMode = true;
      this.comboBoxSubstring.DescriptionWidthPercent = 65;
      this.comboBoxSubstring.ErrorMode = AdxControls.TextBoxErrorMode.None;
      this.comboBoxSubstring.IsDropDown = false;
      this.comboBoxSubstring.IsSymbolsTyping = false;
      this.comboBoxSubstring.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxSubstring.Items")));
      this.comboBoxSubstring.Location = new System.Drawing.Point(186, 61);
      this.comboBoxSubstring.MaxLength = 32767;
      this.comboBoxSubstring.MaxPopupItemsCount = 10;
      this.comboBoxSubstring.Name = "comboBoxSubstring";
      this.comboBoxSubstring.PasswordChar = '\0';
      this.comboBoxSubstring.Placeholder = null;
      this.comboBoxSubstring.SelectedIndex = -1;
      this.comboBoxSubstring.ShowDescription = false;
      this.comboBoxSubstring.ShowDropButton = true;
      this.comboBoxSubstring.Size = new System.Drawing.Size(149, 24);
      this.comboBoxSubstring.TabIndex = 11;
      this.comboBoxSubstring.UseDefaultStyle = true;
      this.comboBoxSubstring.Value = "";
      this.comboBoxSubstring.TextChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
      // 
      // radioSubstring
      // 
      this.radioSubstring.AutoSize = true;
      this.radioSubstring.Location = new System.Drawing.Point(12, 63);
      this.radioSubstring.Name = "radioSubstring";
      this.radioSubstring.Size = new System.Drawing.Size(128, 19);
      this.radioSubstring.TabIndex = 8;
      this.radioSubstring.Text = "Remove a substring:";
      this.radioSubstring.UseDefaultStyle = true;
      this.radioSubstring.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
      // 
      // radioSets
      // 
      this.radioSets.AutoSize = true;
      this.radioSets.Location = new System.Drawing.Point(12, 33);
      this.radioSets.Name = "radioSets";
      this.radioSets.Size = new System.Drawing.Size(142, 19);
      this.radioSets.TabIndex = 7;
      this.radioSets.Text = "Remove character sets:";
      this.radioSets.UseDefaultStyle = true;
      this.radioSets.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
      // 
      // comboBoxSets
      // 
      this.comboBoxSets.AllowOnlyNumbers = false;
      this.comboBoxSets.AllowPopupWhenTextChanged = true;
      this.comboBoxSets.AutoResetErrorMode = true;
      this.comboBoxSets.DescriptionWidthPercent = 65;
      this.comboBoxSets.ErrorMode = AdxControls.TextBoxErrorMode.None;
      this.comboBoxSets.IsDropDown = true;
      this.comboBoxSets.IsSymbolsTyping = false;
      this.comboBoxSets.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxSets.Items")));
      this.comboBoxSets.Location = new System.Drawing.Point(186, 31);
      this.comboBoxSets.MaxLength = 32767;
      this.comboBoxSets.MaxPopupItemsCount = 10;
      this.comboBoxSets.Name = "comboBoxSets";
      this.comboBoxSets.PasswordChar = '\0';
      this.comboBoxSets.Placeholder = null;
      this.comboBoxSets.SelectedIndex = 1;
      this.comboBoxSets.ShowDescription = false;
      this.comboBoxSets.ShowDropButton = true;
      this.comboBoxSets.Size = new System.Drawing.Size(149, 24);
      this.comboBoxSets.TabIndex = 10;
      this.comboBoxSets.Text = "All letters";
      this.comboBoxSets.UseDefaultStyle = true;
      this.comboBoxSets.Value = "All letters";
      this.comboBoxSets.TextChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
      // 
      // comboBoxCustomCharacters
      // 
      this.comboBoxCustomCharacters.AllowOnlyNumbers = false;
      this.comboBoxCustomCharacters.AllowPopupWhenTextChanged = true;
      this.comboBoxCustomCharacters.AutoResetErrorMode = true;
      this.comboBoxCustomCharacters.DescriptionWidthPercent = 65;
      this.comboBoxCustomCharacters.ErrorMode = AdxControls.TextBoxErrorMode.None;
      this.comboBoxCustomCharacters.IsDropDown = false;
      this.comboBoxCustomCharacters.IsSymbolsTyping = false;
      this.comboBoxCustomCharacters.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxCustomCharacters.Items")));
      this.comboBoxCustomCharacters.Location = new System.Drawing.Point(186, 1);
      this.comboBoxCustomCharacters.MaxLength = 32767;
      this.comboBoxCustomCharacters.MaxPopupItemsCount = 10;
      this.comboBoxCustomCharacters.Name = "comboBoxCustomCharacters";
      this.comboBoxCustomCharacters.PasswordChar = '\0';
      this.comboBoxCustomCharacters.Placeholder = null;
      this.comboBoxCustomCharacters.SelectedIndex = -1;
      this.comboBoxCustomCharacters.ShowDescription = false;
      this.comboBoxCustomCharacters.ShowDropButton = true;
      this.comboBoxCustomCharacters.Size = new System.Drawing.Size(149, 24);
      this.comboBoxCustomCharacters.TabIndex = 9;
      this.comboBoxCustomCharacters.UseDefaultStyle = true;
      this.comboBoxCustomCharacters.Value = "";
      this.comboBoxCustomCharacters.TextChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
      // 
      // radioCustomCharacters
      // 
      this.radioCustomCharacters.AutoSize = true;
      this.radioCustomCharacters.Location = new System.Drawing.Point(12, 3);
      this.radioCustomCharacters.Name = "radioCustomCharacters";
      this.radioCustomCharacters.Size = new System.Drawing.Size(167, 19);
      this.radioCustomCharacters.TabIndex = 6;
      this.radioCustomCharacters.Text = "Remove custom characters:";
      this.radioCustomCharacters.UseDefaultStyle = true;
      this.radioCustomCharacters.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
      // 
      // checkBoxBackup
      // 
      this.checkBoxBackup.Action = AdxControls.AutoBackupActions.Move;
      this.checkBoxBackup.Checked = false;
      this.checkBoxBackup.EnableWorkbookAutoBackup = true;
      this.checkBoxBackup.Location = new System.Drawing.Point(12, 100);
      this.checkBoxBackup.Name = "checkBoxBackup";
      this.checkBoxBackup.Size = new System.Drawing.Size(81, 19);
      this.checkBoxBackup.TabIndex = 149;
      this.checkBoxBackup.Text = "Back up worksheet";
      this.checkBoxBackup.SettingsChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
      // 
      // buttonRemove
      // 
      this.buttonRemove.Badge = -1;
      this.buttonRemove.BadgeImage = null;
      this.buttonRemove.BadgePaddings = new System.Windows.Forms.Padding(0);
      this.buttonRemove.ButtonType = AdxControls.ButtonType.Primary;
      this.buttonRemove.DisabledBadgeImage = null;
      this.buttonRemove.DisabledImage = null;
      this.buttonRemove.DisabledImageSprite = null;
      this.buttonRemove.DisableTableStyle = false;
      this.buttonRemove.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonRemove.Image = null;
      this.buttonRemove.ImageSprite = null;
      this.buttonRemove.Location = new System.Drawing.Point(257, 98);
      this.buttonRemove.Name = "buttonRemove";
      this.buttonRemove.Size = new System.Drawing.Size(78, 24);
      this.buttonRemove.TabIndex = 150;
      this.buttonRemove.Tag = "1";
      this.buttonRemove.Text = "Remove";
      this.buttonRemove.WithArrow = false;
      this.buttonRemove.Click += new System.EventHandler(this.onButtonRemove_Click);
      // 
      // RemoveCharactersAndSubstrings
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.checkBoxBackup);
      this.Controls.Add(this.buttonRemove);
      this.Controls.Add(this.comboBoxSubstring);
      this.Controls.Add(this.radioSubstring);
      this.Controls.Add(this.radioSets);
      this.Controls.Add(this.comboBoxSets);
      this.Controls.Add(this.comboBoxCustomCharacters);
      this.Controls.Add(this.radioCustomCharacters);
      this.Name = "RemoveCharactersAndSubstrings";
      this.Size = new System.Drawing.Size(349, 180);
      this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private AdxControls.ComboBox comboBoxSubstring;
    private AdxControls.RadioButton radioSubstring;
    private AdxControls.RadioButton radioSets;
    private AdxControls.ComboBox comboBoxSets;
    private AdxControls.ComboBox comboBoxCustomCharacters;
    private AdxControls.RadioButton radioCustomCharacters;
    private AdxControls.CheckBoxBackup checkBoxBackup;
    private AdxControls.Button buttonRemove;
  }
}
