/*
 * Implements a Windows Forms task panel that removes characters from the selected Excel cells,
 * either by content (listed characters, character classes, a substring) or by position (a leading
 * or trailing count, or everything before or after a marker text). Each option change saves the
 * settings through SaveSettings and refreshes control states through UpdateControls. LoadSettings
 * restores the panel from the same stored codes. When Remove is pressed, processData checks the
 * selection, makes the backup and sets the decimal separator. It then runs processDataThread,
 * which builds a RemoveCharactersOperation from the controls, runs processValue on every constant
 * cell and writes the results back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using AddinExpress.AddIns;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.XL;
using Microsoft.Office.Interop.Excel;

#region ReSharper
// ReSharper disable CheckNamespace

// ReSharper disable once InconsistentNaming
#pragma warning disable 1591
#endregion ReSharper

namespace AddinExpress.AddIns.xlDataManager
{
    [ComVisible(false)]
    public class RemoveCharacters : TabPanel
    {
        /// <summary>
        /// The operation built by getOperation at the start of each run; processValue reads its
        /// Method, Set, Text, Count and Position for every cell.
        /// </summary>
        private RemoveCharactersOperation operation;
        /// <summary>
        /// Running total of changed cells across all areas in one run. processDataThread resets it,
        /// and processData reads it afterwards to delete an unneeded backup and to choose the
        /// message wording.
        /// </summary>
        private int changedCellsCount;
        /// <summary>
        /// Kept true while the constructor loads stored settings, so the change events fired by
        /// setting the controls do not call SaveSettings with a half-restored panel.
        /// </summary>
        private bool loadSettingsInProgress;

        /// <summary>
        /// Static, so it is shared by every instance. processDataThread writes it from the
        /// workbook's Date1904 flag; getOperation passes it to the new operation before that write
        /// happens.
        /// </summary>
        private static bool Is1904DateSystem;
        
        /// <summary>
        /// Help topic key that the base panel uses to open help for this tab.
        /// </summary>
        internal override string HelpTopic
        {
            get { return AddinExpress.AddIns.xlDataManager.Localization.strings.RemoveUnwantedCharactersHelpTopic; }
        }

        internal override System.Drawing.Icon TabIcon
        {
            // Builds a new icon on each read, sized to 16 pixels scaled for the panel's current
            // DPI.
            get { return new System.Drawing.Icon(AddinImages.remove_characters_all_16_112, AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI), AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI)); }
        }

        /// <summary>
        /// Creates the controls, localizes their text, adjusts them for DPI and restores saved
        /// options. The auto-backup event is subscribed last; Dispose unsubscribes it.
        /// </summary>
        public RemoveCharacters(DataManagerControl template)
            :
            base(template, ProcessAction.RemoveUnwantedCharacters)
        {
            // Set before InitializeComponent because control change events can fire from there on,
            // and each one routes into SaveSettings.
            loadSettingsInProgress = true;
            try
            {
                InitializeComponent();

                // Workbook auto-backup is offered in the backup check box only when it is allowed
                // for the add-in and also turned on in the AutoBackup settings.
                checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AddinExpress.AddIns.Common.AutoBackup.Settings.Enabled;
                applyLanguage();

                DPIUtils.RelocateDPIManually(this, true);

                LoadSettings(owner.RegOptions);
            }
            finally
            {
                // Cleared in finally, so an exception during loading does not leave SaveSettings
                // disabled for good.
                loadSettingsInProgress = false;
            }
            AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }

        /// <summary>
        /// Called when auto-backup settings change elsewhere. It re-reads the enabled flag and
        /// reapplies the stored backup action so the check box matches the new settings.
        /// </summary>
        private void OnAutoBackupSettingsChanged()
        {
            checkBoxBackup.EnableWorkbookAutoBackup = AutoBackup.Enabled;
            checkBoxBackup.Action = owner.RegOptions.RemoveCharactersBackupAction;
        }

        internal override Size DpiDefaultSize
        {
            // Default panel size of 338 by 616 logical pixels, scaled by DPIUtils for the current
            // DPI.
            get { return new Size(DPIUtils.GetDPISize(DPI, 338), DPIUtils.GetDPISize(DPI, 616)); }
        }

        /// <summary>
        /// Puts localized strings on every caption. The sets combo box is rebuilt with four
        /// entries. getOperation, SaveSettings and LoadSettings all match its text against these
        /// same strings, so the four must stay identical.
        /// </summary>
        private void applyLanguage()
        {
            checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;
            buttonRemove.Text = xlDataManager.Localization.ui.btnRunRemove;
            columnPreview.Caption = xlDataManager.Localization.ui.panelPreviewCaption;
            expandablePanelChar.Caption = xlDataManager.Localization.ui.expandablePanelCharRemove;
            expandablePanelPosition.Caption = xlDataManager.Localization.ui.expandablePanelPosition;
            radioCustomCharacters.Text = xlDataManager.Localization.ui.chRemoveCustomCharacters;
            // The value is set to the "all letters" entry before the item list is refilled, so the
            // combo box never shows stale text from another language.
            comboBoxSets.Value = xlDataManager.Localization.ui.cbSetsAllLetters;
            comboBoxSets.Items.Clear();
            comboBoxSets.Items.AddRange(new object[] { xlDataManager.Localization.ui.cbSetsNonPrinting, xlDataManager.Localization.ui.cbSetsAllLetters, xlDataManager.Localization.ui.cbSetsAllDigits, xlDataManager.Localization.ui.cbSetsSpecial });
            radioSets.Text = xlDataManager.Localization.ui.rSets;
            radioSubstring.Text = xlDataManager.Localization.ui.rSubstring;
            radioFirst.Text = xlDataManager.Localization.ui.rFirst;
            labelCharactersFirst.Text = xlDataManager.Localization.ui.lCharacters;
            labelCharactersLast.Text = xlDataManager.Localization.ui.lCharacters;
            radioLast.Text = xlDataManager.Localization.ui.rLast;
            radioBeforeText.Text = xlDataManager.Localization.ui.rBeforeTextRemove;
            radioAfterText.Text = xlDataManager.Localization.ui.rAfterTextRemove;
            labelCharactersDelete.Text = xlDataManager.Localization.ui.lCharactersDelete;
            radioDelete.Text = xlDataManager.Localization.ui.rDelete;
        }

        /// <summary>
        /// Stretches each text combo box from its left edge to the owner's content width minus the
        /// standard right indent. Layout is suspended until all sizes are set.
        /// </summary>
        internal override void ChangeSizes()
        {
            try
            {
                SuspendLayout();

                int maxRight = DPIUtils.GetDefaultPanelRightIndent(DPI);
                comboBoxCustomCharacters.Size = new Size(owner.ContentWidth - comboBoxCustomCharacters.Location.X - maxRight, comboBoxCustomCharacters.Height);
                comboBoxSets.Size = new Size(owner.ContentWidth - comboBoxSets.Location.X - maxRight, comboBoxSets.Height);
                comboBoxSubstring.Size = new Size(owner.ContentWidth - comboBoxSubstring.Location.X - maxRight, comboBoxSubstring.Height);
                comboBoxBeforeText.Size = new Size(owner.ContentWidth - comboBoxBeforeText.Location.X - maxRight, comboBoxBeforeText.Height);
                comboBoxAfterText.Size = new Size(owner.ContentWidth - comboBoxAfterText.Location.X - maxRight, comboBoxAfterText.Height);
                
                // Only the vertical position of the backup check box is reset, to 16 DPI-scaled
                // pixels; its X position is kept.
                checkBoxBackup.Location = new System.Drawing.Point(checkBoxBackup.Location.X, DPIUtils.GetDPISize(16, DPI));
                if (owner != null)
                    owner.UpdateAutoScrollSize();
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Focus goes first to the Remove button if it is enabled. Otherwise it goes to the text
        /// box of the checked option in the expanded content panel, or to the first position radio
        /// button.
        /// </summary>
        override internal void ShownFocus()
        {
            if (buttonRemove.Enabled)
            {
                buttonRemove.Focus();
            }
            else if (expandablePanelChar.Expanded)
            {
                if (radioCustomCharacters.Checked)
                {
                    comboBoxCustomCharacters.Focus();
                }
                if (radioSubstring.Checked)
                {
                    comboBoxSubstring.Focus();
                }
            }
            else if (expandablePanelPosition.Expanded)
            {
                radioFirst.Focus();
            }
        }

        /// <summary>
        /// When the product is activated or trial days remain, the usual state rules in
        /// UpdateControls apply. Otherwise the Remove button is simply disabled.
        /// </summary>
        internal override void ValidatePane(AddinExpress.AddIns.Common.AdxThreadInfo thr)
        {
            if (thr.ActivatedVersion || (thr.TrialDays > 0))
            {
                UpdateControls(1);
            }
            else
            {
                buttonRemove.Enabled = false; 
            }
        }

        /// <summary>
        /// Enables only the input that belongs to the checked radio button. Each "characters" label
        /// takes its singular form when its spinner shows exactly 1. The Remove button is then
        /// enabled unless the checked text option has empty text, or neither panel is expanded.
        /// </summary>
        internal override void UpdateControls(int value)
        {
            comboBoxCustomCharacters.Enabled = radioCustomCharacters.Checked;
            comboBoxSets.Enabled = radioSets.Checked;
            comboBoxSubstring.Enabled = radioSubstring.Checked;
            spinnerFirst.Enabled = radioFirst.Checked;
            spinnerLast.Enabled = radioLast.Checked;
            labelCharactersFirst.Text = (spinnerFirst.Value == 1) ? xlDataManager.Localization.ui.lCharacter : xlDataManager.Localization.ui.lCharacters;
            labelCharactersLast.Text = (spinnerLast.Value == 1) ? xlDataManager.Localization.ui.lCharacter : xlDataManager.Localization.ui.lCharacters;
            comboBoxBeforeText.Enabled = radioBeforeText.Checked;
            comboBoxAfterText.Enabled = radioAfterText.Checked;
            spinnerDelete.Enabled = radioDelete.Checked;
            spinnerDeletePosition.Enabled = radioDelete.Checked;

            // Enabled first, then switched off by each failing rule below, so any single failure
            // is enough to disable it.
            buttonRemove.Enabled = true;
            if (expandablePanelChar.Expanded)
            {
                if (radioCustomCharacters.Checked && string.IsNullOrEmpty(comboBoxCustomCharacters.Text))
                {
                    buttonRemove.Enabled = false;
                }
                if (radioSubstring.Checked && string.IsNullOrEmpty(comboBoxSubstring.Text))
                {
                    buttonRemove.Enabled = false;
                }
            }
            else if (expandablePanelPosition.Expanded)
            {
                if (radioBeforeText.Checked && string.IsNullOrEmpty(comboBoxBeforeText.Text))
                {
                    buttonRemove.Enabled = false;
                }
                if (radioAfterText.Checked && string.IsNullOrEmpty(comboBoxAfterText.Text))
                {
                    buttonRemove.Enabled = false;
                }
            }
            else
            {
                // Both panels can be collapsed at the same time, because collapsing one does not
                // expand the other; with no method chosen, running is blocked.
                buttonRemove.Enabled = false;
            }
        }

        /// <summary>
        /// Registers the Remove button and backup check box with the owner as the shared action
        /// bar, with the check box placed to the left. Sizes are recalculated first so the owner
        /// lays out controls that are already stretched.
        /// </summary>
        override internal void SetActionButton()
        {
            if (owner == null)
                return;
            ChangeSizes();

            owner.ActionButton = buttonRemove;
             owner.ActionButtonParent = panelBottom;
            
            owner.ControlBeforeActionButtonOnLeft = true;
            owner.ControlBeforeActionButton = checkBoxBackup;
            buttonRemove.Focus();
        }

        /// <summary>
        /// Handles the Remove button. It records typed texts in the combo box history, saves
        /// settings, checks the selection and makes the backup. It then runs processDataThread
        /// under a progress dialog and reports how many cells changed. Screen updating is restored
        /// in finally, and the data manager is released on every path after the check.
        /// </summary>
        private void processData()
        {
            // A null dataManager gets the automation warning and the method returns before
            // anything is saved or changed.
            if (dataManager == null)
            {
                AddinExpress.AddIns.Common.Messages.ShowWarning(AddinImages.remove_characters_all_16_112, Templates.Localization.messages.IsRunAutomation, xlDataManager.Localization.ui.RemoveCharactersTabName);
                return;
            }
            
            if (expandablePanelChar.Expanded)
            {
                // Only the text of the option actually in use goes into its combo box history, and
                // empty texts are never stored.
                if (radioCustomCharacters.Checked && !string.IsNullOrEmpty(comboBoxCustomCharacters.Text))
                {
                    Common.AddValueToComboboxItems(comboBoxCustomCharacters, comboBoxCustomCharacters.Text);
                }
                if (radioSubstring.Checked && !string.IsNullOrEmpty(comboBoxSubstring.Text))
                {
                    Common.AddValueToComboboxItems(comboBoxSubstring, comboBoxSubstring.Text);
                }
            }
            if (expandablePanelPosition.Expanded)
            {
                if (radioBeforeText.Checked && !string.IsNullOrEmpty(comboBoxBeforeText.Text))
                {
                    Common.AddValueToComboboxItems(comboBoxBeforeText, comboBoxBeforeText.Text);
                }
                if (radioAfterText.Checked && !string.IsNullOrEmpty(comboBoxAfterText.Text))
                {
                    Common.AddValueToComboboxItems(comboBoxAfterText, comboBoxAfterText.Text);
                }
            }

            // Settings are saved before the run, so the recorded history and the current options
            // persist even if the run fails or is cancelled.
            SaveSettings(owner.RegOptions);
            if (dataManager.CheckConditionBeforeRun(owner.selectRangeControllerItem, xlDataManager.Localization.ui.RemoveCharactersTabName, AddinImages.remove_characters_all_16_112, true, true, true))
            {
                // Defaults to true so that, if reading the current state throws, the finally block
                // turns screen updating back on rather than leaving it off.
                bool screenUpdating = true;
                try
                {
                    screenUpdating = owner.ExcelApp.ScreenUpdating;
                    owner.ExcelApp.ScreenUpdating = false;

                    // If the backup step returns false, the data manager is released and the
                    // backup name cleared here, because this early return skips the release at the
                    // end of the method.
                    if (!owner.BackupWorksheetCall(ProcessAction.RemoveCharactersAndSubstrings, checkBoxBackup))
                    {
                        dataManager.Release();
                        dataManager.BackupSheetName = string.Empty;
                        return;
                    }

                    // processValue converts strings back to numbers with Convert.ChangeType, which
                    // uses the current culture. The culture's decimal separator is therefore
                    // aligned with Excel's own separator when Excel overrides the system one, and
                    // with the startup culture's separator otherwise.
                    if (adxExcelUtils.Application.excelApp.UseSystemSeparators == false)
                    {
                        System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = adxExcelUtils.Application.excelApp.DecimalSeparator;
                    }
                    else
                    {
                        System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = adxExcelUtils.Application.SystemStartupCulture.NumberFormat.NumberDecimalSeparator;
                    }
                    
                    // The second argument is true only when the selection has more than 500 source
                    // cells.
                    Templates.ProgressForm.DialogExecuteThread(processDataThread, dataManager.SourceCellsCount > 500, null, xlDataManager.Localization.ui.RemoveCharactersTabName);
                    // A backup made for a run that changed nothing is removed again.
                    if (this.changedCellsCount == 0)
                        dataManager.TryDeleteBackup();

                    global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.DataManagerXL, global::AddIns.Templates.Statistic.IncreaseType.Usage);
                }
                finally
                {
                    owner.ExcelApp.ScreenUpdating = screenUpdating;
                }

                // Any warning collected by the data manager is appended after a blank line, and
                // only if it is non-empty.
                string warning = dataManager.Warning == string.Empty ? string.Empty : "\n\n" + dataManager.Warning;
                // The message format gets the count, the plural suffix unless the count is 1, and
                // the matching verb form. For zero changes it gets the word "No" with plural
                // forms, for example "No cells ... have".
                if (changedCellsCount > 0)
                    AddinExpress.AddIns.Common.Messages.ShowInformation(AddinImages.remove_characters_all_16_112, String.Format(xlDataManager.Localization.messages.CellsWereProcessedFormat, changedCellsCount, changedCellsCount == 1 ? "" : xlDataManager.Localization.messages.ProcessS, changedCellsCount == 1 ? xlDataManager.Localization.messages.ProcessedHas : xlDataManager.Localization.messages.ProcessedHave) + warning, xlDataManager.Localization.ui.RemoveCharactersTabName);
                else
                    AddinExpress.AddIns.Common.Messages.ShowInformation(AddinImages.remove_characters_all_16_112, String.Format(xlDataManager.Localization.messages.CellsWereProcessedFormat, "No", xlDataManager.Localization.messages.ProcessS, xlDataManager.Localization.messages.ProcessedHave) + warning, xlDataManager.Localization.ui.RemoveCharactersTabName);
                new AdxThreadInfoCheck(true).Execute(Consts.GetThreadInfoProperties(), AdxThreadInfoCheck.DialogueMode.Rate, DisplayModeParameters.Instance, true);
            }
            dataManager.Release();
            dataManager.BackupSheetName = string.Empty;
        }
        
        /// <summary>
        /// Runs the operation over the selected range. A single cell is handled through its Areas
        /// directly. For a larger range, only visible cells holding constants (text, numbers,
        /// logicals or errors) are taken, so blanks and formula cells are left out. Each area is
        /// read, transformed and written back, and the cancel flag is checked after each area. COM
        /// objects are released in finally blocks.
        /// </summary>
        private void processDataThread(AddinExpress.AddIns.Templates.ProgressValueArgs e)
        {

            // Built here because processValue reads the shared operation field for every cell.
            operation = getOperation();

            Range targetRange = null;
            Range specialcells = null;
            Range specialcellsvalues = null;
            Areas cellareas = null;

            // Reset per run, since processData decides its message and whether to delete the
            // backup from this count alone.
            changedCellsCount = 0;
            
            try
            {

	            { Workbook wb = null; try { wb = owner.selectRangeControllerItem.SelectedRange.GetWorkbook(); Is1904DateSystem = operation.Is1904DateSystem = wb.Date1904; } finally { if (wb != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(wb); wb = null; } }
	
	            // The workbook reference is released in its own finally. Its Date1904 flag is
	            // copied to both the static field and the operation before any cell is converted.
	            e.Text = xlDataManager.Localization.messages.CellProcessing;
	            targetRange = owner.selectRangeControllerItem.SelectedRange.GetRange();
	            if (targetRange == null)
	                return;
	
	            // A single cell is used as is, because Excel applies SpecialCells on a single cell
	            // to the whole used range rather than to that cell.
	            if (targetRange.CellsCount() == 1)
	            {
                    cellareas = targetRange.Areas;
	            }
	            else
	            {
                    specialcells = targetRange.SpecialCells(XlCellType.xlCellTypeVisible);
	                if (specialcells == null)
	                    return;

                    XlSpecialCellsValue values = XlSpecialCellsValue.xlTextValues | XlSpecialCellsValue.xlNumbers | XlSpecialCellsValue.xlLogical | XlSpecialCellsValue.xlErrors;
	                try
	                {
                        // Excel's SpecialCells throws when no cells match, for example a visible
                        // area that contains only formulas or blanks. The exception is logged and
                        // specialcellsvalues stays null, which ends the run with no change.
                        specialcellsvalues = specialcells.SpecialCells(XlCellType.xlCellTypeConstants, values);
	                }
	                catch (Exception ex)
	                {
	                    AddinManager.Logger.AddException("processDataThread()", ex);
	                }
	
	                if (specialcellsvalues == null)
	                    return;
                    cellareas = specialcellsvalues.Areas;
	            }
	
	            // Areas are 1-based in Excel, hence the 1..count loop below.
	            int count = cellareas.Count;
	
                e.Text = xlDataManager.Localization.messages.CellProcessing;
	            for (int i = 1; i <= count; i++)
	            {
	                Range cellarea = null;
	                try
	                {
	                    cellarea = cellareas[i];
	
	                    // The value read for an area is either null, a two-dimensional object
	                    // array for a block of cells, or a single object for one cell. Each branch
	                    // below handles one of these.
	                    object value = CellValue.GetValue(cellarea);
	                    if (value == null)
	                    {
	                        object newValue = processValue(value);
	                        if (!object.Equals(newValue, value))
	                        {
	                            changedCellsCount++;
	                            value = newValue;
	                        }
	                    }
	                    else if (value is object[,])
	                    {
	                        object[,] a = (object[,])value;
	                        int rows = a.GetLength(0);
	                        int cols = a.GetLength(1);
	
	                        // Loops run from 1 to the lengths because the array's bounds are used
	                        // from 1, as in arrays that Excel returns for multi-cell ranges.
	                        for (int r = 1; r <= rows; r++)
	                        {
	                            for (int c = 1; c <= cols; c++)
	                            {
	                                object orgValue = a[r, c];
	                                object newValue = processValue(orgValue);
	                                if (!(newValue.Equals(orgValue)))
	                                {
	                                    changedCellsCount++;
	                                    // A result beginning with "=" is prefixed with an
	                                    // apostrophe, so writing the array back stores it as text
	                                    // rather than entering it as a formula.
	                                    if (newValue.ToString().StartsWith("="))
                                            newValue = "'" + newValue;
	                                    a[r, c] = newValue;
	                                }
	                                else if(orgValue != null && adxExcelUtils.Application.ConvertToString(orgValue).StartsWith("="))
	                                {
	                                    a[r, c] = "'" + orgValue;
	                                }
	                            }
	                        }
	                    }
	                    else
	                    {
	                        // For a single cell, anything whose Formula starts with "=" is
	                        // skipped, so real formulas are never overwritten with their computed
	                        // value.
	                        object formula = cellarea.Formula;
	                        if (formula != null && formula.ToString().StartsWith("="))
	                            continue;
	
	                        object newvalue = processValue(value);
	                        if (!(newvalue.Equals(value)))
	                        {
	                            changedCellsCount++;
	                            value = newvalue;
	                        }
	                    }
	
	                    // The test uses the running total across all areas, not the count for this
	                    // area alone.
	                    if (changedCellsCount > 0)
	                    {
                            // In a styled table area, the area is copied before the write and only
                            // its formats are pasted back afterwards. This keeps the formatting as
                            // it was before the values were replaced. Turning CutCopyMode off then
                            // ends Excel's copy mode.
                            if (cellarea.HasTableStyle())
	                        {
	                            cellarea.Copy();
	
	                            cellarea.set_Value(Type.Missing, value);

	                            cellarea.PasteSpecial(XlPasteType.xlPasteFormats, XlPasteSpecialOperation.xlPasteSpecialOperationNone);
	
	                            adxExcelUtils.Application.CutCopyMode = false;
	                        }
	                        else 
	                        cellarea.set_Value(Type.Missing, value);
	                    }
	                }
	                finally
	                {
	                    // Each area is released as soon as it is done, so COM references do not
	                    // pile up over large selections.
	                    if (cellarea != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(cellarea); cellarea = null;
	                }
 
	                // Cancelling stops after the current area; areas already written keep their
	                // new values.
	                if (e.Cancel) return;
	            }
	        }
            finally
            {
                // Every intermediate range object is released whether the loop ends, returns early
                // or throws.
                if (targetRange != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(targetRange); targetRange = null;
                if (specialcells != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(specialcells); specialcells = null;
                if (specialcellsvalues != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(specialcellsvalues); specialcellsvalues = null;
                if (cellareas != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(cellareas); cellareas = null;
            }
        }

        /// <summary>
        /// Maps the checked radio button in the expanded panel to a RemoveMethod and copies the
        /// values it needs. If neither panel is expanded, or no radio button in it is checked, only
        /// the constructor's defaults are set.
        /// </summary>
        private RemoveCharactersOperation getOperation()
        {
            RemoveCharactersOperation operation = new RemoveCharactersOperation(Is1904DateSystem, owner);
            if (expandablePanelChar.Expanded)
            {
                if (radioCustomCharacters.Checked)
                {
                    operation.Method = RemoveCharactersOperation.RemoveMethod.Custom;
                    operation.CustomCharacters = comboBoxCustomCharacters.Text;
                }
                else if (radioSets.Checked)
                {
                    operation.Method = RemoveCharactersOperation.RemoveMethod.Sets;
                    // The set is found by comparing the displayed text with the localized entries
                    // set up in applyLanguage. Text matching none of them leaves Set at the
                    // operation's default.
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
            }
            else if (expandablePanelPosition.Expanded)
            {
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
            }
            return operation;
        }

        /// <summary>
        /// Transforms one cell value. Null is returned as is. Every method works on the string form
        /// from ConvertToString, so a number comes out as a string. The type check at the end then
        /// tries to turn the result back into the value's original type.
        /// </summary>
        private object processValue(object value)
        {
            if (value == null)
            {
                return value;
            }

            Type originalType = value.GetType();

            switch (operation.Method)
            {
                case RemoveCharactersOperation.RemoveMethod.Custom :
                    // With no characters listed, the value is only converted to a string.
                    // Otherwise each listed character is removed everywhere, one at a time; for
                    // example "a-b.c" with "-." becomes "abc".
                    if (string.IsNullOrEmpty(operation.CustomCharacters))
                        value = adxExcelUtils.Application.ConvertToString(value);
                    else
                        for (int c = 0; c < operation.CustomCharacters.Length; c++ )
                            value = adxExcelUtils.Application.ConvertToString(value).Replace(operation.CustomCharacters[c].ToString(), "");
                    break;
                case RemoveCharactersOperation.RemoveMethod.Sets :
                    string valueString = adxExcelUtils.Application.ConvertToString(value);
                    StringBuilder newValue = new StringBuilder();
                    // Each character is tested against the chosen class and appended only if it
                    // does not belong to it. "Special" covers Unicode punctuation and symbol
                    // characters, so "a+b!" becomes "ab".
                    for ( int i = 0; i < valueString.Length; i++ )
                    {
                        switch (operation.Set)
                        {
                            case RemoveCharactersOperation.Sets.NonPrinting :
                                // Control codes below 32, DEL (127), the unassigned controls 0x81,
                                // 0x8D, 0x8F, 0x90 and 0x9D, and 0x200B are dropped. Every other
                                // character is kept.
                                if (valueString[i] < 32 || valueString[i] == 127 || valueString[i] == 0x81 || valueString[i] == 0x8D || valueString[i] == 0x8F || valueString[i] == 0x90 || valueString[i] == 0x9D || valueString[i] == 0x200B)
                                    continue;
                                newValue.Append(valueString[i]);
                                break;
                            // Char.IsLetter is Unicode-aware, so accented and non-Latin letters
                            // are removed too.
                            case RemoveCharactersOperation.Sets.Letters :
                                if (Char.IsLetter(valueString[i]))
                                    continue;
                                newValue.Append(valueString[i]);
                                break;
                            case RemoveCharactersOperation.Sets.Digits :
                                if (Char.IsDigit(valueString[i]))
                                    continue;
                                newValue.Append(valueString[i]);
                                break;
                            case RemoveCharactersOperation.Sets.Special :
                                if (Char.IsPunctuation(valueString[i]) || Char.IsSymbol(valueString[i]))
                                    continue;
                                newValue.Append(valueString[i]);
                                break;
                            default :
                                // A Set value matching none of the four cases skips every
                                // character, which gives an empty string.
                                continue;
                        }
                    }
                    value = newValue.ToString();
                    break;
                // Every occurrence of the substring is removed; an empty substring leaves only the
                // string conversion.
                case RemoveCharactersOperation.RemoveMethod.Substring:
                    if (string.IsNullOrEmpty(operation.Text))
                        value = adxExcelUtils.Application.ConvertToString(value);
                    else
                        value = adxExcelUtils.Application.ConvertToString(value).Replace(operation.Text, "");
                    break;
                // Drops the first Count characters; "hello" with Count 2 becomes "llo". A string
                // no longer than Count becomes empty.
                case RemoveCharactersOperation.RemoveMethod.First :
                    {
                        string valueString1 = adxExcelUtils.Application.ConvertToString(value);
                        if(valueString1.Length <= operation.Count)
                            value = string.Empty;
                        else
                            value = valueString1.Substring(operation.Count);
                        break;
                    }
                // Drops the last Count characters; "hello" with Count 2 becomes "hel". A string no
                // longer than Count becomes empty.
                case RemoveCharactersOperation.RemoveMethod.Last :
                    {
                        string valueString1 = adxExcelUtils.Application.ConvertToString(value);
                        if (valueString1.Length <= operation.Count)
                            value = string.Empty;
                        else
                            value = valueString1.Substring(0, valueString1.Length - operation.Count);
                        break;
                    }
                // Keeps the marker and everything after its first occurrence; "abcXYZ" with "X"
                // gives index 3 and becomes "XYZ". An index of 0 (the marker is already first) or
                // -1 (not found) leaves the value unchanged.
                case RemoveCharactersOperation.RemoveMethod.BeforeText :
                    if (string.IsNullOrEmpty(operation.Text))
                        value = adxExcelUtils.Application.ConvertToString(value);
                    else
                    {
                        int index = adxExcelUtils.Application.ConvertToString(value).IndexOf(operation.Text);
                        if(index > 0)
                            value = adxExcelUtils.Application.ConvertToString(value).Substring(index);
                    }
                    break;
                // Keeps everything up to and including the first occurrence of the marker;
                // "abcXYZdef" with "XYZ" gives index 3, and Substring(0, 6) is "abcXYZ". A value
                // without the marker is left unchanged.
                case RemoveCharactersOperation.RemoveMethod.AfterText :
                    if (string.IsNullOrEmpty(operation.Text))
                        value = adxExcelUtils.Application.ConvertToString(value);
                    else
                    {
                        int index = adxExcelUtils.Application.ConvertToString(value).IndexOf(operation.Text);
                        if (index >= 0)
                            value = adxExcelUtils.Application.ConvertToString(value).Substring(0, index + operation.Text.Length);
                    }
                    break;
                // Position is used as a zero-based start index. "abcdef" with Position 2 and Count
                // 3 keeps "ab" plus "f", giving "abf". If Position plus Count runs past the end,
                // everything from Position on is cut. A Position beyond the length leaves the
                // value untouched.
                case RemoveCharactersOperation.RemoveMethod.Delete :
                    {
                        string valueString1 = adxExcelUtils.Application.ConvertToString(value);
                        if(operation.Position <= valueString1.Length)
                        {
                            if(operation.Position + operation.Count > valueString1.Length)
                                value = valueString1.Substring(0, operation.Position);
                            else
                                value = valueString1.Substring(0, operation.Position) + valueString1.Substring(operation.Position + operation.Count);
                        }
                    }
                    break;
            }

            // The result has a different type only when the method converted it to a string. The
            // conversion back uses the current culture that processData aligned with Excel. If the
            // conversion fails, for example because text cannot be parsed as a number, the
            // exception is swallowed and the string result is kept.
            if (value.GetType() != originalType)
            {
                try
                {
                    value = Convert.ChangeType(value, originalType);
                    // A date outside the operation's Excel date range is stored as text, since the
                    // cell could not hold it as a date.
                    if (value is DateTime)
                    {
                        DateTime date = Convert.ToDateTime(value);
                        if (date < operation.ExcelMinDate || date > operation.ExcelMaxDate)
                            value = value.ToString();
                    }
                }
                catch (Exception)
                {
                }
            }
            return value;
        }
        
        /// <summary>
        /// Stores the chosen method as a code: 0 to 2 for the content options (custom, sets,
        /// substring) and 3 to 7 for the position options (first, last, before text, after text,
        /// delete). It also stores each combo box's text and history, the set index, the spinner
        /// values and the backup options. LoadSettings must decode the same numbers.
        /// </summary>
        internal override void SaveSettings(adxRegistry regOptions)
        {
            // Skipped while LoadSettings is restoring controls, because each control change
            // re-enters here.
            if (loadSettingsInProgress)
                return;
            
            if (expandablePanelChar.Expanded)
            {
                if (radioCustomCharacters.Checked)
                {
                    regOptions.removeCharactersMethod = 0;
                }
                else if (radioSets.Checked)
                {
                    regOptions.removeCharactersMethod = 1;
                }
                else if (radioSubstring.Checked)
                {
                    regOptions.removeCharactersMethod = 2;
                }
            }
            else if (expandablePanelPosition.Expanded)
            {
                if (radioFirst.Checked)
                {
                    regOptions.removeCharactersMethod = 3;
                }
                else if (radioLast.Checked)
                {
                    regOptions.removeCharactersMethod = 4;
                }
                else if (radioBeforeText.Checked)
                {
                    regOptions.removeCharactersMethod = 5;
                }
                else if (radioAfterText.Checked)
                {
                    regOptions.removeCharactersMethod = 6;
                }
                else if (radioDelete.Checked)
                {
                    regOptions.removeCharactersMethod = 7;
                }
            }
            regOptions.cbCustomCharactersText = comboBoxCustomCharacters.Text;
            regOptions.cbCustomCharactersItems = Common.ComboboxItemsToArray(comboBoxCustomCharacters);
            regOptions.cbSubstringText = comboBoxSubstring.Text;
            regOptions.cbSubstringTextItems = Common.ComboboxItemsToArray(comboBoxSubstring);
            regOptions.cbBeforeTextRemoveText = comboBoxBeforeText.Text;
            regOptions.cbBeforeTextRemoveItems = Common.ComboboxItemsToArray(comboBoxBeforeText);
            regOptions.cbAfterTextRemoveText = comboBoxAfterText.Text;
            regOptions.cbAfterTextRemoveItems = Common.ComboboxItemsToArray(comboBoxAfterText);
            // The set is stored as an index 0 to 3 rather than as display text, so the stored
            // setting is independent of the UI language.
            if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsNonPrinting)
                regOptions.cbSets = 0;
            else if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsAllLetters)
                regOptions.cbSets = 1;
            else if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsAllDigits)
                regOptions.cbSets = 2;
            else if (comboBoxSets.Text == xlDataManager.Localization.ui.cbSetsSpecial)
                regOptions.cbSets = 3;
            regOptions.edFirst = Convert.ToInt32(spinnerFirst.Value);
            regOptions.edLast = Convert.ToInt32(spinnerLast.Value);
            regOptions.edDelete = Convert.ToInt32(spinnerDelete.Value);
            regOptions.edDeletePosition = Convert.ToInt32(spinnerDeletePosition.Value);
            regOptions.RemoveCharactersBackupChecked = checkBoxBackup.Checked;
            regOptions.RemoveCharactersBackupAction = checkBoxBackup.Action;
        }
        
        /// <summary>
        /// Restores the panel from stored options. Codes up to 2 expand the content panel and
        /// higher codes expand the position panel. Spinner values outside a spinner's range fall
        /// back to its minimum. UpdateControls then sets enabled states to match.
        /// </summary>
        internal override void LoadSettings(adxRegistry regOptions)
        {
            int methodCode = regOptions.removeCharactersMethod;
            // Both groups get a default radio button first, so an unknown code still leaves one
            // option checked. For example, code 8 opens the position panel with "first" selected.
            radioCustomCharacters.Checked = true;
            radioFirst.Checked = true;
            if (methodCode <= 2)
            {
                expandablePanelChar.Expanded = true;
                expandablePanelPosition.Expanded = false;

                if (methodCode == 0)
                {
                    radioCustomCharacters.Checked = true;
                }
                else if (methodCode == 1)
                {
                    radioSets.Checked = true;
                }
                else if (methodCode == 2)
                {
                    radioSubstring.Checked = true;
                }
            }
            else
            {
                expandablePanelPosition.Expanded = true;
                expandablePanelChar.Expanded = false;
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
            }
            comboBoxCustomCharacters.Text = regOptions.cbCustomCharactersText;
            // The stored history replaces the designer's item list only when one was saved;
            // otherwise the default items stay.
            if(regOptions.cbCustomCharactersItems != null)
            {
                comboBoxCustomCharacters.Items.Clear();
                comboBoxCustomCharacters.Items.AddRange(regOptions.cbCustomCharactersItems);    
            }
            comboBoxSubstring.Text = regOptions.cbSubstringText;
            if(regOptions.cbSubstringTextItems != null)
            {
                comboBoxSubstring.Items.Clear();
                comboBoxSubstring.Items.AddRange(regOptions.cbSubstringTextItems);    
            }
            comboBoxBeforeText.Text = regOptions.cbBeforeTextRemoveText;
            if(regOptions.cbBeforeTextRemoveItems != null)
            {
                comboBoxBeforeText.Items.Clear();
                comboBoxBeforeText.Items.AddRange(regOptions.cbBeforeTextRemoveItems);    
            }
            comboBoxAfterText.Text = regOptions.cbAfterTextRemoveText;
            if(regOptions.cbAfterTextRemoveItems != null)
            {
                comboBoxAfterText.Items.Clear();
                comboBoxAfterText.Items.AddRange(regOptions.cbAfterTextRemoveItems);    
            }
            int cbSets = regOptions.cbSets;
            if (cbSets == 0)
                comboBoxSets.Text = xlDataManager.Localization.ui.cbSetsNonPrinting;
            else if (cbSets == 1)
                comboBoxSets.Text = xlDataManager.Localization.ui.cbSetsAllLetters;
            else if (cbSets == 2)
                comboBoxSets.Text = xlDataManager.Localization.ui.cbSetsAllDigits;
            else if (cbSets == 3)
                comboBoxSets.Text = xlDataManager.Localization.ui.cbSetsSpecial;
            // Stored values are checked against the spinner's Minimum and Maximum before
            // assignment, so a corrupted or outdated value cannot push the spinner out of range.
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

            UpdateControls(0);
        }

        /// <summary>
        /// Keeps the combo box widths in step with the panel width on every resize.
        /// </summary>
        private void on_SizeChanged(object sender, System.EventArgs e)
        {
            this.ChangeSizes();
        }
        
        /// <summary>
        /// Shared handler for every option, text and spinner change. It saves the state at once and
        /// refreshes which controls are enabled.
        /// </summary>
        private void onCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }
        
        private void onButtonRemove_Click(object sender, System.EventArgs e)
        {
            this.processData();
        }

        /// <summary>
        /// Keeps at most one panel expanded: expanding one collapses the other, while collapsing
        /// does not expand anything. Settings and control states are then refreshed, and sizes are
        /// recalculated because the visible controls change.
        /// </summary>
        private void onExpandablePanel_ExpandedChanged(object sender, EventArgs e)
        {
            SuspendLayout();
            try
            {
                if ((sender as AddinExpress.AddIns.AdxControls.ExpandablePanel).Expanded)
                {
                    if (sender == expandablePanelChar)
                    {
                        expandablePanelPosition.Expanded = false;
                    }
                    else if (sender == expandablePanelPosition)
                    {
                        expandablePanelChar.Expanded = false;
                    }
                }

                SaveSettings(owner.RegOptions);
                UpdateControls(0);

                ChangeSizes();
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Removes the AutoBackup subscription made in the constructor, so the event no longer
        /// refers to a disposed panel.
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
        /// Designer layout for the panel. Every radio button, text combo box and spinner is wired
        /// to onCheckBox_CheckedChanged, so any change saves settings and refreshes control states.
        /// The delete-by-position radio button, its two spinners and their label are created
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveCharacters));
            this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
            this.buttonRemove = new AddinExpress.AddIns.AdxControls.Button();
            this.columnPreview = new AddinExpress.AddIns.AdxControls.TableColumn();
            this.expandablePanelChar = new AddinExpress.AddIns.AdxControls.ExpandablePanel();
            this.panelChar = new AddinExpress.AddIns.AdxControls.Panel();
            this.comboBoxSubstring = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.radioSubstring = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.radioSets = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.comboBoxSets = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.comboBoxCustomCharacters = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.radioCustomCharacters = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.expandablePanelPosition = new AddinExpress.AddIns.AdxControls.ExpandablePanel();
            this.panelPosition = new AddinExpress.AddIns.AdxControls.Panel();
            this.labelCharactersDelete = new AddinExpress.AddIns.AdxControls.Label();
            this.labelCharactersLast = new AddinExpress.AddIns.AdxControls.Label();
            this.labelCharactersFirst = new AddinExpress.AddIns.AdxControls.Label();
            this.spinnerDeletePosition = new AddinExpress.AddIns.AdxControls.Spinner();
            this.spinnerDelete = new AddinExpress.AddIns.AdxControls.Spinner();
            this.radioDelete = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.comboBoxAfterText = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.radioAfterText = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.comboBoxBeforeText = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.radioBeforeText = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.spinnerLast = new AddinExpress.AddIns.AdxControls.Spinner();
            this.radioLast = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.spinnerFirst = new AddinExpress.AddIns.AdxControls.Spinner();
            this.radioFirst = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.panelBottom = new AddinExpress.AddIns.AdxControls.Panel();
            this.expandablePanelChar.PanelControls.SuspendLayout();
            this.panelChar.SuspendLayout();
            this.expandablePanelPosition.PanelControls.SuspendLayout();
            this.panelPosition.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.Copy;
            this.checkBoxBackup.Checked = false;
            this.checkBoxBackup.EnableWorkbookAutoBackup = true;
            this.checkBoxBackup.Location = new System.Drawing.Point(12, 14);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new System.Drawing.Size(81, 19);
            this.checkBoxBackup.TabIndex = 2;
            this.checkBoxBackup.Text = "Back up worksheet";
            this.checkBoxBackup.SettingsChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Badge = -1;
            this.buttonRemove.BadgeImage = null;
            this.buttonRemove.BadgePaddings = new System.Windows.Forms.Padding(0);
            this.buttonRemove.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.Tertiary;
            this.buttonRemove.DisabledBadgeImage = null;
            this.buttonRemove.DisabledImage = null;
            this.buttonRemove.DisabledImageSprite = null;
            this.buttonRemove.DisableTableStyle = false;
            this.buttonRemove.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonRemove.Image = null;
            this.buttonRemove.ImageSprite = null;
            this.buttonRemove.Location = new System.Drawing.Point(257, 12);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(78, 24);
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Tag = "1";
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.WithArrow = false;
            this.buttonRemove.Click += new System.EventHandler(this.onButtonRemove_Click);
            // 
            // columnPreview
            // 
            this.columnPreview.AllowHighlightText = true;
            this.columnPreview.AllowSort = false;
            this.columnPreview.Caption = "Preview";
            this.columnPreview.Checked = false;
            this.columnPreview.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.columnPreview.ColumnType = AddinExpress.AddIns.AdxControls.TableColumnType.ctText;
            this.columnPreview.FieldName = "Preview";
            this.columnPreview.Fixed = false;
            this.columnPreview.FullSizeButtons = false;
            this.columnPreview.Image = null;
            this.columnPreview.ImageSprite = null;
            this.columnPreview.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("columnPreview.Items")));
            this.columnPreview.MaxPopupItemsCount = 10;
            this.columnPreview.MinimumWidth = 5;
            this.columnPreview.NullValue = "";
            this.columnPreview.ShowHeaderCheckBox = false;
            this.columnPreview.SortOrder = System.Windows.Forms.SortOrder.None;
            this.columnPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnPreview.Visible = true;
            this.columnPreview.Width = 75;
            // 
            // expandablePanelChar
            // 
            this.expandablePanelChar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelChar.BottomLineVisible = false;
            this.expandablePanelChar.Caption = "Remove characters or substrings";
            this.expandablePanelChar.DefaultHeight = 153;
            this.expandablePanelChar.Description = " ";
            this.expandablePanelChar.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandablePanelChar.Expanded = true;
            this.expandablePanelChar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.expandablePanelChar.HeaderLineVisible = true;
            this.expandablePanelChar.Location = new System.Drawing.Point(0, 0);
            this.expandablePanelChar.Name = "expandablePanelChar";
            this.expandablePanelChar.PanelControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelChar.PanelControls.Controls.Add(this.panelChar);
            this.expandablePanelChar.PanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandablePanelChar.PanelControls.Location = new System.Drawing.Point(0, 42);
            this.expandablePanelChar.PanelControls.Name = "panelControls";
            this.expandablePanelChar.PanelControls.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptDefault;
            this.expandablePanelChar.PanelControls.Size = new System.Drawing.Size(350, 111);
            this.expandablePanelChar.PanelControls.TabIndex = 2;
            this.expandablePanelChar.ShowDescription = false;
            this.expandablePanelChar.Size = new System.Drawing.Size(350, 153);
            this.expandablePanelChar.TabIndex = 0;
            this.expandablePanelChar.UseDefaultStyle = true;
            this.expandablePanelChar.ExpandedChanged += new System.EventHandler(this.onExpandablePanel_ExpandedChanged);
            // 
            // panelChar
            // 
            this.panelChar.Controls.Add(this.comboBoxSubstring);
            this.panelChar.Controls.Add(this.radioSubstring);
            this.panelChar.Controls.Add(this.radioSets);
            this.panelChar.Controls.Add(this.comboBoxSets);
            this.panelChar.Controls.Add(this.comboBoxCustomCharacters);
            this.panelChar.Controls.Add(this.radioCustomCharacters);
            this.panelChar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChar.Location = new System.Drawing.Point(0, 0);
            this.panelChar.Name = "panelChar";
            this.panelChar.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptContent;
            this.panelChar.Size = new System.Drawing.Size(350, 111);
            this.panelChar.TabIndex = 172;
            // 
            // comboBoxSubstring
            // 
            this.comboBoxSubstring.AllowOnlyNumbers = false;
            this.comboBoxSubstring.AllowPopupWhenTextChanged = true;
            this.comboBoxSubstring.AutoResetErrorMode = true;
            this.comboBoxSubstring.DescriptionWidthPercent = 65;
            this.comboBoxSubstring.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.Ignore;
            this.comboBoxSubstring.IsDropDown = false;
            this.comboBoxSubstring.IsSymbolsTyping = false;
            this.comboBoxSubstring.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxSubstring.Items")));
            this.comboBoxSubstring.Location = new System.Drawing.Point(186, 63);
            this.comboBoxSubstring.MaxLength = 32767;
            this.comboBoxSubstring.MaxPopupItemsCount = 10;
            this.comboBoxSubstring.Name = "comboBoxSubstring";
            this.comboBoxSubstring.PasswordChar = '\0';
            this.comboBoxSubstring.Placeholder = null;
            this.comboBoxSubstring.SelectedIndex = -1;
            this.comboBoxSubstring.ShowDescription = false;
            this.comboBoxSubstring.ShowDropButton = true;
            this.comboBoxSubstring.Size = new System.Drawing.Size(149, 24);
            this.comboBoxSubstring.TabIndex = 5;
            this.comboBoxSubstring.UseDefaultStyle = true;
            this.comboBoxSubstring.Value = "";
            this.comboBoxSubstring.TextChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioSubstring
            // 
            this.radioSubstring.AutoSize = true;
            this.radioSubstring.Location = new System.Drawing.Point(12, 65);
            this.radioSubstring.Name = "radioSubstring";
            this.radioSubstring.Size = new System.Drawing.Size(128, 19);
            this.radioSubstring.TabIndex = 2;
            this.radioSubstring.Text = "Remove a substring:";
            this.radioSubstring.UseDefaultStyle = true;
            this.radioSubstring.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioSets
            // 
            this.radioSets.AutoSize = true;
            this.radioSets.Location = new System.Drawing.Point(12, 35);
            this.radioSets.Name = "radioSets";
            this.radioSets.Size = new System.Drawing.Size(142, 19);
            this.radioSets.TabIndex = 1;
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
            this.comboBoxSets.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.Ignore;
            this.comboBoxSets.IsDropDown = true;
            this.comboBoxSets.IsSymbolsTyping = false;
            this.comboBoxSets.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxSets.Items")));
            this.comboBoxSets.Location = new System.Drawing.Point(186, 33);
            this.comboBoxSets.MaxLength = 32767;
            this.comboBoxSets.MaxPopupItemsCount = 10;
            this.comboBoxSets.Name = "comboBoxSets";
            this.comboBoxSets.PasswordChar = '\0';
            this.comboBoxSets.Placeholder = null;
            this.comboBoxSets.SelectedIndex = 1;
            this.comboBoxSets.ShowDescription = false;
            this.comboBoxSets.ShowDropButton = true;
            this.comboBoxSets.Size = new System.Drawing.Size(149, 24);
            this.comboBoxSets.TabIndex = 4;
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
            this.comboBoxCustomCharacters.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.Ignore;
            this.comboBoxCustomCharacters.IsDropDown = false;
            this.comboBoxCustomCharacters.IsSymbolsTyping = false;
            this.comboBoxCustomCharacters.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxCustomCharacters.Items")));
            this.comboBoxCustomCharacters.Location = new System.Drawing.Point(186, 3);
            this.comboBoxCustomCharacters.MaxLength = 32767;
            this.comboBoxCustomCharacters.MaxPopupItemsCount = 10;
            this.comboBoxCustomCharacters.Name = "comboBoxCustomCharacters";
            this.comboBoxCustomCharacters.PasswordChar = '\0';
            this.comboBoxCustomCharacters.Placeholder = null;
            this.comboBoxCustomCharacters.SelectedIndex = -1;
            this.comboBoxCustomCharacters.ShowDescription = false;
            this.comboBoxCustomCharacters.ShowDropButton = true;
            this.comboBoxCustomCharacters.Size = new System.Drawing.Size(149, 24);
            this.comboBoxCustomCharacters.TabIndex = 3;
            this.comboBoxCustomCharacters.UseDefaultStyle = true;
            this.comboBoxCustomCharacters.Value = "";
            this.comboBoxCustomCharacters.TextChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioCustomCharacters
            // 
            this.radioCustomCharacters.AutoSize = true;
            this.radioCustomCharacters.Location = new System.Drawing.Point(12, 5);
            this.radioCustomCharacters.Name = "radioCustomCharacters";
            this.radioCustomCharacters.Size = new System.Drawing.Size(167, 19);
            this.radioCustomCharacters.TabIndex = 0;
            this.radioCustomCharacters.Text = "Remove custom characters:";
            this.radioCustomCharacters.UseDefaultStyle = true;
            this.radioCustomCharacters.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // expandablePanelPosition
            // 
            this.expandablePanelPosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelPosition.BottomLineVisible = true;
            this.expandablePanelPosition.Caption = "Remove characters by position";
            this.expandablePanelPosition.DefaultHeight = 300;
            this.expandablePanelPosition.Description = " ";
            this.expandablePanelPosition.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandablePanelPosition.Expanded = true;
            this.expandablePanelPosition.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.expandablePanelPosition.HeaderLineVisible = true;
            this.expandablePanelPosition.Location = new System.Drawing.Point(0, 153);
            this.expandablePanelPosition.Name = "expandablePanelPosition";
            this.expandablePanelPosition.PanelControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.expandablePanelPosition.PanelControls.Controls.Add(this.panelPosition);
            this.expandablePanelPosition.PanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandablePanelPosition.PanelControls.Location = new System.Drawing.Point(0, 42);
            this.expandablePanelPosition.PanelControls.Name = "panelControls";
            this.expandablePanelPosition.PanelControls.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptDefault;
            this.expandablePanelPosition.PanelControls.Size = new System.Drawing.Size(350, 258);
            this.expandablePanelPosition.PanelControls.TabIndex = 2;
            this.expandablePanelPosition.ShowDescription = false;
            this.expandablePanelPosition.Size = new System.Drawing.Size(350, 300);
            this.expandablePanelPosition.TabIndex = 1;
            this.expandablePanelPosition.UseDefaultStyle = true;
            this.expandablePanelPosition.ExpandedChanged += new System.EventHandler(this.onExpandablePanel_ExpandedChanged);
            // 
            // panelPosition
            // 
            this.panelPosition.Controls.Add(this.labelCharactersDelete);
            this.panelPosition.Controls.Add(this.labelCharactersLast);
            this.panelPosition.Controls.Add(this.labelCharactersFirst);
            this.panelPosition.Controls.Add(this.spinnerDeletePosition);
            this.panelPosition.Controls.Add(this.spinnerDelete);
            this.panelPosition.Controls.Add(this.radioDelete);
            this.panelPosition.Controls.Add(this.comboBoxAfterText);
            this.panelPosition.Controls.Add(this.radioAfterText);
            this.panelPosition.Controls.Add(this.comboBoxBeforeText);
            this.panelPosition.Controls.Add(this.radioBeforeText);
            this.panelPosition.Controls.Add(this.spinnerLast);
            this.panelPosition.Controls.Add(this.radioLast);
            this.panelPosition.Controls.Add(this.spinnerFirst);
            this.panelPosition.Controls.Add(this.radioFirst);
            this.panelPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPosition.Location = new System.Drawing.Point(0, 0);
            this.panelPosition.Name = "panelPosition";
            this.panelPosition.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptContent;
            this.panelPosition.Size = new System.Drawing.Size(350, 258);
            this.panelPosition.TabIndex = 174;
            // 
            // labelCharactersDelete
            // 
            this.labelCharactersDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelCharactersDelete.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Hyperlink;
            this.labelCharactersDelete.Location = new System.Drawing.Point(129, 128);
            this.labelCharactersDelete.Name = "labelCharactersDelete";
            this.labelCharactersDelete.Size = new System.Drawing.Size(159, 15);
            this.labelCharactersDelete.TabIndex = 158;
            this.labelCharactersDelete.Text = "characters starting at position:";
            this.labelCharactersDelete.Visible = false;
            // 
            // labelCharactersLast
            // 
            this.labelCharactersLast.AutoSize = true;
            this.labelCharactersLast.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelCharactersLast.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Hyperlink;
            this.labelCharactersLast.Location = new System.Drawing.Point(129, 36);
            this.labelCharactersLast.Name = "labelCharactersLast";
            this.labelCharactersLast.Size = new System.Drawing.Size(54, 15);
            this.labelCharactersLast.TabIndex = 157;
            this.labelCharactersLast.Text = "characters";
            // 
            // labelCharactersFirst
            // 
            this.labelCharactersFirst.AutoSize = true;
            this.labelCharactersFirst.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelCharactersFirst.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Hyperlink;
            this.labelCharactersFirst.Location = new System.Drawing.Point(129, 6);
            this.labelCharactersFirst.Name = "labelCharactersFirst";
            this.labelCharactersFirst.Size = new System.Drawing.Size(54, 15);
            this.labelCharactersFirst.TabIndex = 156;
            this.labelCharactersFirst.Text = "characters";
            // 
            // spinnerDeletePosition
            // 
            this.spinnerDeletePosition.AllowDecimalValues = false;
            this.spinnerDeletePosition.DecimalPlaces = 0;
            this.spinnerDeletePosition.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerDeletePosition.Location = new System.Drawing.Point(293, 124);
            this.spinnerDeletePosition.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.spinnerDeletePosition.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinnerDeletePosition.Name = "spinnerDeletePosition";
            this.spinnerDeletePosition.SelectAllOnFocus = false;
            this.spinnerDeletePosition.Size = new System.Drawing.Size(42, 24);
            this.spinnerDeletePosition.TabIndex = 10;
            this.spinnerDeletePosition.Text = "1";
            this.spinnerDeletePosition.ThousandsSeparator = false;
            this.spinnerDeletePosition.UseDefaultStyle = true;
            this.spinnerDeletePosition.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerDeletePosition.Visible = false;
            this.spinnerDeletePosition.ValueChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // spinnerDelete
            // 
            this.spinnerDelete.AllowDecimalValues = false;
            this.spinnerDelete.DecimalPlaces = 0;
            this.spinnerDelete.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerDelete.Location = new System.Drawing.Point(78, 124);
            this.spinnerDelete.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.spinnerDelete.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerDelete.Name = "spinnerDelete";
            this.spinnerDelete.SelectAllOnFocus = false;
            this.spinnerDelete.Size = new System.Drawing.Size(45, 24);
            this.spinnerDelete.TabIndex = 9;
            this.spinnerDelete.Text = "1";
            this.spinnerDelete.ThousandsSeparator = false;
            this.spinnerDelete.UseDefaultStyle = true;
            this.spinnerDelete.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerDelete.Visible = false;
            this.spinnerDelete.ValueChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioDelete
            // 
            this.radioDelete.AutoSize = true;
            this.radioDelete.Location = new System.Drawing.Point(12, 126);
            this.radioDelete.Name = "radioDelete";
            this.radioDelete.Size = new System.Drawing.Size(54, 19);
            this.radioDelete.TabIndex = 4;
            this.radioDelete.Text = "Delete";
            this.radioDelete.UseDefaultStyle = true;
            this.radioDelete.Visible = false;
            this.radioDelete.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // comboBoxAfterText
            // 
            this.comboBoxAfterText.AllowOnlyNumbers = false;
            this.comboBoxAfterText.AllowPopupWhenTextChanged = true;
            this.comboBoxAfterText.AutoResetErrorMode = true;
            this.comboBoxAfterText.DescriptionWidthPercent = 65;
            this.comboBoxAfterText.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.Ignore;
            this.comboBoxAfterText.IsDropDown = false;
            this.comboBoxAfterText.IsSymbolsTyping = false;
            this.comboBoxAfterText.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxAfterText.Items")));
            this.comboBoxAfterText.Location = new System.Drawing.Point(186, 94);
            this.comboBoxAfterText.MaxLength = 32767;
            this.comboBoxAfterText.MaxPopupItemsCount = 10;
            this.comboBoxAfterText.Name = "comboBoxAfterText";
            this.comboBoxAfterText.PasswordChar = '\0';
            this.comboBoxAfterText.Placeholder = null;
            this.comboBoxAfterText.SelectedIndex = -1;
            this.comboBoxAfterText.ShowDescription = false;
            this.comboBoxAfterText.ShowDropButton = true;
            this.comboBoxAfterText.Size = new System.Drawing.Size(149, 24);
            this.comboBoxAfterText.TabIndex = 8;
            this.comboBoxAfterText.UseDefaultStyle = true;
            this.comboBoxAfterText.Value = "";
            this.comboBoxAfterText.TextChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioAfterText
            // 
            this.radioAfterText.AutoSize = true;
            this.radioAfterText.Location = new System.Drawing.Point(12, 96);
            this.radioAfterText.Name = "radioAfterText";
            this.radioAfterText.Size = new System.Drawing.Size(144, 19);
            this.radioAfterText.TabIndex = 3;
            this.radioAfterText.Text = "All characters after text:";
            this.radioAfterText.UseDefaultStyle = true;
            this.radioAfterText.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // comboBoxBeforeText
            // 
            this.comboBoxBeforeText.AllowOnlyNumbers = false;
            this.comboBoxBeforeText.AllowPopupWhenTextChanged = true;
            this.comboBoxBeforeText.AutoResetErrorMode = true;
            this.comboBoxBeforeText.DescriptionWidthPercent = 65;
            this.comboBoxBeforeText.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.Ignore;
            this.comboBoxBeforeText.IsDropDown = false;
            this.comboBoxBeforeText.IsSymbolsTyping = false;
            this.comboBoxBeforeText.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxBeforeText.Items")));
            this.comboBoxBeforeText.Location = new System.Drawing.Point(186, 64);
            this.comboBoxBeforeText.MaxLength = 32767;
            this.comboBoxBeforeText.MaxPopupItemsCount = 10;
            this.comboBoxBeforeText.Name = "comboBoxBeforeText";
            this.comboBoxBeforeText.PasswordChar = '\0';
            this.comboBoxBeforeText.Placeholder = null;
            this.comboBoxBeforeText.SelectedIndex = -1;
            this.comboBoxBeforeText.ShowDescription = false;
            this.comboBoxBeforeText.ShowDropButton = true;
            this.comboBoxBeforeText.Size = new System.Drawing.Size(149, 24);
            this.comboBoxBeforeText.TabIndex = 7;
            this.comboBoxBeforeText.UseDefaultStyle = true;
            this.comboBoxBeforeText.Value = "";
            this.comboBoxBeforeText.TextChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioBeforeText
            // 
            this.radioBeforeText.AutoSize = true;
            this.radioBeforeText.Location = new System.Drawing.Point(12, 66);
            this.radioBeforeText.Name = "radioBeforeText";
            this.radioBeforeText.Size = new System.Drawing.Size(154, 19);
            this.radioBeforeText.TabIndex = 2;
            this.radioBeforeText.Text = "All characters before text:";
            this.radioBeforeText.UseDefaultStyle = true;
            this.radioBeforeText.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // spinnerLast
            // 
            this.spinnerLast.AllowDecimalValues = false;
            this.spinnerLast.DecimalPlaces = 0;
            this.spinnerLast.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerLast.Location = new System.Drawing.Point(78, 33);
            this.spinnerLast.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.spinnerLast.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerLast.Name = "spinnerLast";
            this.spinnerLast.SelectAllOnFocus = false;
            this.spinnerLast.Size = new System.Drawing.Size(48, 24);
            this.spinnerLast.TabIndex = 6;
            this.spinnerLast.Text = "1";
            this.spinnerLast.ThousandsSeparator = false;
            this.spinnerLast.UseDefaultStyle = true;
            this.spinnerLast.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerLast.ValueChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioLast
            // 
            this.radioLast.AutoSize = true;
            this.radioLast.Location = new System.Drawing.Point(12, 35);
            this.radioLast.Name = "radioLast";
            this.radioLast.Size = new System.Drawing.Size(62, 19);
            this.radioLast.TabIndex = 1;
            this.radioLast.Text = "The last";
            this.radioLast.UseDefaultStyle = true;
            this.radioLast.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // spinnerFirst
            // 
            this.spinnerFirst.AllowDecimalValues = false;
            this.spinnerFirst.DecimalPlaces = 0;
            this.spinnerFirst.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerFirst.Location = new System.Drawing.Point(78, 3);
            this.spinnerFirst.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.spinnerFirst.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerFirst.Name = "spinnerFirst";
            this.spinnerFirst.SelectAllOnFocus = false;
            this.spinnerFirst.Size = new System.Drawing.Size(48, 24);
            this.spinnerFirst.TabIndex = 5;
            this.spinnerFirst.Text = "1";
            this.spinnerFirst.ThousandsSeparator = false;
            this.spinnerFirst.UseDefaultStyle = true;
            this.spinnerFirst.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinnerFirst.ValueChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // radioFirst
            // 
            this.radioFirst.AutoSize = true;
            this.radioFirst.Location = new System.Drawing.Point(12, 5);
            this.radioFirst.Name = "radioFirst";
            this.radioFirst.Size = new System.Drawing.Size(64, 19);
            this.radioFirst.TabIndex = 0;
            this.radioFirst.Text = "The first";
            this.radioFirst.UseDefaultStyle = true;
            this.radioFirst.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.checkBoxBackup);
            this.panelBottom.Controls.Add(this.buttonRemove);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBottom.Location = new System.Drawing.Point(0, 453);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptContent;
            this.panelBottom.Size = new System.Drawing.Size(350, 49);
            this.panelBottom.TabIndex = 174;
            // 
            // RemoveCharacters
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.expandablePanelPosition);
            this.Controls.Add(this.expandablePanelChar);
            this.Name = "RemoveCharacters";
            this.Size = new System.Drawing.Size(350, 616);
            this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
            this.expandablePanelChar.PanelControls.ResumeLayout(false);
            this.panelChar.ResumeLayout(false);
            this.panelChar.PerformLayout();
            this.expandablePanelPosition.PanelControls.ResumeLayout(false);
            this.panelPosition.ResumeLayout(false);
            this.panelPosition.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
        private AddinExpress.AddIns.AdxControls.Button buttonRemove;
        private AddinExpress.AddIns.AdxControls.TableColumn columnPreview;
        private AddinExpress.AddIns.AdxControls.ExpandablePanel expandablePanelChar;
        private AddinExpress.AddIns.AdxControls.ExpandablePanel expandablePanelPosition;
        private AddinExpress.AddIns.AdxControls.Panel panelChar;
        private AddinExpress.AddIns.AdxControls.Panel panelPosition;
        private AddinExpress.AddIns.AdxControls.Panel panelBottom;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxCustomCharacters;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxBeforeText;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxAfterText;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxSets;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxSubstring;
        public AddinExpress.AddIns.AdxControls.Spinner spinnerFirst;
        public AddinExpress.AddIns.AdxControls.Spinner spinnerDelete;
        public AddinExpress.AddIns.AdxControls.Spinner spinnerLast;
        /// <summary>
        /// Unlike the other spinners, it allows 0, because processValue uses the value as a
        /// zero-based index into the text.
        /// </summary>
        public AddinExpress.AddIns.AdxControls.Spinner spinnerDeletePosition;
        private AddinExpress.AddIns.AdxControls.RadioButton radioCustomCharacters;
        private AddinExpress.AddIns.AdxControls.RadioButton radioSets;
        private AddinExpress.AddIns.AdxControls.RadioButton radioSubstring;
        private AddinExpress.AddIns.AdxControls.RadioButton radioFirst;
        private AddinExpress.AddIns.AdxControls.RadioButton radioLast;
        private AddinExpress.AddIns.AdxControls.RadioButton radioBeforeText;
        private AddinExpress.AddIns.AdxControls.RadioButton radioAfterText;
        private AddinExpress.AddIns.AdxControls.RadioButton radioDelete;
        private AddinExpress.AddIns.AdxControls.Label labelCharactersFirst;
        private AddinExpress.AddIns.AdxControls.Label labelCharactersLast;
        private AddinExpress.AddIns.AdxControls.Label labelCharactersDelete;
    }
}
