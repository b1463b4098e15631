/*
 * Runs the task pane tool that writes extracted text, character counts or word counts into a new
 * column right of the selected data. The two expandable sections and their options choose an
 * algorithm, and every change of option is saved to regExtract at once. A run goes through
 * processData on the UI thread, which saves the choices, makes the backup, and fixes algoritm and
 * insertAsFormula before it starts processDataThread under the progress dialog. That thread passes
 * over the same range areas twice. The first pass works out all results while AutoFilter is still
 * in force; the second inserts the column and writes them, so both passes must visit the areas in
 * the same order. changedCellsCount and lastError carry the outcome back to processData for its
 * messages and for deleting the backup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.XL;
using AddinExpress.AddIns.xlDataManager.Localization;
using global::AddIns.Templates.Statistic;
using Excel = Microsoft.Office.Interop.Excel;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Task pane tool behind the Extract Text, Count Characters and Count Words buttons. The
    /// results go into a new column inserted right of the selected one, as values or as formulas
    /// that refer to the source cell (RC[-1]). Its options are kept in adxExtractTextRegistry.
    /// </summary>
    [ComVisible(false)]
    public class ExtractText : TabPanel
    {
        /// <summary>
        /// The settings store for this panel only; SaveSettings, LoadSettings and the auto-backup
        /// handler all use it instead of the registry object passed in.
        /// </summary>
        private adxExtractTextRegistry regExtract = new adxExtractTextRegistry();
        /// <summary>
        /// Set for the whole of LoadSettings, because restoring each control raises
        /// onOption_Changed, which would otherwise save half-restored state back over the stored
        /// values.
        /// </summary>
        private bool loadSettingsInProgress;
        /// <summary>
        /// Counts the results that are not null; processDataThread zeroes it on cancel or failure,
        /// and processData deletes the backup when it stays 0.
        /// </summary>
        private int changedCellsCount;
        /// <summary>
        /// Set only by insertColumn when Excel refuses the insert; processData clears it before
        /// each run and shows it afterwards.
        /// </summary>
        private string lastError;
        // Read from the controls before the run, so the work thread never touches them.
        private AlgoritmBase algoritm;
        /// <summary>
        /// Chooses ProcessToFormula or ProcessToValue in the first pass, FormulaR1C1 or Value in
        /// the second, and the number format the algorithm gives.
        /// </summary>
        private bool insertAsFormula;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The two sections below hold the extract options and the count options; the open one
        /// decides ProcessAction, the algorithm and the Run caption.
        /// </summary>
        private AddinExpress.AddIns.AdxControls.ExpandablePanel expandablePanelExtract;
        private AddinExpress.AddIns.AdxControls.Panel panelExtract;
        private AddinExpress.AddIns.AdxControls.RadioButton radioFirst;
        private AddinExpress.AddIns.AdxControls.Spinner spinnerFirst;
        private AddinExpress.AddIns.AdxControls.Label labelFirst;
        private AddinExpress.AddIns.AdxControls.RadioButton radioLast;
        private AddinExpress.AddIns.AdxControls.Spinner spinnerLast;
        private AddinExpress.AddIns.AdxControls.Label labelLast;
        private AddinExpress.AddIns.AdxControls.RadioButton radioAtPosition;
        private AddinExpress.AddIns.AdxControls.Label labelPositionStart;
        private AddinExpress.AddIns.AdxControls.Spinner spinnerPositionStart;
        private AddinExpress.AddIns.AdxControls.Label labelPositionCount;
        private AddinExpress.AddIns.AdxControls.Spinner spinnerPositionCount;
        private AddinExpress.AddIns.AdxControls.RadioButton radioBeforeText;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxBeforeText;
        private AddinExpress.AddIns.AdxControls.RadioButton radioAfterText;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxAfterText;
        private AddinExpress.AddIns.AdxControls.RadioButton radioExtractNumbers;
        private AddinExpress.AddIns.AdxControls.ExpandablePanel expandablePanelCount;
        private AddinExpress.AddIns.AdxControls.Panel panelCount;
        private AddinExpress.AddIns.AdxControls.RadioButton radioCountCharacters;
        private AddinExpress.AddIns.AdxControls.RadioButton radioCountFollowing;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxFollowingCharacters;
        private AddinExpress.AddIns.AdxControls.RadioButton radioCountWords;
        /// <summary>
        /// Handed to the owner in SetActionButton as the parent of the shared Run button area.
        /// </summary>
        private AddinExpress.AddIns.AdxControls.Panel panelBottom;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxInsertAsFormula;
        private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
        private AddinExpress.AddIns.AdxControls.Button buttonRun;

        /// <summary>
        /// The order matters: the controls must exist before applyLanguage replaces their designer
        /// texts, and LoadSettings runs last so its updateMode and UpdateControls see the final
        /// layout.
        /// </summary>
        public ExtractText(DataManagerControl template)
            : base(template, ProcessAction.ExtractText)
        {
            InitializeComponent();
            // Workbook auto-backup is offered only when the add-in allows it and the user has it
            // switched on.
            checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AutoBackup.Settings.Enabled;
            applyLanguage();
            DPIUtils.RelocateDPIManually(this, true);
            // LoadSettings reads regExtract and does not use the argument.
            LoadSettings(owner.RegOptions);

            // A static event holds this panel, so Dispose removes the handler again.
            AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }

        /// <summary>
        /// Applies the new global auto-backup state, then puts back the backup action stored for
        /// this tool, since the checkbox may not hold it after the change.
        /// </summary>
        private void OnAutoBackupSettingsChanged()
        {
            checkBoxBackup.EnableWorkbookAutoBackup = AutoBackup.Enabled;
            checkBoxBackup.Action = regExtract.ExtractTextBackupAction;
        }

        /// <summary>
        /// True while the count section is the open one.
        /// </summary>
        internal bool CountCharactersActive
        {
            get { return expandablePanelCount.Expanded; }
        }

        internal override string HelpTopic
        {
            // Help follows the open section, so F1 on the pane opens the count topic while the
            // count section is open.
            get { return CountCharactersActive ? Localization.strings.CountCharactersHelpTopic : Localization.strings.ExtractTextHelpTopic; }
        }

        internal override Icon TabIcon
        {
            // The icon follows ProcessAction, which updateMode changes, so tab and pane show the
            // icon of the current mode; a new Icon is built on each read.
            get { return new Icon(Common.GetCurrentIcon(ProcessAction), DPIUtils.GetDPISize(16, DPI), DPIUtils.GetDPISize(16, DPI)); }
        }

        internal override Size DpiDefaultSize
        {
            // The designer size of 338 by 520 scaled to the current DPI.
            get { return new Size(DPIUtils.GetDPISize(DPI, 338), DPIUtils.GetDPISize(DPI, 520)); }
        }

        /// <summary>
        /// Opens the panel for a ribbon button: 1 Extract Text, 2 Count Characters, 3 Count Words.
        /// The section and option chosen here are kept like any choice of the user.
        /// </summary>
        internal void SetFastForm(int mode)
        {
            // Mode 1 only opens the extract section and keeps its chosen option. Any other value
            // opens the count section, after first picking the option for modes 2 and 3. The
            // handler is called directly so that the other section closes and the mode, the saved
            // settings, Run and the sizes are all refreshed.
            if (mode == 1)
            {
                expandablePanelExtract.Expanded = true;
                onExpandablePanel_ExpandedChanged(expandablePanelExtract, EventArgs.Empty);
                return;
            }
            // Count Characters keeps "the following characters" when that was the last choice.
            if (mode == 3)
                radioCountWords.Checked = true;
            else if (mode == 2 && !radioCountFollowing.Checked)
                radioCountCharacters.Checked = true;
            // Checking a radio above has already saved it through onOption_Changed; opening the
            // section also goes through the handler below.
            expandablePanelCount.Expanded = true;
            onExpandablePanel_ExpandedChanged(expandablePanelCount, EventArgs.Empty);
        }

        /// <summary>
        /// The action follows the open section and option, so the pane title, the icon, the
        /// message titles and the Run caption name what the run does.
        /// </summary>
        private void updateMode()
        {
            // With both sections closed the else branch runs, so the pane still shows Extract; Run
            // is disabled in that case by UpdateControls.
            if (expandablePanelCount.Expanded)
            {
                ProcessAction = radioCountWords.Checked ? ProcessAction.CountWords : ProcessAction.CountCharacters;
                buttonRun.Text = radioCountWords.Checked ? uiExtractText.btnText_Count_1 : uiExtractText.btnText_Count;
            }
            else
            {
                // The extract section reports ExtractTextUs, not the ExtractText action the
                // constructor passes to the base class.
                ProcessAction = ProcessAction.ExtractTextUs;
                buttonRun.Text = uiExtractText.btnText_Extract;
            }
            // ResetTitle runs only for the active tab, so a panel that changes options while
            // hidden, as LoadSettings does in the constructor, leaves the pane title alone.
            if (owner != null && owner.ActiveTab == this)
                owner.ResetTitle();
        }

        /// <summary>
        /// Covers only the fixed texts; labelFirst, labelLast and the Run caption depend on values
        /// and are set in UpdateControls and updateMode.
        /// </summary>
        private void applyLanguage()
        {
            checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;
            expandablePanelExtract.Caption = uiExtractText.exPanelExtractSubstringCaption;
            radioFirst.Text = uiExtractText.checkFirstCharactersStartText;
            radioLast.Text = uiExtractText.checkLastCharactersStartText;
            radioAtPosition.Text = uiExtractText.checkExtractAtPositionLabelText;
            labelPositionStart.Text = uiExtractText.labelExtractAtPositionStartText;
            labelPositionCount.Text = uiExtractText.labelExtractAtPositionNumberText;
            radioBeforeText.Text = uiExtractText.checkBeforeTextText;
            radioAfterText.Text = uiExtractText.checkAfterTextText;
            expandablePanelCount.Caption = uiExtractText.exPanelCountCharactersCaption;
            radioCountCharacters.Text = uiExtractText.checkCountCharactersText;
            radioCountFollowing.Text = uiExtractText.checkCountTheFollowingCharactersText;
            radioCountWords.Text = uiExtractText.checkCountWordsText;
            checkBoxInsertAsFormula.Text = uiExtractText.checkInsertAsFormulaText;
        }

        internal override void ChangeSizes()
        {
            // Each combo box and the formula checkbox stretch to the content width less their left
            // edge and the DPI right indent. For example, with a width of 338 and an indent of 15,
            // a box at X 132 gets 338 - 132 - 15 = 191.
            try
            {
                SuspendLayout();
                int rightIndent = DPIUtils.GetDefaultPanelRightIndent(DPI);
                comboBoxBeforeText.Size = new Size(owner.ContentWidth - comboBoxBeforeText.Location.X - rightIndent, comboBoxBeforeText.Height);
                comboBoxAfterText.Size = new Size(owner.ContentWidth - comboBoxAfterText.Location.X - rightIndent, comboBoxAfterText.Height);
                comboBoxFollowingCharacters.Size = new Size(owner.ContentWidth - comboBoxFollowingCharacters.Location.X - rightIndent, comboBoxFollowingCharacters.Height);
                checkBoxInsertAsFormula.Size = new Size(owner.ContentWidth - checkBoxInsertAsFormula.Location.X - rightIndent, checkBoxInsertAsFormula.Height);

                // The widths just changed, so the owner's scroll area is measured again.
                if (owner != null)
                    owner.UpdateAutoScrollSize();
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Focus goes to Run when it can be used. Otherwise it goes to the empty text box that
        /// keeps Run disabled, if a text option of the open section is chosen. With none of these,
        /// the focus stays where it is.
        /// </summary>
        internal override void ShownFocus()
        {
            if (buttonRun.Enabled)
                buttonRun.Focus();
            else if (radioBeforeText.Checked && expandablePanelExtract.Expanded)
                comboBoxBeforeText.Focus();
            else if (radioAfterText.Checked && expandablePanelExtract.Expanded)
                comboBoxAfterText.Focus();
            else if (radioCountFollowing.Checked && expandablePanelCount.Expanded)
                comboBoxFollowingCharacters.Focus();
        }

        internal override void ValidatePane(AdxThreadInfo thr)
        {
            // Without activation and with no trial days left, Run stays disabled.
            if (!thr.ActivatedVersion && thr.TrialDays <= 0)
            {
                buttonRun.Enabled = false;
                return;
            }
            // The argument is ignored, and Run is worked out again from the options.
            UpdateControls(1);
        }

        /// <summary>
        /// Run is enabled when a section is open, one of its options is chosen and the text that
        /// option needs is filled in. The argument is unused.
        /// </summary>
        internal override void UpdateControls(int value)
        {
            // Only the inputs of the chosen option can be edited; the others stay disabled but
            // keep their values for when that option is chosen again.
            spinnerFirst.Enabled = radioFirst.Checked;
            spinnerLast.Enabled = radioLast.Checked;
            spinnerPositionStart.Enabled = radioAtPosition.Checked;
            spinnerPositionCount.Enabled = radioAtPosition.Checked;
            comboBoxBeforeText.Enabled = radioBeforeText.Checked;
            comboBoxAfterText.Enabled = radioAfterText.Checked;
            comboBoxFollowingCharacters.Enabled = radioCountFollowing.Checked;
            // The label after each spinner uses the singular text only for exactly 1, so 1 reads
            // as one character and 2 or more as characters.
            labelFirst.Text = spinnerFirst.Value == 1 ? uiExtractText.labelFirstCharactersEndText_One : uiExtractText.labelFirstCharactersEndText_More;
            labelLast.Text = spinnerLast.Value == 1 ? uiExtractText.labelLastCharactersEndText_One : uiExtractText.labelLastCharactersEndText_More;

            // Stays false when neither section is open, so a run always has an option to build an
            // algorithm from.
            bool enabled = false;
            if (expandablePanelExtract.Expanded)
            {
                enabled = radioFirst.Checked || radioLast.Checked || radioAtPosition.Checked || radioExtractNumbers.Checked
                    || (radioBeforeText.Checked && !string.IsNullOrEmpty(comboBoxBeforeText.Text))
                    || (radioAfterText.Checked && !string.IsNullOrEmpty(comboBoxAfterText.Text));
            }
            else if (expandablePanelCount.Expanded)
            {
                enabled = radioCountCharacters.Checked || radioCountWords.Checked
                    || (radioCountFollowing.Checked && !string.IsNullOrEmpty(comboBoxFollowingCharacters.Text));
            }
            buttonRun.Enabled = enabled;
        }

        /// <summary>
        /// Called when this tab becomes the active one. Sizes are fixed first so the owner lays out
        /// the Run area at the current width, with the backup checkbox placed left of Run.
        /// </summary>
        internal override void SetActionButton()
        {
            if (owner == null)
                return;
            ChangeSizes();
            owner.ActionButton = buttonRun;
            owner.ActionButtonParent = panelBottom;
            owner.ControlBeforeActionButtonOnLeft = true;
            owner.ControlBeforeActionButton = checkBoxBackup;
            buttonRun.Focus();
        }

        /// <summary>
        /// The algorithm of the open section's chosen option, with the values typed in the panel.
        /// </summary>
        private AlgoritmBase getAlgoritm()
        {
            // Each section falls back to its first option: Count characters in the count section,
            // and First characters in the extract section when no later option is checked. The
            // spinners allow whole numbers from 1 to 32767, so Convert.ToInt32 always fits.
            if (expandablePanelCount.Expanded)
            {
                if (radioCountFollowing.Checked)
                    return new CountFollowingCharacters(comboBoxFollowingCharacters.Text);
                if (radioCountWords.Checked)
                    return new CountWordsAlgoritm();
                return new CountCharactersAlgoritm();
            }
            if (radioLast.Checked)
                return new ExtractLastCharactersAlgoritm(Convert.ToInt32(spinnerLast.Value));
            if (radioAtPosition.Checked)
                return new ExtractTextAtPositionAlgoritm(Convert.ToInt32(spinnerPositionStart.Value), Convert.ToInt32(spinnerPositionCount.Value));
            if (radioBeforeText.Checked)
                return new ExtractBeforeTextAlgoritm(comboBoxBeforeText.Text);
            if (radioAfterText.Checked)
                return new ExtractAfterTextAlgoritm(comboBoxAfterText.Text);
            if (radioExtractNumbers.Checked)
                return new ExtractNumbersAlgoritm();
            return new ExtractFirstCharactersAlgoritm(Convert.ToInt32(spinnerFirst.Value));
        }

        private void processData()
        {
            // Title and icon are taken from the current ProcessAction, so every message of this
            // run names the mode.
            string title = Common.GetMessageTitle(ProcessAction);
            Icon icon = Common.GetCurrentIcon(ProcessAction);
            // Returns before the try, so nothing is disabled that would need restoring.
            if (dataManager == null)
            {
                AddinExpress.AddIns.Common.Messages.ShowWarning(icon, Templates.Localization.messages.IsRunAutomation, title);
                return;
            }

            // Text is added to the history only for the option that is used in this run, and
            // before SaveSettings so the new item is stored with the list.
            if (expandablePanelExtract.Expanded && radioBeforeText.Checked && !string.IsNullOrEmpty(comboBoxBeforeText.Text))
                Common.AddValueToComboboxItems(comboBoxBeforeText, comboBoxBeforeText.Text);
            if (expandablePanelExtract.Expanded && radioAfterText.Checked && !string.IsNullOrEmpty(comboBoxAfterText.Text))
                Common.AddValueToComboboxItems(comboBoxAfterText, comboBoxAfterText.Text);
            if (expandablePanelCount.Expanded && radioCountFollowing.Checked && !string.IsNullOrEmpty(comboBoxFollowingCharacters.Text))
                Common.AddValueToComboboxItems(comboBoxFollowingCharacters, comboBoxFollowingCharacters.Text);
            SaveSettings(null);

            try
            {
                // The range selector is locked for the whole run; the outer finally unlocks it on
                // every path, including a failed check or a cancelled backup.
                owner.selectRangeController.Enabled = false;

                if (ExtractTextUtils.CheckConditionBeforeRun(owner.selectRangeControllerItem.SelectedRange.FullAddress, title, icon))
                {
                    // Starts as true, so the finally sets ScreenUpdating back to on even if
                    // reading it fails.
                    bool screenUpdating = true;
                    try
                    {
                        screenUpdating = owner.ExcelApp.ScreenUpdating;
                        owner.ExcelApp.ScreenUpdating = false;

                        // A backup that fails or is cancelled ends the run quietly; both finally
                        // blocks still restore the screen, release dataManager and unlock the
                        // selector.
                        if (!owner.BackupWorksheetCall(ProcessAction, checkBoxBackup))
                            return;

                        algoritm = getAlgoritm();
                        insertAsFormula = checkBoxInsertAsFormula.Checked;
                        // Cleared so a message left from an earlier run is not shown again.
                        lastError = null;
                        // This range is used only to count cells for the progress decision; the
                        // thread gets and releases its own.
                        Excel.Range range = owner.selectRangeControllerItem.SelectedRange.GetDataRange();
                        int cellsCount = adxRangeUtils.CellsCount(range);
                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(range);

                        // The progress dialog is shown only for more than 500 source cells.
                        Templates.ProgressForm.DialogExecuteThread(processDataThread, cellsCount > 500, null, title);
                        // A run that changed nothing, including a cancelled one, since the thread
                        // then zeroes the count, leaves no backup behind.
                        if (changedCellsCount == 0)
                            dataManager.TryDeleteBackup();
                        if (!string.IsNullOrEmpty(lastError))
                            AddinExpress.AddIns.Common.Messages.ShowInformation(icon, lastError, title);

                        // Usage is counted for every run that got this far, even one that changed
                        // no cell.
                        Statistic.Increase(Addin.ExtractText, IncreaseType.Use);
                    }
                    finally
                    {
                        owner.ExcelApp.ScreenUpdating = screenUpdating;
                    }

                    // Any warning that dataManager collected is added after a blank line to
                    // whichever result message follows.
                    string warning = dataManager.Warning != string.Empty ? "\n\n" + dataManager.Warning : string.Empty;
                    // With 1 cell the plural suffix is empty and the singular verb is used; with 3
                    // the suffix and plural verb are used; 0 goes to the else branch and prints
                    // "No".
                    if (changedCellsCount > 0)
                        AddinExpress.AddIns.Common.Messages.ShowInformation(icon, string.Format(Localization.messages.CellsWereProcessedFormat, changedCellsCount, changedCellsCount == 1 ? "" : Localization.messages.ProcessS, changedCellsCount == 1 ? Localization.messages.ProcessedHas : Localization.messages.ProcessedHave) + warning, title);
                    else
                        AddinExpress.AddIns.Common.Messages.ShowInformation(icon, string.Format(Localization.messages.CellsWereProcessedFormat, "No", Localization.messages.ProcessS, Localization.messages.ProcessedHave) + warning, title);

                    // After the result message, a licence check runs in its after-execution mode.
                    new AdxThreadInfoCheck(true).Execute(Consts.GetThreadInfoProperties(), AdxThreadInfoCheck.DialogueMode.AfterExecution, DisplayModeParameters.Instance, true);
                }
            }
            finally
            {
                // Runs on every path after the null check, so the next run starts with a released
                // dataManager and no backup sheet name.
                dataManager.Release();
                dataManager.BackupSheetName = string.Empty;
                owner.selectRangeController.Enabled = true;
            }
        }

        /// <summary>
        /// Works out every result first (row visibility is read before AutoFilter criteria are
        /// lifted), then inserts the result column, writes the results area by area with the
        /// algorithm's number format, and puts the filter criteria back.
        /// </summary>
        private void processDataThread(Templates.ProgressValueArgs e)
        {
            // Zeroed first, because the count of an earlier run would otherwise carry into this
            // one and into the backup decision.
            changedCellsCount = 0;
            Excel.Range range = null;
            ExtractTextUtils.ActiveFilters filters = null;
            // One rows-by-1 array per area, in area order. For example, a selection of A2:A5 and
            // A10:A11 gives a 4x1 array and then a 2x1 array, and the second pass reads them back
            // as results[areaNum - 1].
            List<object[,]> results = new List<object[,]>();
            try
            {
                e.Text = uiExtractText.progressPrepareArea;
                range = owner.selectRangeControllerItem.SelectedRange.GetDataRange();
                if (range == null)
                    return;

                e.Text = uiExtractText.progressPrepareData;
                // Rows are kept as sheet row numbers, which is why the lookup below adds the row
                // offset i to the area's first row.
                HashSet<int> visibleRows = getVisibleRows(range);

                e.Text = string.Format(uiExtractText.progressTextAreaInsertData, adxRangeUtils.CellsCount(range));
                bool completed = ExtractTextUtils.ProcessRangeAreas(range, (int areasCount, int areaNum, int rowsCount, int columnsCount, int row, int column, ref Excel.Range area, ref bool breakProcess) =>
                {
                    // The percent is whole-number division: area 2 of 4 shows 50, and area 1 of 3
                    // shows 33.
                    if (areasCount > 1)
                        e.Text = string.Format(uiExtractText.progressTextAreaOfProcessing_2, areaNum, areasCount, areaNum * 100 / areasCount);
                    else
                        e.Text = uiExtractText.progressTextProcessing;

                    // Only the first column is the source; one cell reads as a value, more as an array.
                    object cells = CellValue.GetValue(area);
                    Array values = cells as Array;
                    // Always one column wide whatever the area's width, because only the first
                    // column is the source.
                    object[,] areaResults = new object[rowsCount, 1];
                    for (int i = 0; i < rowsCount; i++)
                    {
                        // Excel arrays need not start at 0, so the index is taken from the array's
                        // own lower bounds; a single-cell area gives the value itself, and values
                        // is then null.
                        object value = values != null ? values.GetValue(values.GetLowerBound(0) + i, values.GetLowerBound(1)) : cells;
                        bool visible = visibleRows.Contains(row + i);
                        areaResults[i, 0] = insertAsFormula ? algoritm.ProcessToFormula(value, visible) : algoritm.ProcessToValue(value, visible);
                        // A null result means the cell is left empty and not counted as changed.
                        if (areaResults[i, 0] != null)
                            changedCellsCount++;
                    }
                    results.Add(areaResults);
                    // Cancelling takes effect after the current area, not in the middle of it.
                    breakProcess = e.Cancel;
                });
                // Nothing has been written to the sheet yet at this point, so a cancel or an
                // incomplete pass needs only the count reset, which later makes processData delete
                // the backup.
                if (!completed || e.Cancel)
                {
                    changedCellsCount = 0;
                    return;
                }

                e.Text = uiExtractText.progressTextInsertData;
                // The filter criteria are lifted only after visibility was read and before the
                // column is inserted; the finally restores them even when the insert fails.
                filters = new ExtractTextUtils.ActiveFilters(range);
                filters.Expand();
                // insertColumn has already set lastError for processData to show.
                if (!insertColumn(range))
                {
                    changedCellsCount = 0;
                    return;
                }
                ExtractTextUtils.ProcessRangeAreas(range, (int areasCount, int areaNum, int rowsCount, int columnsCount, int row, int column, ref Excel.Range area, ref bool breakProcess) =>
                {
                    Excel.Range source = null;
                    Excel.Range target = null;
                    try
                    {
                        // Keeps the area's row count and narrows it to its first column; the
                        // offset one column right is the column just inserted.
                        source = area.get_Resize(Type.Missing, 1);
                        target = source.get_Offset(0, 1);
                        // The format is set before the data so that values written as numbers take
                        // it.
                        ExtractTextUtils.SetNumberFormat(target, algoritm.GetDestinationNumberFormat(insertAsFormula));
                        // The whole array is written in one call. R1C1 is used so a formula such
                        // as one with RC[-1] points at the source cell in the same row for every
                        // row.
                        if (insertAsFormula)
                            target.FormulaR1C1 = results[areaNum - 1];
                        else
                            target.set_Value(Type.Missing, results[areaNum - 1]);
                    }
                    finally
                    {
                        // Each area's range objects are released at once instead of piling up
                        // until the range is released.
                        if (target != null)
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(target);
                        if (source != null)
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(source);
                    }
                });
            }
            finally
            {
                // Runs on every exit, including the early returns, so the filter criteria are
                // never left lifted.
                if (filters != null)
                {
                    filters.Collapse();
                    filters.Dispose();
                }
                if (range != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(range);
            }
        }

        /// <summary>
        /// Sheet rows of the range that are not hidden. SpecialCells is not used on one cell,
        /// because Excel then applies it to the whole sheet; no visible cell at all gives none.
        /// </summary>
        private HashSet<int> getVisibleRows(Excel.Range range)
        {
            HashSet<int> rows = new HashSet<int>();
            Excel.Range visible = null;
            try
            {
                // A single cell counts as visible without checking.
                if (adxRangeUtils.CellsCount(range) == 1)
                {
                    rows.Add(range.Row);
                    return rows;
                }
                // When nothing in the range is visible, SpecialCells raises a COM error; the catch
                // logs it and the empty set is returned.
                visible = range.SpecialCells(Excel.XlCellType.xlCellTypeVisible, Type.Missing);
                if (visible != null)
                {
                    ExtractTextUtils.ProcessRangeAreas(visible, (int areasCount, int areaNum, int rowsCount, int columnsCount, int row, int column, ref Excel.Range area, ref bool breakProcess) =>
                    {
                        // Adds every row of each visible area; for example, an area starting at
                        // row 3 with 3 rows adds rows 3, 4 and 5.
                        for (int r = row; r < row + rowsCount; r++)
                            rows.Add(r);
                    });
                }
            }
            catch (Exception x)
            {
                AddinManager.Logger.AddException("getVisibleRows()", x);
            }
            finally
            {
                if (visible != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(visible);
            }
            return rows;
        }

        /// <summary>
        /// Inserts one empty column right of the first column of the range.
        /// </summary>
        private bool insertColumn(Excel.Range range)
        {
            // Every COM object taken on the way is released in the finally, whether or not the
            // insert succeeds.
            Excel.Areas areas = null;
            Excel.Range area = null;
            Excel.Range source = null;
            Excel.Range offset = null;
            Excel.Range columnRange = null;
            try
            {
                areas = range.Areas;
                // Areas is 1-based, so this is the first area of the selection.
                area = areas[1];
                source = area.get_Resize(Type.Missing, 1);
                offset = source.get_Offset(0, 1);
                // The column right of the first area's first column, as a whole sheet column.
                columnRange = offset.EntireColumn;
                // Clears cut/copy mode first, otherwise Insert could paste the clipboard.
                adxExcelUtils.Application.CutCopyMode = false;
                // Existing cells move right, and the new column takes its formats from the source
                // column on its left.
                columnRange.Insert(Excel.XlInsertShiftDirection.xlShiftToRight, Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove);
                return true;
            }
            catch (COMException)
            {
                lastError = Localization.messages.msgWarningCannotAddNewColumns;
                return false;
            }
            finally
            {
                foreach (object o in new object[] { columnRange, offset, source, area, areas })
                    if (o != null)
                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(o);
            }
        }

        /// <summary>
        /// Writes to adxExtractTextRegistry; the registry passed in (null from the control) is not
        /// used. Skipped while settings are being loaded.
        /// </summary>
        internal override void SaveSettings(adxRegistry regOptions)
        {
            // Without this check, each control set in LoadSettings would save the partly restored
            // panel.
            if (loadSettingsInProgress)
                return;
            regExtract.exPanelExtractSubstringExpanded = expandablePanelExtract.Expanded;
            regExtract.exPanelCountCharactersExpanded = expandablePanelCount.Expanded;
            regExtract.checkFirstCharactersStartChecked = radioFirst.Checked;
            regExtract.edFirstCharactersCount = Convert.ToInt32(spinnerFirst.Value);
            regExtract.checkLastCharactersStartChecked = radioLast.Checked;
            regExtract.edLastCharactersCount = Convert.ToInt32(spinnerLast.Value);
            regExtract.checkExtractAtPositionStartChecked = radioAtPosition.Checked;
            regExtract.edExtractAtPositionStarting = Convert.ToInt32(spinnerPositionStart.Value);
            regExtract.edExtractAtPositionCount = Convert.ToInt32(spinnerPositionCount.Value);
            regExtract.checkBeforeTextChecked = radioBeforeText.Checked;
            regExtract.cbBeforeTextText = comboBoxBeforeText.Text;
            regExtract.cbBeforeTextItems = ExtractTextUtils.ComboboxItemsToArray(comboBoxBeforeText);
            regExtract.checkAfterTextChecked = radioAfterText.Checked;
            regExtract.cbAfterTextText = comboBoxAfterText.Text;
            regExtract.cbAfterTextItems = ExtractTextUtils.ComboboxItemsToArray(comboBoxAfterText);
            regExtract.checkExtractNumbersChecked = radioExtractNumbers.Checked;
            regExtract.checkCountCharactersChecked = radioCountCharacters.Checked;
            regExtract.checkCountTheFollowingCharactersChecked = radioCountFollowing.Checked;
            regExtract.cbFollowingCharactersText = comboBoxFollowingCharacters.Text;
            // The characters list uses a converter of its own, while the two text lists share one.
            regExtract.cbFollowingCharactersItems = ExtractTextUtils.DelimeterComboboxItemsToArray(comboBoxFollowingCharacters);
            regExtract.checkCountWordsChecked = radioCountWords.Checked;
            regExtract.checkInsertAsFormulaChecked = checkBoxInsertAsFormula.Checked;
            regExtract.ExtractTextBackupChecked = checkBoxBackup.Checked;
            regExtract.ExtractTextBackupAction = checkBoxBackup.Action;
        }

        /// <summary>
        /// Reads adxExtractTextRegistry. Only one section is opened; a count outside a spinner's
        /// range falls back to its minimum.
        /// </summary>
        internal override void LoadSettings(adxRegistry regOptions)
        {
            // The flag also silences onOption_Changed, so updateMode and UpdateControls are called
            // at the end instead.
            loadSettingsInProgress = true;
            expandablePanelExtract.Expanded = regExtract.exPanelExtractSubstringExpanded;
            // When both sections are stored as open, the extract section wins; when neither is,
            // both stay closed.
            expandablePanelCount.Expanded = regExtract.exPanelCountCharactersExpanded && !expandablePanelExtract.Expanded;

            // The default is chosen first and then replaced by the first stored option in this
            // order; for example, if both before and after text were stored as checked, Before
            // text is used.
            radioFirst.Checked = true;
            if (regExtract.checkLastCharactersStartChecked)
                radioLast.Checked = true;
            else if (regExtract.checkExtractAtPositionStartChecked)
                radioAtPosition.Checked = true;
            else if (regExtract.checkBeforeTextChecked)
                radioBeforeText.Checked = true;
            else if (regExtract.checkAfterTextChecked)
                radioAfterText.Checked = true;
            else if (regExtract.checkExtractNumbersChecked)
                radioExtractNumbers.Checked = true;

            // The same rule for the count section, with Count characters as the default.
            radioCountCharacters.Checked = true;
            if (regExtract.checkCountTheFollowingCharactersChecked)
                radioCountFollowing.Checked = true;
            else if (regExtract.checkCountWordsChecked)
                radioCountWords.Checked = true;

            setSpinner(spinnerFirst, regExtract.edFirstCharactersCount);
            setSpinner(spinnerLast, regExtract.edLastCharactersCount);
            setSpinner(spinnerPositionStart, regExtract.edExtractAtPositionStarting);
            setSpinner(spinnerPositionCount, regExtract.edExtractAtPositionCount);
            setCombobox(comboBoxBeforeText, regExtract.cbBeforeTextText, regExtract.cbBeforeTextItems);
            setCombobox(comboBoxAfterText, regExtract.cbAfterTextText, regExtract.cbAfterTextItems);
            setCombobox(comboBoxFollowingCharacters, regExtract.cbFollowingCharactersText, regExtract.cbFollowingCharactersItems);

            checkBoxInsertAsFormula.Checked = regExtract.checkInsertAsFormulaChecked;
            checkBoxBackup.Checked = regExtract.ExtractTextBackupChecked;
            checkBoxBackup.Action = regExtract.ExtractTextBackupAction;

            // These run while the flag is still set, so they refresh the mode and controls without
            // saving anything back.
            updateMode();
            UpdateControls(0);
            loadSettingsInProgress = false;
        }

        private static void setSpinner(Spinner spinner, int value)
        {
            // Any stored value outside the range falls to the minimum, not to the nearest limit: 0
            // becomes 1, and 40000 also becomes 1.
            spinner.Value = (value >= spinner.Minimum && value <= spinner.Maximum) ? value : spinner.Minimum;
        }

        /// <summary>
        /// The stored history is kept to ExtractTextConsts.MaxListItemsHistory entries.
        /// </summary>
        private static void setCombobox(AddinExpress.AddIns.AdxControls.ComboBox comboBox, string text, string[] items)
        {
            // The text is always restored; the item list is replaced only when a stored list
            // exists, and it is cut to the history limit.
            comboBox.Text = text;
            if (items != null)
            {
                comboBox.Items.Clear();
                comboBox.Items.AddRange(items.Take(ExtractTextConsts.MaxListItemsHistory).ToArray());
            }
        }

        private void on_SizeChanged(object sender, EventArgs e)
        {
            ChangeSizes();
        }

        /// <summary>
        /// Every option radio, spinner, text box and the two checkboxes are wired here, so each
        /// change is saved at once and then the mode and Run state follow it.
        /// </summary>
        private void onOption_Changed(object sender, EventArgs e)
        {
            if (loadSettingsInProgress)
                return;
            SaveSettings(null);
            updateMode();
            UpdateControls(0);
        }

        private void onButtonRun_Click(object sender, EventArgs e)
        {
            processData();
        }

        /// <summary>
        /// Keeps at most one section open; the open one decides the mode.
        /// </summary>
        private void onExpandablePanel_ExpandedChanged(object sender, EventArgs e)
        {
            SuspendLayout();
            try
            {
                if ((sender as ExpandablePanel).Expanded)
                {
                    if (sender == expandablePanelExtract)
                        expandablePanelCount.Expanded = false;
                    else
                        expandablePanelExtract.Expanded = false;
                }
                updateMode();
                SaveSettings(null);
                UpdateControls(0);
                ChangeSizes();
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// The static event is unhooked on every Dispose call, not only when disposing is true.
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
        /// Both sections start open here; LoadSettings in the constructor then leaves at most one
        /// open. The handlers wired here already fire while settings load, which is why
        /// loadSettingsInProgress exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.expandablePanelExtract = new AddinExpress.AddIns.AdxControls.ExpandablePanel();
            this.panelExtract = new AddinExpress.AddIns.AdxControls.Panel();
            this.radioFirst = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.spinnerFirst = new AddinExpress.AddIns.AdxControls.Spinner();
            this.labelFirst = new AddinExpress.AddIns.AdxControls.Label();
            this.radioLast = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.spinnerLast = new AddinExpress.AddIns.AdxControls.Spinner();
            this.labelLast = new AddinExpress.AddIns.AdxControls.Label();
            this.radioAtPosition = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.labelPositionStart = new AddinExpress.AddIns.AdxControls.Label();
            this.spinnerPositionStart = new AddinExpress.AddIns.AdxControls.Spinner();
            this.labelPositionCount = new AddinExpress.AddIns.AdxControls.Label();
            this.spinnerPositionCount = new AddinExpress.AddIns.AdxControls.Spinner();
            this.radioBeforeText = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.comboBoxBeforeText = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.radioAfterText = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.comboBoxAfterText = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.radioExtractNumbers = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.expandablePanelCount = new AddinExpress.AddIns.AdxControls.ExpandablePanel();
            this.panelCount = new AddinExpress.AddIns.AdxControls.Panel();
            this.radioCountCharacters = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.radioCountFollowing = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.comboBoxFollowingCharacters = new AddinExpress.AddIns.AdxControls.ComboBox();
            this.radioCountWords = new AddinExpress.AddIns.AdxControls.RadioButton();
            this.panelBottom = new AddinExpress.AddIns.AdxControls.Panel();
            this.checkBoxInsertAsFormula = new AddinExpress.AddIns.AdxControls.CheckBox();
            this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
            this.buttonRun = new AddinExpress.AddIns.AdxControls.Button();
            this.expandablePanelExtract.PanelControls.SuspendLayout();
            this.panelExtract.SuspendLayout();
            this.expandablePanelCount.PanelControls.SuspendLayout();
            this.panelCount.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // expandablePanelExtract
            // 
            this.expandablePanelExtract.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.expandablePanelExtract.BottomLineVisible = false;
            this.expandablePanelExtract.Caption = "Extract substring";
            this.expandablePanelExtract.DefaultHeight = 276;
            this.expandablePanelExtract.Description = " ";
            this.expandablePanelExtract.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandablePanelExtract.Expanded = true;
            this.expandablePanelExtract.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.expandablePanelExtract.HeaderLineVisible = true;
            this.expandablePanelExtract.Location = new System.Drawing.Point(0, 0);
            this.expandablePanelExtract.Name = "expandablePanelExtract";
            this.expandablePanelExtract.PanelControls.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.expandablePanelExtract.PanelControls.Controls.Add(this.panelExtract);
            this.expandablePanelExtract.PanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandablePanelExtract.PanelControls.Location = new System.Drawing.Point(0, 42);
            this.expandablePanelExtract.PanelControls.Name = "panelControls";
            this.expandablePanelExtract.PanelControls.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptDefault;
            this.expandablePanelExtract.PanelControls.Size = new System.Drawing.Size(338, 234);
            this.expandablePanelExtract.PanelControls.TabIndex = 2;
            this.expandablePanelExtract.ShowDescription = false;
            this.expandablePanelExtract.Size = new System.Drawing.Size(338, 276);
            this.expandablePanelExtract.TabIndex = 0;
            this.expandablePanelExtract.UseDefaultStyle = true;
            this.expandablePanelExtract.ExpandedChanged += new System.EventHandler(this.onExpandablePanel_ExpandedChanged);
            // 
            // panelExtract
            // 
            this.panelExtract.Controls.Add(this.radioFirst);
            this.panelExtract.Controls.Add(this.spinnerFirst);
            this.panelExtract.Controls.Add(this.labelFirst);
            this.panelExtract.Controls.Add(this.radioLast);
            this.panelExtract.Controls.Add(this.spinnerLast);
            this.panelExtract.Controls.Add(this.labelLast);
            this.panelExtract.Controls.Add(this.radioAtPosition);
            this.panelExtract.Controls.Add(this.labelPositionStart);
            this.panelExtract.Controls.Add(this.spinnerPositionStart);
            this.panelExtract.Controls.Add(this.labelPositionCount);
            this.panelExtract.Controls.Add(this.spinnerPositionCount);
            this.panelExtract.Controls.Add(this.radioBeforeText);
            this.panelExtract.Controls.Add(this.comboBoxBeforeText);
            this.panelExtract.Controls.Add(this.radioAfterText);
            this.panelExtract.Controls.Add(this.comboBoxAfterText);
            this.panelExtract.Controls.Add(this.radioExtractNumbers);
            this.panelExtract.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExtract.Location = new System.Drawing.Point(0, 0);
            this.panelExtract.Name = "panelExtract";
            this.panelExtract.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptContent;
            this.panelExtract.Size = new System.Drawing.Size(338, 234);
            this.panelExtract.TabIndex = 0;
            // 
            // radioFirst
            // 
            this.radioFirst.AutoSize = true;
            this.radioFirst.Checked = true;
            this.radioFirst.Location = new System.Drawing.Point(12, 5);
            this.radioFirst.Name = "radioFirst";
            this.radioFirst.Size = new System.Drawing.Size(48, 19);
            this.radioFirst.TabIndex = 0;
            this.radioFirst.TabStop = true;
            this.radioFirst.Text = "First";
            this.radioFirst.UseDefaultStyle = true;
            this.radioFirst.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // spinnerFirst
            // 
            this.spinnerFirst.AllowDecimalValues = false;
            this.spinnerFirst.DecimalPlaces = 0;
            this.spinnerFirst.Increment = 1;
            this.spinnerFirst.Location = new System.Drawing.Point(78, 3);
            this.spinnerFirst.Maximum = 32767;
            this.spinnerFirst.Minimum = 1;
            this.spinnerFirst.Name = "spinnerFirst";
            this.spinnerFirst.SelectAllOnFocus = false;
            this.spinnerFirst.Size = new System.Drawing.Size(60, 24);
            this.spinnerFirst.TabIndex = 1;
            this.spinnerFirst.ThousandsSeparator = false;
            this.spinnerFirst.UseDefaultStyle = true;
            this.spinnerFirst.Value = 10;
            this.spinnerFirst.ValueChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // labelFirst
            // 
            this.labelFirst.AutoSize = true;
            this.labelFirst.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelFirst.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Hyperlink;
            this.labelFirst.Location = new System.Drawing.Point(141, 6);
            this.labelFirst.Name = "labelFirst";
            this.labelFirst.Size = new System.Drawing.Size(58, 15);
            this.labelFirst.TabIndex = 2;
            this.labelFirst.Text = "characters";
            // 
            // radioLast
            // 
            this.radioLast.AutoSize = true;
            this.radioLast.Location = new System.Drawing.Point(12, 35);
            this.radioLast.Name = "radioLast";
            this.radioLast.Size = new System.Drawing.Size(46, 19);
            this.radioLast.TabIndex = 3;
            this.radioLast.Text = "Last";
            this.radioLast.UseDefaultStyle = true;
            this.radioLast.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // spinnerLast
            // 
            this.spinnerLast.AllowDecimalValues = false;
            this.spinnerLast.DecimalPlaces = 0;
            this.spinnerLast.Increment = 1;
            this.spinnerLast.Location = new System.Drawing.Point(78, 33);
            this.spinnerLast.Maximum = 32767;
            this.spinnerLast.Minimum = 1;
            this.spinnerLast.Name = "spinnerLast";
            this.spinnerLast.SelectAllOnFocus = false;
            this.spinnerLast.Size = new System.Drawing.Size(60, 24);
            this.spinnerLast.TabIndex = 4;
            this.spinnerLast.ThousandsSeparator = false;
            this.spinnerLast.UseDefaultStyle = true;
            this.spinnerLast.Value = 10;
            this.spinnerLast.ValueChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // labelLast
            // 
            this.labelLast.AutoSize = true;
            this.labelLast.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelLast.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Hyperlink;
            this.labelLast.Location = new System.Drawing.Point(141, 36);
            this.labelLast.Name = "labelLast";
            this.labelLast.Size = new System.Drawing.Size(58, 15);
            this.labelLast.TabIndex = 5;
            this.labelLast.Text = "characters";
            // 
            // radioAtPosition
            // 
            this.radioAtPosition.AutoSize = true;
            this.radioAtPosition.Location = new System.Drawing.Point(12, 65);
            this.radioAtPosition.Name = "radioAtPosition";
            this.radioAtPosition.Size = new System.Drawing.Size(126, 19);
            this.radioAtPosition.TabIndex = 6;
            this.radioAtPosition.Text = "Extract at position";
            this.radioAtPosition.UseDefaultStyle = true;
            this.radioAtPosition.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // labelPositionStart
            // 
            this.labelPositionStart.AutoSize = true;
            this.labelPositionStart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelPositionStart.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            this.labelPositionStart.Location = new System.Drawing.Point(30, 92);
            this.labelPositionStart.Name = "labelPositionStart";
            this.labelPositionStart.Size = new System.Drawing.Size(170, 15);
            this.labelPositionStart.TabIndex = 7;
            this.labelPositionStart.Text = "Position of the first character:";
            // 
            // spinnerPositionStart
            // 
            this.spinnerPositionStart.AllowDecimalValues = false;
            this.spinnerPositionStart.DecimalPlaces = 0;
            this.spinnerPositionStart.Increment = 1;
            this.spinnerPositionStart.Location = new System.Drawing.Point(236, 89);
            this.spinnerPositionStart.Maximum = 32767;
            this.spinnerPositionStart.Minimum = 1;
            this.spinnerPositionStart.Name = "spinnerPositionStart";
            this.spinnerPositionStart.SelectAllOnFocus = false;
            this.spinnerPositionStart.Size = new System.Drawing.Size(60, 24);
            this.spinnerPositionStart.TabIndex = 8;
            this.spinnerPositionStart.ThousandsSeparator = false;
            this.spinnerPositionStart.UseDefaultStyle = true;
            this.spinnerPositionStart.Value = 10;
            this.spinnerPositionStart.ValueChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // labelPositionCount
            // 
            this.labelPositionCount.AutoSize = true;
            this.labelPositionCount.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.labelPositionCount.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Description;
            this.labelPositionCount.Location = new System.Drawing.Point(30, 118);
            this.labelPositionCount.Name = "labelPositionCount";
            this.labelPositionCount.Size = new System.Drawing.Size(130, 15);
            this.labelPositionCount.TabIndex = 9;
            this.labelPositionCount.Text = "Number of characters:";
            // 
            // spinnerPositionCount
            // 
            this.spinnerPositionCount.AllowDecimalValues = false;
            this.spinnerPositionCount.DecimalPlaces = 0;
            this.spinnerPositionCount.Increment = 1;
            this.spinnerPositionCount.Location = new System.Drawing.Point(236, 115);
            this.spinnerPositionCount.Maximum = 32767;
            this.spinnerPositionCount.Minimum = 1;
            this.spinnerPositionCount.Name = "spinnerPositionCount";
            this.spinnerPositionCount.SelectAllOnFocus = false;
            this.spinnerPositionCount.Size = new System.Drawing.Size(60, 24);
            this.spinnerPositionCount.TabIndex = 10;
            this.spinnerPositionCount.ThousandsSeparator = false;
            this.spinnerPositionCount.UseDefaultStyle = true;
            this.spinnerPositionCount.Value = 25;
            this.spinnerPositionCount.ValueChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // radioBeforeText
            // 
            this.radioBeforeText.AutoSize = true;
            this.radioBeforeText.Location = new System.Drawing.Point(12, 148);
            this.radioBeforeText.Name = "radioBeforeText";
            this.radioBeforeText.Size = new System.Drawing.Size(82, 19);
            this.radioBeforeText.TabIndex = 11;
            this.radioBeforeText.Text = "Before text";
            this.radioBeforeText.UseDefaultStyle = true;
            this.radioBeforeText.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // comboBoxBeforeText
            // 
            this.comboBoxBeforeText.AllowOnlyNumbers = false;
            this.comboBoxBeforeText.AllowPopupWhenTextChanged = true;
            this.comboBoxBeforeText.AutoResetErrorMode = true;
            this.comboBoxBeforeText.DescriptionWidthPercent = 65;
            this.comboBoxBeforeText.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.comboBoxBeforeText.IsDropDown = false;
            this.comboBoxBeforeText.IsSymbolsTyping = false;
            this.comboBoxBeforeText.Items = new List<object>();
            this.comboBoxBeforeText.Location = new System.Drawing.Point(132, 146);
            this.comboBoxBeforeText.MaxLength = 255;
            this.comboBoxBeforeText.MaxPopupItemsCount = 10;
            this.comboBoxBeforeText.Name = "comboBoxBeforeText";
            this.comboBoxBeforeText.Size = new System.Drawing.Size(191, 24);
            this.comboBoxBeforeText.TabIndex = 12;
            this.comboBoxBeforeText.UseDefaultStyle = true;
            this.comboBoxBeforeText.TextChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // radioAfterText
            // 
            this.radioAfterText.AutoSize = true;
            this.radioAfterText.Location = new System.Drawing.Point(12, 178);
            this.radioAfterText.Name = "radioAfterText";
            this.radioAfterText.Size = new System.Drawing.Size(74, 19);
            this.radioAfterText.TabIndex = 13;
            this.radioAfterText.Text = "After text";
            this.radioAfterText.UseDefaultStyle = true;
            this.radioAfterText.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // comboBoxAfterText
            // 
            this.comboBoxAfterText.AllowOnlyNumbers = false;
            this.comboBoxAfterText.AllowPopupWhenTextChanged = true;
            this.comboBoxAfterText.AutoResetErrorMode = true;
            this.comboBoxAfterText.DescriptionWidthPercent = 65;
            this.comboBoxAfterText.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.comboBoxAfterText.IsDropDown = false;
            this.comboBoxAfterText.IsSymbolsTyping = false;
            this.comboBoxAfterText.Items = new List<object>();
            this.comboBoxAfterText.Location = new System.Drawing.Point(132, 176);
            this.comboBoxAfterText.MaxLength = 255;
            this.comboBoxAfterText.MaxPopupItemsCount = 10;
            this.comboBoxAfterText.Name = "comboBoxAfterText";
            this.comboBoxAfterText.Size = new System.Drawing.Size(191, 24);
            this.comboBoxAfterText.TabIndex = 14;
            this.comboBoxAfterText.UseDefaultStyle = true;
            this.comboBoxAfterText.TextChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // radioExtractNumbers
            // 
            this.radioExtractNumbers.AutoSize = true;
            this.radioExtractNumbers.Location = new System.Drawing.Point(12, 208);
            this.radioExtractNumbers.Name = "radioExtractNumbers";
            this.radioExtractNumbers.Size = new System.Drawing.Size(112, 19);
            this.radioExtractNumbers.TabIndex = 15;
            this.radioExtractNumbers.Text = "Extract numbers";
            this.radioExtractNumbers.UseDefaultStyle = true;
            this.radioExtractNumbers.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // expandablePanelCount
            // 
            this.expandablePanelCount.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.expandablePanelCount.BottomLineVisible = true;
            this.expandablePanelCount.Caption = "Count characters";
            this.expandablePanelCount.DefaultHeight = 136;
            this.expandablePanelCount.Description = " ";
            this.expandablePanelCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.expandablePanelCount.Expanded = true;
            this.expandablePanelCount.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.expandablePanelCount.HeaderLineVisible = true;
            this.expandablePanelCount.Location = new System.Drawing.Point(0, 276);
            this.expandablePanelCount.Name = "expandablePanelCount";
            this.expandablePanelCount.PanelControls.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.expandablePanelCount.PanelControls.Controls.Add(this.panelCount);
            this.expandablePanelCount.PanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandablePanelCount.PanelControls.Location = new System.Drawing.Point(0, 42);
            this.expandablePanelCount.PanelControls.Name = "panelControls";
            this.expandablePanelCount.PanelControls.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptDefault;
            this.expandablePanelCount.PanelControls.Size = new System.Drawing.Size(338, 94);
            this.expandablePanelCount.PanelControls.TabIndex = 2;
            this.expandablePanelCount.ShowDescription = false;
            this.expandablePanelCount.Size = new System.Drawing.Size(338, 136);
            this.expandablePanelCount.TabIndex = 1;
            this.expandablePanelCount.UseDefaultStyle = true;
            this.expandablePanelCount.ExpandedChanged += new System.EventHandler(this.onExpandablePanel_ExpandedChanged);
            // 
            // panelCount
            // 
            this.panelCount.Controls.Add(this.radioCountCharacters);
            this.panelCount.Controls.Add(this.radioCountFollowing);
            this.panelCount.Controls.Add(this.comboBoxFollowingCharacters);
            this.panelCount.Controls.Add(this.radioCountWords);
            this.panelCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCount.Location = new System.Drawing.Point(0, 0);
            this.panelCount.Name = "panelCount";
            this.panelCount.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptContent;
            this.panelCount.Size = new System.Drawing.Size(338, 94);
            this.panelCount.TabIndex = 0;
            // 
            // radioCountCharacters
            // 
            this.radioCountCharacters.AutoSize = true;
            this.radioCountCharacters.Checked = true;
            this.radioCountCharacters.Location = new System.Drawing.Point(12, 5);
            this.radioCountCharacters.Name = "radioCountCharacters";
            this.radioCountCharacters.Size = new System.Drawing.Size(116, 19);
            this.radioCountCharacters.TabIndex = 0;
            this.radioCountCharacters.TabStop = true;
            this.radioCountCharacters.Text = "Count characters";
            this.radioCountCharacters.UseDefaultStyle = true;
            this.radioCountCharacters.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // radioCountFollowing
            // 
            this.radioCountFollowing.AutoSize = true;
            this.radioCountFollowing.Location = new System.Drawing.Point(12, 35);
            this.radioCountFollowing.Name = "radioCountFollowing";
            this.radioCountFollowing.Size = new System.Drawing.Size(200, 19);
            this.radioCountFollowing.TabIndex = 1;
            this.radioCountFollowing.Text = "Count the following characters";
            this.radioCountFollowing.UseDefaultStyle = true;
            this.radioCountFollowing.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // comboBoxFollowingCharacters
            // 
            this.comboBoxFollowingCharacters.AllowOnlyNumbers = false;
            this.comboBoxFollowingCharacters.AllowPopupWhenTextChanged = true;
            this.comboBoxFollowingCharacters.AutoResetErrorMode = true;
            this.comboBoxFollowingCharacters.DescriptionWidthPercent = 65;
            this.comboBoxFollowingCharacters.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
            this.comboBoxFollowingCharacters.IsDropDown = false;
            this.comboBoxFollowingCharacters.IsSymbolsTyping = false;
            this.comboBoxFollowingCharacters.Items = new List<object>();
            this.comboBoxFollowingCharacters.Location = new System.Drawing.Point(236, 33);
            this.comboBoxFollowingCharacters.MaxLength = 255;
            this.comboBoxFollowingCharacters.MaxPopupItemsCount = 10;
            this.comboBoxFollowingCharacters.Name = "comboBoxFollowingCharacters";
            this.comboBoxFollowingCharacters.Size = new System.Drawing.Size(87, 24);
            this.comboBoxFollowingCharacters.TabIndex = 2;
            this.comboBoxFollowingCharacters.UseDefaultStyle = true;
            this.comboBoxFollowingCharacters.TextChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // radioCountWords
            // 
            this.radioCountWords.AutoSize = true;
            this.radioCountWords.Location = new System.Drawing.Point(12, 65);
            this.radioCountWords.Name = "radioCountWords";
            this.radioCountWords.Size = new System.Drawing.Size(92, 19);
            this.radioCountWords.TabIndex = 3;
            this.radioCountWords.Text = "Count words";
            this.radioCountWords.UseDefaultStyle = true;
            this.radioCountWords.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.checkBoxInsertAsFormula);
            this.panelBottom.Controls.Add(this.checkBoxBackup);
            this.panelBottom.Controls.Add(this.buttonRun);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBottom.Location = new System.Drawing.Point(0, 412);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.PanelType = AddinExpress.AddIns.AdxControls.PanelType.ptContent;
            this.panelBottom.Size = new System.Drawing.Size(338, 80);
            this.panelBottom.TabIndex = 2;
            // 
            // checkBoxInsertAsFormula
            // 
            this.checkBoxInsertAsFormula.AutoSize = false;
            this.checkBoxInsertAsFormula.Location = new System.Drawing.Point(12, 10);
            this.checkBoxInsertAsFormula.Name = "checkBoxInsertAsFormula";
            this.checkBoxInsertAsFormula.Size = new System.Drawing.Size(311, 34);
            this.checkBoxInsertAsFormula.TabIndex = 0;
            this.checkBoxInsertAsFormula.Text = "Insert as formula - it will auto-update if the source data changes";
            this.checkBoxInsertAsFormula.UseDefaultStyle = true;
            this.checkBoxInsertAsFormula.CheckedChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.BackupWorksheet;
            this.checkBoxBackup.Checked = false;
            this.checkBoxBackup.EnableWorkbookAutoBackup = true;
            this.checkBoxBackup.Location = new System.Drawing.Point(12, 52);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new System.Drawing.Size(164, 19);
            this.checkBoxBackup.TabIndex = 1;
            this.checkBoxBackup.Text = "Back up worksheet";
            this.checkBoxBackup.SettingsChanged += new System.EventHandler(this.onOption_Changed);
            // 
            // buttonRun
            // 
            this.buttonRun.Badge = -1;
            this.buttonRun.BadgeImage = null;
            this.buttonRun.BadgePaddings = new System.Windows.Forms.Padding(0);
            this.buttonRun.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.Action;
            this.buttonRun.DisabledBadgeImage = null;
            this.buttonRun.DisabledImage = null;
            this.buttonRun.DisabledImageSprite = null;
            this.buttonRun.DisableTableStyle = false;
            this.buttonRun.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonRun.Image = null;
            this.buttonRun.ImageSprite = null;
            this.buttonRun.Location = new System.Drawing.Point(245, 50);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(78, 24);
            this.buttonRun.TabIndex = 2;
            this.buttonRun.Tag = "1";
            this.buttonRun.Text = "Extract";
            this.buttonRun.WithArrow = false;
            this.buttonRun.Click += new System.EventHandler(this.onButtonRun_Click);
            // 
            // ExtractText
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.expandablePanelCount);
            this.Controls.Add(this.expandablePanelExtract);
            this.Name = "ExtractText";
            this.Size = new System.Drawing.Size(338, 520);
            this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
            this.expandablePanelExtract.PanelControls.ResumeLayout(false);
            this.panelExtract.ResumeLayout(false);
            this.panelExtract.PerformLayout();
            this.expandablePanelCount.PanelControls.ResumeLayout(false);
            this.panelCount.ResumeLayout(false);
            this.panelCount.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
