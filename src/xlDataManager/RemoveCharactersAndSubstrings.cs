/*
 * Lets the user remove custom characters, a named character set or a substring from the selected
 * Excel cells, keeps the choices in the registry options, and runs a RemoveCharactersOperation
 * over the range. The constructor loads stored settings with a flag set that stops SaveSettings
 * from writing while controls are being filled. Every radio, combo text and backup change goes
 * through one handler that saves settings and then recomputes which controls are enabled. The
 * Remove button leads to processData, which saves, checks run conditions, backs up, builds the
 * operation from the current choices, runs it and reports how many cells changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.Templates;
using AddinExpress.MSO;
using AddinExpress.AddIns;

namespace AddinExpress.AddIns.xlDataManager
{
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class RemoveCharactersAndSubstrings : TabPanel
  {
    internal override string HelpTopic
    {
      get { return AddinExpress.AddIns.xlDataManager.Localization.strings.RemoveCharactersHelpTopic; }
    }

    internal override System.Drawing.Icon TabIcon
    {
      // A new Icon is built on every access, sized to 16 pixels scaled for the panel's DPI.
      get { return new System.Drawing.Icon(AddinImages.remove_characters_or_substrings_all_16_112, DPIUtils.GetDPISize(16,DPI), DPIUtils.GetDPISize(16, DPI)); }
    }

    /// <summary>
    /// True only while the constructor runs; SaveSettings returns at once while it is set, so
    /// events raised by InitializeComponent and LoadSettings cannot overwrite stored options with
    /// half-loaded control values.
    /// </summary>
    private bool loadSettingsInProgress = false;
    private static bool Is1904DateSystem;

    public RemoveCharactersAndSubstrings(DataManagerControl template)
      : base(template, ProcessAction.RemoveCharactersAndSubstrings)
    {
      // Set before InitializeComponent because the designer assigns Text and Value with change
      // handlers already attached, and those handlers call SaveSettings.
      loadSettingsInProgress = true;
      try
      {
        InitializeComponent();
        // Workbook auto-backup in the checkbox needs both the add-in level switch and the
        // auto-backup settings to be on.
        this.checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled &&
                                                       AutoBackup.Settings.Enabled;
        applyLanguage();

        DPIUtils.RelocateDPIManually(this, true);
        this.LoadSettings(owner.RegOptions);
      }
      finally
      {
        // Cleared in finally so later edits are saved even if loading throws.
        loadSettingsInProgress = false;
      }
      // Subscribed to a static event; Dispose removes this handler, otherwise the static event
      // would keep the panel reachable after it is closed.
      AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
    }

    /// <summary>
    /// Runs when global auto-backup settings change, and reapplies the stored backup action to the
    /// checkbox.
    /// </summary>
    private void OnAutoBackupSettingsChanged()
    {
      checkBoxBackup.EnableWorkbookAutoBackup = AutoBackup.Enabled;
      checkBoxBackup.Action = owner.RegOptions.RemoveCharactersBackupAction;
    }

    internal override System.Drawing.Size DpiDefaultSize
    {
      get
      {
        // Base size of 338 by 180, scaled for the current DPI.
        return new Size(DPIUtils.GetDPISize(DPI, 338), DPIUtils.GetDPISize(DPI, 180));
      }
    }

    private void applyLanguage()
    {
      checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;
      buttonRemove.Text = xlDataManager.Localization.ui.btnRunRemove;

      radioCustomCharacters.Text = xlDataManager.Localization.ui.chRemoveCustomCharacters;

      // Item order matters: index 1 is All letters, which matches the designer's SelectedIndex of
      // 1.
      comboBoxSets.Value = xlDataManager.Localization.ui.cbSetsAllLetters;
      comboBoxSets.Items.Clear();
      comboBoxSets.Items.AddRange(new object[] {
                xlDataManager.Localization.ui.cbSetsNonPrinting,
                xlDataManager.Localization.ui.cbSetsAllLetters,
                xlDataManager.Localization.ui.cbSetsAllDigits,
                xlDataManager.Localization.ui.cbSetsSpecial});

      radioSets.Text = xlDataManager.Localization.ui.rSets;
      radioSubstring.Text = xlDataManager.Localization.ui.rSubstring;
    }

    /// <summary>
    /// Stretches each combo from its left edge to the content width minus the right indent. For
    /// example, with a content width of 349, a combo at X 186 and an indent of 14, the width
    /// becomes 349 - 186 - 14 = 149.
    /// </summary>
    internal override void ChangeSizes()
    {
      try
      {
        this.SuspendLayout();
        int offset = DPIUtils.GetDefaultPanelRightIndent(DPI);
        comboBoxCustomCharacters.Size = new Size(owner.ContentWidth - comboBoxCustomCharacters.Location.X - offset, comboBoxCustomCharacters.Height);
        comboBoxSets.Size = new Size(owner.ContentWidth - comboBoxSets.Location.X - offset, comboBoxSets.Height);
        comboBoxSubstring.Size = new Size(owner.ContentWidth - comboBoxSubstring.Location.X - offset, comboBoxSubstring.Height);
        if (owner != null) owner.UpdateAutoScrollSize();
      }
      finally
      {
        // In finally so layout resumes even if sizing throws.
        this.ResumeLayout();
      }
    }

    /// <summary>
    /// The button can be disabled because the active custom or substring combo is empty, so focus
    /// then goes to that combo for the user to fill in.
    /// </summary>
    internal override void ShownFocus()
    {
      if (buttonRemove.Enabled)
      {
        buttonRemove.Focus();
        return;
      }
      if (radioCustomCharacters.Checked)
        comboBoxCustomCharacters.Focus();
      if (radioSubstring.Checked)
        comboBoxSubstring.Focus();
    }

    internal override void ValidatePane(AddinExpress.AddIns.Common.AdxThreadInfo thr)
    {
      // With no activation and no trial days left, UpdateControls is skipped, so it cannot turn
      // the button back on here.
      if (!thr.ActivatedVersion && thr.TrialDays <= 0)
      {
        buttonRemove.Enabled = false;
        return;
      }
      this.UpdateControls(1);
    }

    internal override void UpdateControls(int value)
    {
      // Only the combo of the checked mode is editable.
      comboBoxCustomCharacters.Enabled = radioCustomCharacters.Checked;
      comboBoxSets.Enabled = radioSets.Checked;
      comboBoxSubstring.Enabled = radioSubstring.Checked;

      // Reset to enabled first, so the button comes back once the missing text is typed.
      buttonRemove.Enabled = true;

      // The sets mode has no check here because its combo always shows one of the listed sets.
      if (radioCustomCharacters.Checked && string.IsNullOrEmpty(comboBoxCustomCharacters.Text))
      {
        buttonRemove.Enabled = false;
        return;
      }

      if (radioSubstring.Checked && string.IsNullOrEmpty(comboBoxSubstring.Text))
      {
        buttonRemove.Enabled = false;
        return;
      }
    }

    /// <summary>
    /// Hands the Remove button to the owner, which places it with the backup checkbox on its left.
    /// </summary>
    internal override void SetActionButton()
    {
      if (owner == null) return;
      this.ChangeSizes();
      owner.ActionButton = buttonRemove;
      owner.ActionButtonParent = this;
      owner.ControlBeforeActionButtonOnLeft  = true;
      owner.ControlBeforeActionButton = checkBoxBackup;
      buttonRemove.Focus();
    }

    private void processData()
    {
      RemoveCharactersOperation operation = null;
      // Without a data manager nothing is saved or run; only a warning is shown.
      if (this.dataManager == null)
      {
        Messages.ShowWarning(this.TabIcon, Templates.Localization.messages.IsRunAutomation, xlDataManager.Localization.ui.RemoveCharactersTabName);
        return;
      }

      // Typed text goes into the combo's history before SaveSettings, so the stored item list
      // includes it.
      if (radioCustomCharacters.Checked)
      {
        if (!string.IsNullOrEmpty(comboBoxCustomCharacters.Text))
          Common.AddValueToComboboxItems(comboBoxCustomCharacters, comboBoxCustomCharacters.Text);
      }

      if (radioSubstring.Checked)
      {
        if (!string.IsNullOrEmpty(comboBoxSubstring.Text))
          Common.AddValueToComboboxItems(comboBoxSubstring, comboBoxSubstring.Text);
      }

      SaveSettings(owner.RegOptions);

      try
      {
        // The range selector stays disabled for the whole run; the outer finally turns it back on.
        owner.selectRangeController.Enabled = false;

        if (dataManager.CheckConditionBeforeRun(owner.selectRangeControllerItem, xlDataManager.Localization.ui.RemoveCharactersTabName, this.TabIcon, true, true, true))
        {
          // Defaults to true so ScreenUpdating is turned back on even if reading the current value
          // throws.
          bool screenUpdate = true;
          try
          {
            screenUpdate = owner.ExcelApp.ScreenUpdating;
            owner.ExcelApp.ScreenUpdating = false;

            // Returning here still runs both finally blocks, restoring screen updating and
            // releasing the data manager, but no message is shown.
            if (owner.BackupWorksheetCall(ProcessAction.RemoveCharactersAndSubstrings, checkBoxBackup) == false) return;
            
            // The current culture's decimal separator follows Excel: the custom separator when
            // system separators are off, otherwise the one from the startup system culture.
            if (!XL.adxExcelUtils.Application.excelApp.UseSystemSeparators)
            {
              CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = XL.adxExcelUtils.Application.excelApp.DecimalSeparator;
            }
            else
            {
              CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = XL.adxExcelUtils.Application.SystemStartupCulture.NumberFormat.NumberDecimalSeparator;
            }

            operation = getOperation();
            // The operation runs through the progress dialog, which is also told whether the range
            // has more than 500 source cells.
            ProgressForm.DialogExecuteThread(
                new ProgressMethod(operation.processDataThread),
                (dataManager.SourceCellsCount > 500), operation,
                xlDataManager.Localization.ui.RemoveCharactersTabName);
            // A run that changed nothing deletes the backup it made.
            if (operation.ChangedCellsCount == 0)
            {
              dataManager.TryDeleteBackup();
            }
            global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.RemoveCharactersAndSubstrings, global::AddIns.Templates.Statistic.IncreaseType.Run);
          }
          finally
          {
            owner.ExcelApp.ScreenUpdating = screenUpdate;
          }

          // A data manager warning is appended after a blank line.
          var warning = dataManager.Warning != string.Empty
                          ? "\n\n" + dataManager.Warning
                          : string.Empty;

          // One cell uses the singular forms: an empty plural suffix and ProcessedHas. For 3 cells
          // the message gets 3, ProcessS and ProcessedHave.
          if (operation.ChangedCellsCount > 0)
          {
            Messages.ShowInformation(this.TabIcon,
                                      string.Format(xlDataManager.Localization.messages.CellsWereProcessedFormat,
                                                    operation.ChangedCellsCount,
                                                    operation.ChangedCellsCount == 1
                                                        ? ""
                                                        : xlDataManager.Localization.messages.ProcessS,
                                                    operation.ChangedCellsCount == 1
                                                        ? xlDataManager.Localization.messages.ProcessedHas
                                                        : xlDataManager.Localization.messages.ProcessedHave) + warning,
                                      xlDataManager.Localization.ui.RemoveCharactersTabName);
          }
          else
          {
            // Zero changed cells is reported with the literal word No and the plural forms.
            Messages.ShowInformation(this.TabIcon,
                                      string.Format(xlDataManager.Localization.messages.CellsWereProcessedFormat,
                                                    "No",
                                                    xlDataManager.Localization.messages.ProcessS,
                                                    xlDataManager.Localization.messages.ProcessedHave) + warning,
                                      xlDataManager.Localization.ui.RemoveCharactersTabName);
          }

          new AdxThreadInfoCheck(true).Execute(Consts.GetThreadInfoProperties(),
                                                AdxThreadInfoCheck.DialogueMode.Notification,
                                                DisplayModeParameters.Instance, true);
        }
      }
      finally
      {
        // Runs on success, on the early backup return and on exceptions, so the data manager is
        // always released and the backup sheet name cleared.
        dataManager.Release();
        dataManager.BackupSheetName = string.Empty;
        owner.selectRangeController.Enabled = true;
      }
    }

    /// <summary>
    /// Builds the operation from the checked radio. Set names are matched against the localized
    /// strings, so text matching none of them leaves Set at the value the operation starts with.
    /// </summary>
    private RemoveCharactersOperation getOperation()
    {
      var operation = new RemoveCharactersOperation(Is1904DateSystem, owner);
      if (radioCustomCharacters.Checked)
      {
        operation.Method = RemoveCharactersOperation.RemoveMethod.Custom;
        operation.CustomCharacters = comboBoxCustomCharacters.Text;
      }
      else if (radioSets.Checked)
      {
        operation.Method = RemoveCharactersOperation.RemoveMethod.Sets;
        if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsNonPrinting)
          operation.Set = RemoveCharactersOperation.Sets.NonPrinting;
        if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsAllLetters)
          operation.Set = RemoveCharactersOperation.Sets.Letters;
        if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsAllDigits)
          operation.Set = RemoveCharactersOperation.Sets.Digits;
        if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsSpecial)
          operation.Set = RemoveCharactersOperation.Sets.Special;
      }
      else if (radioSubstring.Checked)
      {
        operation.Method = RemoveCharactersOperation.RemoveMethod.Substring;
        operation.Text = comboBoxSubstring.Text;
      }
      return operation;
    }

    internal override void SaveSettings(adxRegistry regOptions)
    {
      // Skipped during loading; see loadSettingsInProgress.
      if (this.loadSettingsInProgress) return;

      // Stored method codes: 0 custom characters, 1 sets, 2 substring; LoadSettings reads the same
      // codes.
      if (radioCustomCharacters.Checked)
        regOptions.removeCharactersAndSubstringsMethod = 0;
      else if (radioSets.Checked)
        regOptions.removeCharactersAndSubstringsMethod = 1;
      else if (radioSubstring.Checked)
        regOptions.removeCharactersAndSubstringsMethod = 2;

      regOptions.cbCustomCharactersText = comboBoxCustomCharacters.Text;
      regOptions.cbCustomCharactersItems = Common.ComboboxItemsToArray(comboBoxCustomCharacters);

      regOptions.cbSubstringText = comboBoxSubstring.Text;
      regOptions.cbSubstringTextItems = Common.ComboboxItemsToArray(comboBoxSubstring);

      // Set codes 0 to 3 follow the item order from applyLanguage; text matching no set leaves the
      // stored code unchanged.
      if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsNonPrinting)
        regOptions.cbSets = 0;
      else if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsAllLetters)
        regOptions.cbSets = 1;
      else if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsAllDigits)
        regOptions.cbSets = 2;
      else if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsSpecial)
        regOptions.cbSets = 3;

      regOptions.RemoveCharactersBackupChecked = this.checkBoxBackup.Checked;
      regOptions.RemoveCharactersBackupAction = this.checkBoxBackup.Action;
    }

    internal override void LoadSettings(adxRegistry regOptions)
    {
      int i = regOptions.removeCharactersAndSubstringsMethod;
      // Checked first so a stored method outside 0 to 2 falls back to custom characters.
      radioCustomCharacters.Checked = true;
      switch (i)
      {
        case 0:
          radioCustomCharacters.Checked = true;
          break;
        case 1:
          radioSets.Checked = true;
          break;
        case 2:
          radioSubstring.Checked = true;
          break;
      }

      comboBoxCustomCharacters.Text = regOptions.cbCustomCharactersText;
      // Items are replaced only when a stored list exists, otherwise the combo keeps its designer
      // items.
      if (regOptions.cbCustomCharactersItems != null)
      {
        comboBoxCustomCharacters.Items.Clear();
        comboBoxCustomCharacters.Items.AddRange(regOptions.cbCustomCharactersItems);
      }

      comboBoxSubstring.Text = regOptions.cbSubstringText;
      if (regOptions.cbSubstringTextItems != null)
      {
        comboBoxSubstring.Items.Clear();
        comboBoxSubstring.Items.AddRange(regOptions.cbSubstringTextItems);
      }

      i = regOptions.cbSets;
      // An unknown code leaves the combo at All letters, set in applyLanguage.
      switch (i)
      {
        case 0:
          comboBoxSets.Text = xlDataManager.Localization.ui.cbSetsNonPrinting;
          break;
        case 1:
          comboBoxSets.Text = xlDataManager.Localization.ui.cbSetsAllLetters;
          break;
        case 2:
          comboBoxSets.Text = xlDataManager.Localization.ui.cbSetsAllDigits;
          break;
        case 3:
          comboBoxSets.Text = xlDataManager.Localization.ui.cbSetsSpecial;
          break;
      }

      checkBoxBackup.Checked = regOptions.RemoveCharactersBackupChecked;
      checkBoxBackup.Action = regOptions.RemoveCharactersBackupAction;

      // Syncs the enabled state of combos and the button with the loaded choices.
      this.UpdateControls(0);
    }


    private void on_SizeChanged(object sender, EventArgs e)
    {
      this.ChangeSizes();
    }

    /// <summary>
    /// Shared by all three radios, all three combos' text and the backup checkbox settings.
    /// </summary>
    private void onCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      this.SaveSettings(owner.RegOptions);
      this.UpdateControls(0);
    }

    private void onButtonRemove_Click(object sender, EventArgs e)
    {
      this.processData();
    }
  }
}
