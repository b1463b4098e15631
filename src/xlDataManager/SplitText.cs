/*
 * Implements a tab panel that splits the text of selected Excel cells into several cells, either
 * across new columns to the right or down new rows, using character delimiters, a wildcard mask or
 * a list of strings. Only one of the three method panels is meant to stay expanded, and that panel
 * decides which settings getOperation packs into a SplitTextOperation. A Split click runs
 * processData, which checks the selection, backs up the sheet, asks about merged cells for row
 * splits and then runs processDataThread under a progress dialog. The worker first reads and
 * splits every area with splitValue, then inserts columns or rows and writes the pieces, reporting
 * back through the shared changedCellsCount and lastError fields. Settings are saved to the
 * owner's registry options whenever a check box, radio button or panel changes, and restored from
 * them on construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using AddinExpress.AddIns.Templates;
using AddinExpress.AddIns.XL;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.Styles;
using global::AddIns.Templates.Statistic;

namespace AddinExpress.AddIns.xlDataManager
{
    [ComVisible(false)]
    public partial class SplitText : TabPanel
    {
        internal override string HelpTopic
        {
            get { return Localization.strings.SplitTextHelpTopic; }
        }

        /// <summary>
        /// Builds a new icon from the tab image on each read, sized to 16 pixels scaled for the
        /// current DPI.
        /// </summary>
        internal override Icon TabIcon
        {
            get { return new Icon(AddinImages.split_cells_all_16_112, DPIUtils.GetDPISize(16, DPI), DPIUtils.GetDPISize(16, DPI)); }
        }

        /// <summary>
        /// Split settings last built by getOperation; processData sets it before the run,
        /// processDataThread rebuilds it, and splitValue reads its Method, Delimiters, Mask and
        /// Strings.
        /// </summary>
        private SplitTextOperation operation;
        /// <summary>
        /// Cells written by the last run; processDataThread resets it to zero, and processData uses
        /// zero to drop the backup and to pick the "No cells" message.
        /// </summary>
        private int changedCellsCount;
        /// <summary>
        /// Message from a failed Excel insert in insertColumns or insertRows; the worker stops as
        /// soon as it is set, and processData clears it before the run and shows it afterwards.
        /// </summary>
        private string lastError;
        /// <summary>
        /// Set while LoadSettings pushes stored values into controls, so the change handlers those
        /// assignments fire do not save half-restored settings back.
        /// </summary>
        private bool loadSettingsInProgress;
        private bool forceChangeText;

        /// <summary>
        /// Order matters: controls must exist before localized text, DPI relocation and stored
        /// settings are applied, and the backup-settings subscription made last is removed again in
        /// Dispose.
        /// </summary>
        public SplitText(DataManagerControl template)
            :base(template, ProcessAction.SplitText)
        {
            InitializeComponent();
            // The workbook auto-backup option is offered only when the add-in allows auto backup
            // and its settings have it turned on.
            checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AutoBackup.Settings.Enabled;
            infoTip.SuperTipImageSprite = AddinDPISprites.Choose_how_to_split_cells;
            infoTipEnterDelimiters.SuperTipImageSprite = AddinDPISprites.Split_by_mask;
            infoTipEnterStrings.SuperTipImageSprite = AddinDPISprites.Split_by_strings;

            applyLanguage();
            DPIUtils.RelocateDPIManually(this, true);
            // Restores the last used method, direction, delimiters and histories; this also
            // collapses the panels not in use and sets the Split button state.
            LoadSettings(owner.RegOptions);

            AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }

        /// <summary>
        /// Called when the global auto-backup settings change; re-reads whether workbook backup is
        /// available and reapplies the backup action stored for this tab.
        /// </summary>
        private void OnAutoBackupSettingsChanged()
        {
            checkBoxBackup.EnableWorkbookAutoBackup = AutoBackup.Enabled;
            checkBoxBackup.Action = owner.RegOptions.SplitTextBackupAction;
        }

        /// <summary>
        /// Default panel size, 338 by 920 as laid out in the designer, scaled for the current DPI.
        /// </summary>
        internal override Size DpiDefaultSize
        {
            get { return new Size(DPIUtils.GetDPISize(DPI, 338), DPIUtils.GetDPISize(DPI, 920)); }
        }

        /// <summary>
        /// Replaces the designer's text with localized strings for every caption, label and option
        /// on the tab.
        /// </summary>
        private void applyLanguage()
        {
            checkBoxBackup.Text = Templates.Localization.ui.CheckBoxBackup;
            buttonSplit.Text = Localization.ui.bSplitText;
            labelHowToSplit.Text = Localization.ui.lHowToSplit;
            radioColumns.Text = Localization.ui.rColumns;
            radioRows.Text = Localization.ui.rRows;
            //
            tableColumnPreview.Caption = Localization.ui.panelPreviewCaption;
            //
            expandablePanelChar.Caption = Localization.ui.expandablePanelChar;
            checkBoxTreat.Text = Localization.ui.cbTreat;
            checkBoxCustom.Text = Localization.ui.cbCustom;
            checkBoxLineBreak.Text = Localization.ui.cbLineBreak;
            checkBoxSemicolon.Text = Localization.ui.cbSemicolon;
            checkBoxSpace.Text = Localization.ui.cbSpace;
            checkBoxComma.Text = Localization.ui.cbComma;
            //
            expandablePanelMask.Caption = Localization.ui.expandablePanelMask;
            labelEnterDelimiters.Text = Localization.ui.lEnterDelimiters;
            //
            expandablePanelStrings.Caption = Localization.ui.expandablePanelStrings;
            labelEnterStrings.Text = Localization.ui.lEnterStrings;
        }

        /// <summary>
        /// Stretches the text inputs to the owner's content width and moves the backup check box
        /// under the direction options, all inside one suspended layout pass.
        /// </summary>
        internal override void ChangeSizes()
        {
            try
            {
                SuspendLayout();
                int contentRightIndent = DPIUtils.GetDefaultPanelRightIndent(DPI);
                // Each input keeps its left edge and ends at the right indent: for example, with a
                // content width of 338, a left edge of 85 and an indent of 13, the width is 338 -
                // 85 - 13 = 240.
                comboBoxCustomText.Size = new Size(owner.ContentWidth - comboBoxCustomText.Location.X - contentRightIndent, comboBoxCustomText.Height);
                comboBoxMask.Size = new Size(owner.ContentWidth - comboBoxMask.Location.X - contentRightIndent, comboBoxMask.Height);
                comboBoxMask.Size = new Size(owner.ContentWidth - comboBoxMask.Location.X - contentRightIndent, comboBoxMask.Height);
                textBoxStrings.Size = new Size(owner.ContentWidth - textBoxStrings.Location.X - contentRightIndent, textBoxStrings.Height);

                // Back up worksheet
                checkBoxBackup.Location = new Point(checkBoxBackup.Location.X, radioRows.Bottom + DPIUtils.GetPanelTextToBoxIndent(DPI));

                // Lets the owner recompute its scroll area now that control sizes may have
                // changed.
                if (owner != null)
                    owner.UpdateAutoScrollSize();
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Gives focus to the Split button when a run is possible, otherwise to the first input of
        /// whichever method panel is expanded, checked in panel order.
        /// </summary>
        internal override void ShownFocus()
        {
            if(buttonSplit.Enabled)
            {
                buttonSplit.Focus();
            }
            else if(expandablePanelChar.Expanded)
            {
                checkBoxComma.Focus();
            }
            else if(expandablePanelMask.Expanded)
            {
                comboBoxMask.Focus();
            }
            else if(expandablePanelStrings.Expanded)
            {
                textBoxStrings.Focus();
            }
        }

        /// <summary>
        /// With no activated version and no trial days left the Split button is disabled outright;
        /// otherwise the usual input checks decide it.
        /// </summary>
        internal override void ValidatePane(AdxThreadInfo thr)
        {
            if (!thr.ActivatedVersion && thr.TrialDays <= 0)
            {
                buttonSplit.Enabled = false;
            }
            else
            {
                UpdateControls(1);
            }
        }

        /// <summary>
        /// Enables the Split button only when the expanded method has usable input: at least one
        /// delimiter option plus non-empty custom text if Custom is checked, a non-empty mask, or
        /// non-empty strings. With every panel collapsed the button is off.
        /// </summary>
        internal override void UpdateControls(int value)
        {
            // The custom text box is editable only while Custom is checked, whatever panel is
            // open.
            comboBoxCustomText.Enabled = checkBoxCustom.Checked;
            if (!expandablePanelChar.Expanded && !expandablePanelMask.Expanded && !expandablePanelStrings.Expanded)
            {
                buttonSplit.Enabled = false;
                return;
            }
            bool enabled = true;
            // Panels are checked in the order character, mask, strings and only the first expanded
            // one is validated, the same order getOperation uses.
            if(expandablePanelChar.Expanded)
            {
                if(!checkBoxComma.Checked && !checkBoxSpace.Checked && !checkBoxSemicolon.Checked && !checkBoxLineBreak.Checked && !checkBoxCustom.Checked)
                {
                    enabled = false;
                }
                // A checked Custom option with empty text moves focus to the box and marks it as
                // required, which is why onComboBox_TextChanged puts the caret of the edited
                // control back afterwards.
                if(checkBoxCustom.Checked && string.IsNullOrEmpty(comboBoxCustomText.Text))
                {
                    comboBoxCustomText.Focus();
                    comboBoxCustomText.ErrorMode = TextBoxErrorMode.Required;
                    enabled = false;
                }
            }
            else if(expandablePanelMask.Expanded)
            {
                if(string.IsNullOrEmpty(comboBoxMask.Text))
                {
                    enabled = false;
                }
            }
            else if(expandablePanelStrings.Expanded)
            {
                if(string.IsNullOrEmpty(textBoxStrings.Text))
                {
                    enabled = false;
                }
            }
            buttonSplit.Enabled = enabled;
        }

        /// <summary>
        /// Runs a size pass first, then registers the Split button, its parent panel and the backup
        /// check box to its left with the owner before focusing the button; does nothing before an
        /// owner is attached.
        /// </summary>
        internal override void SetActionButton()
        {
            if(owner == null)
            {
                return;
            }

            on_SizeChanged(this, System.EventArgs.Empty);

            owner.ActionButton = buttonSplit;
            owner.ActionButtonParent = panelBottom;
            owner.ControlBeforeActionButtonOnLeft = true;
            owner.ControlBeforeActionButton = checkBoxBackup;
            this.buttonSplit.Focus();
        }

        /// <summary>
        /// Handles a Split click end to end: builds the operation, records the typed custom text
        /// and mask in their drop-down history, saves settings, and runs the split only if the
        /// selection check passes. Every exit releases the data manager, frees Excel memory and
        /// clears the backup sheet name; the early returns inside the try repeat these three steps
        /// because they skip the ones at the end.
        /// </summary>
        private void processData()
        {
            // Without a data manager the tab cannot run, so a warning is shown instead.
            if (dataManager == null)
            {
                Messages.ShowWarning(AddinImages.split_cells_all_16_112, Templates.Localization.messages.IsRunAutomation, Localization.ui.SplitTextTabName);
                return;
            }
            operation = getOperation();

            if(expandablePanelChar.Expanded && checkBoxCustom.Checked && !string.IsNullOrEmpty(comboBoxCustomText.Text))
            {
                Common.AddValueToComboboxItems(comboBoxCustomText, comboBoxCustomText.Text);
            }
            if(expandablePanelMask.Expanded && !string.IsNullOrEmpty(comboBoxMask.Text))
            {
                Common.AddValueToComboboxItems(comboBoxMask, comboBoxMask.Text);
            }

            // Saved before the run, so the history entries just added are stored whatever the
            // split then does.
            SaveSettings(owner.RegOptions);

            // include header for ListObject range if possible
            bool collectHeaders = true;

            // Nothing on the sheet is touched unless the data manager's pre-run check of the
            // selected range passes.
            if (dataManager.CheckConditionBeforeRun(owner.selectRangeControllerItem, Localization.ui.SplitTextTabName, AddinImages.split_cells_all_16_112, collectHeaders, true, true))
            {
                // Starts as true so the finally block turns screen updating back on even if
                // reading the current value throws.
                bool screenUpdating = true;
                try
                {
                    screenUpdating = owner.ExcelApp.ScreenUpdating;
                    owner.ExcelApp.ScreenUpdating = false;

                    // A false result from the backup step ends the run before any change; screen
                    // updating is still restored by the finally block.
                    if (!owner.BackupWorksheetCall(ProcessAction.SplitText, checkBoxBackup))
                    {
                        dataManager.Release();
                        XL.adxExcelUtils.ReleaseMemory();
                        dataManager.BackupSheetName = string.Empty;
                        return;
                    }

                    // Splitting to rows inserts sheet rows, so merged cells in the data range are
                    // either unmerged with the user's consent or the run is cancelled.
                    if (operation.Direction == SplitTextOperation.SplitDirection.Rows)
                    {
                        Excel.Range dataRange = null;
                        try
                        {
                            dataRange = owner.selectRangeControllerItem.GetDataRange();

                            if (adxRangeUtils.ContainsMergedCells(dataRange))
                            {
                                // OK unmerges the data range before the split; Cancel ends the run
                                // with nothing on the sheet changed.
                                if (Messages.ShowQuestion(AddinImages.split_cells_all_16_112, Localization.messages.WarningRangeIsMergedCells, Localization.ui.SplitTextTabName, MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    dataRange.UnMerge();
                                }
                                else
                                {
                                    // Nothing was changed, so the backup made for this run goes.
                                    dataManager.TryDeleteBackup();
                                    dataManager.Release();
                                    XL.adxExcelUtils.ReleaseMemory();
                                    dataManager.BackupSheetName = string.Empty;
                                    return;
                                }
                            }
                        }
                        finally
                        {
                            // Released in finally so the COM reference goes on both the unmerge
                            // and the cancel paths.
                            ReleaseObject(ref dataRange);
                        }
                        
                    }

                    lastError = null;
                    // The worker runs under the progress dialog; the flag passed is true only when
                    // more than 500 source cells are involved.
                    ProgressForm.DialogExecuteThread(processDataThread, (dataManager.SourceCellsCount > 500), null, Localization.ui.SplitTextTabName);
                    // A run that wrote no cells leaves nothing to restore, so the backup just made
                    // is removed.
                    if (changedCellsCount == 0)
                    {
                        dataManager.TryDeleteBackup();
                    }
                    // A failed insert message from the worker is shown before the summary.
                    if(!string.IsNullOrEmpty(lastError))
                    {
                        Messages.ShowInformation(AddinImages.split_cells_all_16_112, lastError, Localization.ui.SplitTextTabName);
                    }
                    Statistic.Increase(Addin.SplitByCharacter, IncreaseType.Start);
                }
                finally
                {
                    // Restores the user's screen updating state on every path out of the try,
                    // including early returns and exceptions.
                    owner.ExcelApp.ScreenUpdating = screenUpdating;
                }
                // Any warning collected by the data manager is appended to the summary after a
                // blank line.
                string warningSuffix = dataManager.Warning != string.Empty ? "\n\n" + dataManager.Warning : string.Empty;
                // Chooses the wording by count: 1 gives no plural suffix with the "has" form, any
                // other positive count the plural suffix with the "have" form, and zero uses the
                // word "No".
                if (changedCellsCount > 0)
                {
                    Messages.ShowInformation(AddinImages.split_cells_all_16_112, 
                        string.Format(Localization.messages.CellsWereProcessedFormat, changedCellsCount, (changedCellsCount == 1) ? "" : Localization.messages.ProcessS, (changedCellsCount == 1) ? Localization.messages.ProcessedHas : Localization.messages.ProcessedHave) + warningSuffix, 
                        Localization.ui.SplitTextTabName);
                }
                else
                {
                    Messages.ShowInformation(AddinImages.split_cells_all_16_112, 
                        string.Format(Localization.messages.CellsWereProcessedFormat,"No", Localization.messages.ProcessS, Localization.messages.ProcessedHave) + warningSuffix, 
                        Localization.ui.SplitTextTabName);
                }
                new AdxThreadInfoCheck(true).Execute(Consts.GetThreadInfoProperties(), AdxThreadInfoCheck.DialogueMode.OnlyMessage, DisplayModeParameters.Instance, true);
            }
            // Both a normal finish and a failed pre-run check reach these release steps.
            dataManager.Release();
            XL.adxExcelUtils.ReleaseMemory();
            dataManager.BackupSheetName = string.Empty;
        }

        /// <summary>
        /// Releases a COM object if present and always nulls the caller's reference, so a second
        /// call on the same variable, as the nested finally blocks make, does nothing.
        /// </summary>
        private static void ReleaseObject<T>(ref T comObject) where T : class
        {
            if (comObject != null)
            {
                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(comObject);
            }
            comObject = null;
        }

        /// <summary>
        /// Makes room for split values by inserting count columns directly right of the first
        /// column of the range's first area. Inside a table (ListObject) it adds table columns
        /// instead of sheet columns; a COM error on a sheet insert stores a warning in lastError
        /// and stops, leaving the columns already inserted in place.
        /// </summary>
        private void insertColumns(Excel.Range range, int count)
        {
            Excel.Areas areas = null;
            Excel.Range area = null;
            Excel.Range columns = null;
            Excel.Range column = null;
            Excel.Range offset = null;
            Excel.Range columnRange = null;
            Excel.ListObject listObject = null;
            Excel.Range listDataRange = null;
            Excel.ListColumns listColumns = null;

            try
            {
                if (adxRangeUtils.HasListObject(range))
                {
                    listObject = adxRangeUtils.GetListObject(range) as Excel.ListObject;
                    listDataRange = listObject.DataBodyRange;
                    listColumns = listObject.ListColumns;

                    // List column positions are 1-based from the data body's first column, so
                    // adding 2 points just past the range's column: with the body starting in
                    // column C (3) and the range in D (4), 4 - 3 + 2 = 3 inserts after the table's
                    // second column. A position beyond the column count appends at the end
                    // instead.
                    int columnIndex = 1;
                    // range column may relate to previous area 
                    columnIndex = range.Column - listDataRange.Column + 2;
                    if (columnIndex > listColumns.Count)
                        columnIndex = -1;
                    
                    for (int i = 0; i < count; i++)
                    {
                        Excel.ListColumn listColumn = null;
                        try
                        {
                            if (columnIndex == -1)
                                listColumn = listColumns.Add();
                            else
                                listColumn = listColumns.Add(columnIndex);
                        }
                        finally
                        {
                            ReleaseObject(ref listColumn);
                        }
                    }
                    // Table columns are already added, so the sheet-column path below must not run
                    // as well.
                    return;
                }

                // Takes the first column of the first area and the entire column just right of it;
                // each insert there shifts existing cells right, so count inserts give count new
                // empty columns next to the source.
                areas = range.Areas;
                area = areas[1];
                columns = area.Columns;
                column = columns[1, Type.Missing] as Excel.Range;
                offset = column.get_Offset(0, 1);
                columnRange = offset.EntireColumn;
                // Clearing cut/copy mode keeps Insert from inserting the clipboard's copied cells
                // instead of empty columns.
                XL.adxExcelUtils.Application.CutCopyMode = false;
                for (int i = 0; i < count; i++)
                {
                    Excel.Range newRange = null;
                    try
                    {
                        // New columns take their formatting from the column on their left.
                        newRange = columnRange.Insert(Excel.XlInsertShiftDirection.xlShiftToRight, Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove) as Excel.Range;
                    }
                    catch(System.Runtime.InteropServices.COMException)
                    {
                        lastError = Localization.messages.msgWarningCannotAddNewColumns;
                        return;
                    }
                    finally
                    {
                        ReleaseObject(ref newRange);
                    }
                }
            }
            finally
            {
                ReleaseObject(ref areas);
                ReleaseObject(ref area);
                ReleaseObject(ref columns);
                ReleaseObject(ref column);
                ReleaseObject(ref offset);
                ReleaseObject(ref columnRange);
                ReleaseObject(ref listObject);
                ReleaseObject(ref listDataRange);
                ReleaseObject(ref listColumns);
            }
        }

        /// <summary>
        /// Inserts count - 1 rows below the given cell, so a cell split into count pieces keeps the
        /// first in its own row and gets one new row per extra piece; for example 3 pieces add 2
        /// rows. Tables get table rows, other ranges whole sheet rows, and a COM error sets
        /// lastError and stops.
        /// </summary>
        private void insertRows(Excel.Range range, int count)
        {
            if (count <= 1)
                return;

            Excel.Range resizedRange = null;
            Excel.Range offset = null;
            Excel.Range rowRange = null;
            Excel.ListObject listObject = null;
            Excel.Range listDataRange = null;
            Excel.ListRows listRows = null;
            
            try
            {
                resizedRange = range.get_Resize(Type.Missing, 2);

                if (adxRangeUtils.HasListObject(range))
                {
                    listObject = adxRangeUtils.GetListObject(range) as Excel.ListObject;
                    listDataRange = listObject.DataBodyRange;
                    listRows = listObject.ListRows;

                    // Same 1-based arithmetic as insertColumns: with the body starting in row 5
                    // and the cell in row 7, 7 - 5 + 2 = 4 places the new table row right after
                    // the cell's row, and a position past the row count appends.
                    int rowIndex = 1;
                    // range row may relate to previous area 
                    rowIndex = range.Row - listDataRange.Row + 2;
                    if (rowIndex > listRows.Count)
                        rowIndex = -1;

                    for (int i = 0; i < count - 1; i++)
                    {
                        Excel.ListRow listRow = null;
                        try
                        {
                            if (rowIndex == -1)
                                listRow = listRows.Add();
                            else
                                listRow = listRows.Add(rowIndex);
                        }
                        finally
                        {
                            ReleaseObject(ref listRow);
                        }
                    }
                    return;
                }

                // The entire row just below the source cell; inserting there repeatedly pushes the
                // rows under it down and leaves the source row where it is.
                offset = resizedRange.get_Offset(1, 0);
                rowRange = offset.EntireRow;
                XL.adxExcelUtils.Application.CutCopyMode = false;
                for (int i = 0; i < count - 1; i++)
                {
                    Excel.Range newRange = null;
                    try
                    {
                        // New rows copy their formatting from the row above.
                        newRange = rowRange.Insert(Excel.XlInsertShiftDirection.xlShiftDown, Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove) as Excel.Range;
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                        lastError = Localization.messages.msgWarningCannotAddNewColumns;
                        return;
                    }
                    finally
                    {
                        ReleaseObject(ref newRange);
                    }
                }
            }
            finally
            {
                ReleaseObject(ref resizedRange);
                ReleaseObject(ref offset);
                ReleaseObject(ref rowRange);
                ReleaseObject(ref listObject);
                ReleaseObject(ref listDataRange);
                ReleaseObject(ref listRows);
            }
        }

        /// <summary>
        /// Runs in two passes. The first reads the first column of every visible area that lies in
        /// the same sheet column as the first area, splits each cell and tracks the largest piece
        /// count. If some cell gave more than one piece, the second pass inserts space and writes
        /// the pieces, either across maxColumnCount new columns or down new rows, counting changed
        /// cells and stopping when the progress dialog is cancelled.
        /// </summary>
        private void processDataThread(ProgressValueArgs e)
        {
            // Rebuilt from the current controls for this worker run.
            operation = getOperation();

            Excel.Range dataRange = null;
            Excel.Range specialRange = null;
            Excel.Areas areas = null;

            // Reset before anything can return early, so processData sees zero when nothing was
            // written.
            changedCellsCount = 0;
            try
            {
                e.Text = Localization.messages.CellProcessing;
                dataRange = owner.selectRangeControllerItem.SelectedRange.GetDataRange();
                if(dataRange == null)
                {
                    return;
                }
                // In Excel, SpecialCells called on a single cell applies to the whole used range,
                // so a one-cell selection is used as it is rather than filtered to visible cells.
                if(adxRangeUtils.CellsCount(dataRange) == 1)
                {
                    specialRange = dataRange;
                }
                else
                {
                    // For larger ranges only visible cells take part, so rows hidden by a filter
                    // are not split.
                    specialRange = dataRange.SpecialCells(Excel.XlCellType.xlCellTypeVisible);
                }

                if (specialRange == null)
                    return;

                // Each contiguous block of visible cells is one area; a filtered list can give
                // many areas in the same column.
                areas = specialRange.Areas;
                int count = areas.Count;
                // Holds one area result per area, in area order, each with one row result per
                // source cell holding that cell's split pieces.
                SplitTextOperation.SplitResult result = new SplitTextOperation.SplitResult();
                int maxColumnCount = 0;
                // Sheet column of the first area; areas starting in any other column are skipped
                // in both passes.
                int firstSplitColumn = -1;

                // First pass: read and split only, with no sheet changes yet, so the widest split
                // is known before anything is inserted.
                for (int i = 1; i <= count; i++)
                {
                    Excel.Range area = null;
                    Excel.Range areaColumns = null;
                    Excel.Range areaColumn = null;
                    try
                    {
                        SplitTextOperation.SplitAreaResult areaResult = new SplitTextOperation.SplitAreaResult();
                        // Added first, so results stay indexed by area number when an area is skipped.
                        result.Add(areaResult);
                        area = areas[i];
                        areaColumns = area.Columns;
                        // Only the first column of each area is split; other columns of a
                        // multi-column selection are not read.
                        areaColumn = areaColumns[1, Type.Missing] as Excel.Range;

                        // checks if areas are in the same column, using first areaColumn.Column because there could be different row heights for each area
                        if (firstSplitColumn == -1)
                            firstSplitColumn = areaColumn.Column;
                        else if (firstSplitColumn != areaColumn.Column)
                            continue;
                        
                        // The value comes either as one object or as a two-dimensional array
                        // indexed from 1, so both shapes are handled below.
                        object areaValue = CellValue.GetValue(areaColumn);
                        // check if cell is empty like =if(cnd, val, "")
                        if (areaValue == null)
                        {
                            // An empty value still gets a row with one empty piece, so the area's
                            // row list is not left empty.
                            SplitTextOperation.SplitAreaRowResult rowResult = new SplitTextOperation.SplitAreaRowResult();
                            rowResult.AddValue(string.Empty);
                            areaResult.AddRow(rowResult);
                        }
                        else if(areaValue is Object[,])
                        {
                            // vertical range
                            object[,] areaValues = areaValue as object[,];
                            int length = areaValues.GetLength(0);
                            // One row result per cell of the area's first column, taken from
                            // column 1 of the array.
                            for (int j = 1; j <= length; j++)
                            {
                                SplitTextOperation.SplitAreaRowResult rowResult = new SplitTextOperation.SplitAreaRowResult();
                                object areaSplitValue = areaValues[j, 1];
                                List<string> values = splitValue(areaSplitValue);
                                rowResult.AddValues(values);
                                areaResult.AddRow(rowResult);
                                // maxColumnCount becomes the widest split over all processed
                                // cells: "a,b" and "c,d,e" split by comma give 3.
                                int columnCount = values.Count;
                                if (columnCount > maxColumnCount)
                                    maxColumnCount = columnCount;
                            }
                        }
                        else
                        {
                            SplitTextOperation.SplitAreaRowResult rowResult = new SplitTextOperation.SplitAreaRowResult();
                            List<string> values = splitValue(areaValue);
                            rowResult.AddValues(values);
                            areaResult.AddRow(rowResult);
                            int columnCount = values.Count;
                            if (columnCount > maxColumnCount)
                                maxColumnCount = columnCount;
                        }
                        areaValue = null;
                    }
                    finally
                    {
                        ReleaseObject(ref area);
                        ReleaseObject(ref areaColumn);
                        ReleaseObject(ref areaColumns);
                    }
                }

                // With maxColumnCount of 0 or 1 no cell needs splitting, so nothing is inserted or
                // written and changedCellsCount stays 0.
                if(operation.Direction == SplitTextOperation.SplitDirection.Columns && maxColumnCount > 1)
                {
                    // Columns are inserted once, right of the first area, so every area writes
                    // into the same block of new columns.
                    insertColumns(specialRange, maxColumnCount);
                    if (!string.IsNullOrEmpty(lastError))
                        return;
                    for (int i = 1; i <= count; i++)
                    {
                        Excel.Range area = null;
                        Excel.Range areaColumns = null;
                        Excel.Range areaColumn = null;
                        Excel.Range offset = null;
                        Excel.Range range = null;
                        try
                        {
                            area = areas[i];
                            areaColumns = area.Columns;
                            areaColumn = areaColumns[1, Type.Missing] as Excel.Range;

                            // checks if areas are in the same column, using first areaColumn.Column because there could be different row heights for each area
                            if (firstSplitColumn == -1)
                                firstSplitColumn = areaColumn.Column;
                            else if (firstSplitColumn != areaColumn.Column)
                                continue;

                            // Area results were added in area order, so area i maps to index i - 1
                            // even when an area was skipped in the first pass.
                            SplitTextOperation.SplitAreaResult areaResult = result.Areas[i - 1];

                            // Pieces go into the maxColumnCount cells right of the source column,
                            // leaving the source text where it was: "a,b,c" in C gives a, b and c
                            // in D, E and F.
                            offset = areaColumn.get_Offset(0, 1);
                            range = offset.get_Resize(Type.Missing, maxColumnCount);
                            object newValue = CellValue.GetValue(range);
                            // When the read gives no value, the first piece of the area's first
                            // row is written on its own and counted as one cell.
                            if(newValue == null)
                            {
                                string value = areaResult.Rows[0].Values[0];
                                // A leading apostrophe makes Excel store a piece beginning with
                                // "=" as text instead of evaluating it as a formula.
                                if (value.StartsWith("="))
                                    value = "'" + value;
                                newValue = value;
                                changedCellsCount++;
                            }
                            else if(newValue is object[,])
                            {
                                object[,] values = newValue as object[,];
                                int rowLength = values.GetLength(0);
                                int columnLength = values.GetLength(1);
                                for(int row = 1; row <= rowLength ; row++)
                                {
                                    SplitTextOperation.SplitAreaRowResult rowResult = areaResult.Rows[row - 1];
                                    for (int column = 1; column <= columnLength; column++)
                                    {
                                        // Rows with fewer pieces than maxColumnCount leave their
                                        // remaining cells with the value read from the sheet.
                                        if(rowResult.Values.Count >= column)
                                        {
                                            string value = rowResult.Values[column - 1];
                                            if (value.StartsWith("="))
                                                value = "'" + value;
                                            values[row, column] = value;
                                        }
                                    }
                                }
                                // Counts each source row of the area once, however many pieces it
                                // had.
                                changedCellsCount += rowLength;
                            }
                            // The whole block is written in one call per area.
                            range.set_Value(Type.Missing, newValue);
                            newValue = null;
                            // Cancelling stops after the current area; areas already written stay
                            // changed.
                            if (e.Cancel)
                            {
                                break;
                            }
                        }
                        finally
                        {
                            ReleaseObject(ref area);
                            ReleaseObject(ref areaColumn);
                            ReleaseObject(ref areaColumns);
                            ReleaseObject(ref offset);
                            ReleaseObject(ref range);
                        }
                    }
                }
                else if(operation.Direction == SplitTextOperation.SplitDirection.Rows && maxColumnCount > 1)
                {
                    // Splitting to rows first inserts one column right of the source, so the
                    // pieces get a column beside the source cells.
                    insertColumns(specialRange, 1);
                    if (!string.IsNullOrEmpty(lastError))
                        return;
                    for (int i = 1; i <= count; i++)
                    {
                        Excel.Range area = null;
                        Excel.Range areaColumns = null;
                        Excel.Range areaColumn = null;
                        Excel.Range areaRows = null;
                        try
                        {
                            area = areas[i];
                            areaColumns = area.Columns;
                            areaColumn = areaColumns[1, Type.Missing] as Excel.Range;

                            // checks if areas are in the same column, using first areaColumn.Column because there could be different row heights for each area
                            if (firstSplitColumn == -1)
                                firstSplitColumn = areaColumn.Column;
                            else if (firstSplitColumn != areaColumn.Column)
                                continue;
                            
                            areaRows = areaColumn.Rows;
                            SplitTextOperation.SplitAreaResult areaResult = result.Areas[i - 1];

                            // resultRow indexes the parsed rows, while targetRow follows the
                            // source cell's current position in the area, which moves down as rows
                            // are inserted above it: with rows "a;b" and "c", the first writes a
                            // and b at positions 1 and 2, then the second source row is found at
                            // position 3.
                            int rowLength = areaRows.Count;
                            int resultRow = 1;
                            int targetRow = 1;
                            while (resultRow <= rowLength)
                            {
                                Excel.Range sourceCell = null;
                                Excel.Range offset = null;
                                Excel.Range range = null;
                                Excel.Range oldRows = null;
                                try
                                {
                                    SplitTextOperation.SplitAreaRowResult rowResult = areaResult.Rows[resultRow - 1];

                                    int valuesCount = rowResult.Values.Count;
                                    // A row with no pieces advances both counters without
                                    // inserting or writing.
                                    if(valuesCount == 0)
                                    {
                                        resultRow++;
                                        targetRow++;
                                        continue;
                                    }

                                    sourceCell = areaRows[targetRow, Type.Missing] as Excel.Range;
                                    offset = sourceCell.get_Offset(0, 1);
                                    // Adds valuesCount - 1 rows under the source cell before
                                    // writing, so the pieces do not overwrite the next source
                                    // rows.
                                    insertRows(sourceCell, valuesCount);
                                    if (!string.IsNullOrEmpty(lastError))
                                        return;
                                    targetRow += valuesCount;
                                    resultRow++;
                                    
                                    oldRows = areaRows;
                                    // areaRows is taken again as rowLength rows from its top cell,
                                    // and the previous reference is released in finally.
                                    areaRows = oldRows.get_Resize(rowLength, Type.Missing);
                                    // valuesCount cells in the new column, starting beside the
                                    // source cell.
                                    range = offset.get_Resize(valuesCount, Type.Missing);
                                    object newValue = CellValue.GetValue(range);
                                    // A one-cell target that reads as empty gets the row's first
                                    // piece; a multi-cell target is read as an array and filled
                                    // piece by piece.
                                    if(newValue == null)
                                    {
                                        string value = string.Empty;
                                        if (rowResult.Values.Count != 0)
                                        {
                                            value = rowResult.Values[0];
                                        }
                                        if (value.StartsWith("="))
                                            value = "'" + value;
                                        newValue = value;
                                    }
                                    else if(newValue is object[,])
                                    {
                                        object[,] values = newValue as object[,];
                                        int partCount = values.GetLength(0);
                                        for (int partIndex = 1; partIndex <= partCount; partIndex++)
                                        {
                                            string value = string.Empty;
                                            // Positions beyond the row's pieces get an empty
                                            // string.
                                            if (partIndex <= rowResult.Values.Count)
                                            {
                                                value = rowResult.Values[partIndex - 1];
                                            }
                                            if (value.StartsWith("="))
                                                value = "'" + value;
                                            values[partIndex, 1] = value;
                                        }
                                    }
                                    range.set_Value(Type.Missing, newValue);
                                    // Counts one per source row, however many cells its pieces
                                    // fill.
                                    changedCellsCount++;

                                    newValue = null;
                                    // Cancelling breaks out of this row loop; the check below then
                                    // leaves the area loop too.
                                    if (e.Cancel)
                                    {
                                        break;
                                    }
                                }
                                finally
                                {
                                    ReleaseObject(ref sourceCell);
                                    ReleaseObject(ref offset);
                                    ReleaseObject(ref range);
                                    ReleaseObject(ref oldRows);
                                }
                            }
                            if (e.Cancel)
                            {
                                break;
                            }
                        }
                        finally
                        {
                            ReleaseObject(ref area);
                            ReleaseObject(ref areaRows);
                            ReleaseObject(ref areaColumn);
                            ReleaseObject(ref areaColumns);
                        }
                    }
                }
                result = null;
            }
            finally
            {
                ReleaseObject(ref dataRange);
                ReleaseObject(ref specialRange);
                ReleaseObject(ref areas);
            }
        }

        /// <summary>
        /// Splits one cell value into pieces by the operation's method; a null value gives an empty
        /// list.
        /// </summary>
        private List<string> splitValue(object value)
        {
            List<string> values = new List<string>();
            if(value == null)
            {
                return values;
            }

            switch (operation.Method)
            {
                case SplitTextOperation.SplitMethod.ByCharacter:
                    // With no delimiters the whole text is one piece.
                    if(operation.Delimiters == null || operation.Delimiters.Length == 0)
                    {
                        values.Add(value.ToString());
                    }
                    else
                    {
                        // With consecutive delimiters treated as one, empty pieces are dropped,
                        // including those at the start or end: "a,,b" by comma gives a and b
                        // instead of a, empty and b.
                        string[] result = value.ToString().Split(operation.Delimiters, operation.TreatDelimiters ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
                        values.AddRange(result);
                    }
                    break;
                // Mask elements alternate between empty wildcard slots and literal delimiters, as
                // built by getOperation. Each delimiter cuts off the text before its first
                // occurrence as a piece, and the final element takes whatever remains: the mask
                // *-* gives the elements empty, "-" and empty, and "a-b" then gives a and b.
                case SplitTextOperation.SplitMethod.ByMask:
                    string text = value.ToString();
                    int count = operation.Mask.Count;
                    for(int i = 0; i < count; i++)
                    {
                        // Stops once the text is used up, so "a-" with *-* gives only a, with no
                        // trailing empty piece.
                        if(string.IsNullOrEmpty(text))
                        {
                            break;
                        }
                        string mask = operation.Mask[i];
                        // The last element takes the remaining text as one piece.
                        if(i+1 >= count)
                        {
                            values.Add(text);
                            break;
                        }
                        // Empty wildcard slots cut nothing; only literal delimiters do.
                        if(!string.IsNullOrEmpty(mask))
                        {
                            int index = text.IndexOf(mask);
                            // A delimiter found at the very start is stripped at the first
                            // element; at a later element splitting stops and the rest, delimiter
                            // included, is kept as one piece: "a--b" with *-*-* gives a and -b.
                            if(index == 0)
                            {
                                if(i==0)
                                {
                                    text = text.Substring(mask.Length);
                                    continue;
                                }
                                else
                                {
                                    values.Add(text);
                                    break;
                                }
                            }
                            else if(index == -1)
                            {
                                // A delimiter that does not occur ends splitting, with the rest as
                                // one piece.
                                values.Add(text);
                                break;
                            }
                            else
                            {
                                // Keeps the text before the delimiter and continues just after it.
                                values.Add(text.Substring(0, index));
                                text = text.Substring(index + mask.Length);
                            }
                        }
                    }
                    break;
                case SplitTextOperation.SplitMethod.ByStrings:
                    // Each entered line is a separator and empty pieces are dropped, so a cell
                    // that equals a separator gives no pieces.
                    string[] splitStrings = value.ToString().Split(operation.Strings, StringSplitOptions.RemoveEmptyEntries);
                    values.AddRange(splitStrings);
                    break;
            }
            return values;
        }

        /// <summary>
        /// Wraps the mask text in leading and trailing asterisks; if that leaves only asterisks, as
        /// for empty text, "*" or "**", the mask becomes "* *", which splits at spaces.
        /// </summary>
        private void validateMask()
        {
            if(!comboBoxMask.Text.StartsWith("*"))
            {
                comboBoxMask.Text = "*" + comboBoxMask.Text;
            }
            if(!comboBoxMask.Text.EndsWith("*"))
            {
                comboBoxMask.Text = comboBoxMask.Text + "*";
            }
            if(comboBoxMask.Text.Length <= 2)
            {
                comboBoxMask.Text = "* *";
            }
        }

        /// <summary>
        /// Builds a SplitTextOperation from the first expanded panel, checked in the order
        /// character, mask, strings, plus the direction radio buttons; with no panel expanded only
        /// the direction is set.
        /// </summary>
        private SplitTextOperation getOperation()
        {
            SplitTextOperation operation = new SplitTextOperation(owner.selectRangeControllerItem, this);

            if(expandablePanelChar.Expanded)
            {
                operation.Method = SplitTextOperation.SplitMethod.ByCharacter;
                List<string> symbols = new List<string>();
                if(checkBoxComma.Checked)
                {
                    symbols.Add(",");
                }
                if(checkBoxSpace.Checked)
                {
                    symbols.Add(" ");
                }
                // Space also splits at the non-breaking space character (U+00A0).
                if(checkBoxSpace.Checked)
                {
                    symbols.Add(Convert.ToChar(0xA0).ToString());
                }
                if(checkBoxSemicolon.Checked)
                {
                    symbols.Add(";");
                }
                // Line break adds both Environment.NewLine and a bare line feed; NewLine comes
                // first, so where it is a two-character sequence String.Split matches it whole
                // before the bare line feed.
                if(checkBoxLineBreak.Checked)
                {
                    symbols.Add(Environment.NewLine);
                    symbols.Add(Convert.ToChar(10).ToString());
                }
                if(checkBoxCustom.Checked)
                {
                    // Custom text contributes the separators reported by the box's Symbols list,
                    // and nothing when the text is empty.
                    List<string> customSymbols = string.IsNullOrEmpty(comboBoxCustomText.Text) ? null : comboBoxCustomText.Symbols;
                    if (customSymbols != null)
                        symbols.AddRange(customSymbols);
                }
                operation.Delimiters = symbols.ToArray();
                operation.TreatDelimiters = checkBoxTreat.Checked;
            }
            else if(expandablePanelMask.Expanded)
            {
                operation.Method = SplitTextOperation.SplitMethod.ByMask;
                List<string> mask = new List<string>();
                // Normalizing first makes the text start with "*", so the parsed list begins with
                // an empty wildcard slot.
                validateMask();
                string text = comboBoxMask.Text;
                int textLength = text.Length;
                bool previousIsSymbol = true;
                bool isDelimiter = false;
                for(int i = 0; i < textLength; i++)
                {
                    char symbol = text[i];
                    // An asterisk right after "~" falls through to the literal branch instead.
                    if(symbol == '*' && !isDelimiter)
                    {
                        mask.Add(string.Empty);
                        previousIsSymbol = false;
                    }
                    else if(symbol == '~' && i+1 < textLength && text[i + 1] == '*')
                    {
                        // The tilde itself is dropped; it only marks the next asterisk as literal.
                        isDelimiter = true;
                        previousIsSymbol = false;
                    }
                    else
                    {
                        isDelimiter = false;
                        // A character following another literal character is appended to the same
                        // delimiter.
                        if(previousIsSymbol)
                        {
                            if(mask.Count == 0)
                            {
                                mask.Add(symbol.ToString());
                            }
                            else
                            {
                                mask[mask.Count - 1] = string.Format("{0}{1}", mask[mask.Count - 1], symbol.ToString());
                            }
                        }
                        else
                        {
                            mask.Add(symbol.ToString());
                            previousIsSymbol = true;
                        }                        
                    }
                }
                operation.Mask = mask;
            }
            else if(expandablePanelStrings.Expanded)
            {
                operation.Method = SplitTextOperation.SplitMethod.ByStrings;
                // Each non-empty line of the strings box becomes one separator.
                operation.Strings = textBoxStrings.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }

            // Any state other than Split to columns means rows.
            operation.Direction = radioColumns.Checked ? SplitTextOperation.SplitDirection.Columns : SplitTextOperation.SplitDirection.Rows;

            return operation;
        }

        /// <summary>
        /// Copies every option and both drop-down histories into the registry options object;
        /// skipped while LoadSettings is restoring.
        /// </summary>
        internal override void SaveSettings(adxRegistry regOptions)
        {
            if (loadSettingsInProgress)
                return;
            // The expanded panel is stored as 0 for character, 1 for mask and 2 for strings, the
            // values LoadSettings switches on.
            regOptions.splitMethod =
                expandablePanelChar.Expanded ? 0 : (expandablePanelMask.Expanded ? 1 : 2);
            regOptions.splitDirectionMethod = radioColumns.Checked ? 0 : 1;
            //
            regOptions.cbComma = checkBoxComma.Checked;
            regOptions.cbSpace = checkBoxSpace.Checked;
            regOptions.cbSemicolon = checkBoxSemicolon.Checked;
            regOptions.cbLineBreak = checkBoxLineBreak.Checked;
            regOptions.cbCustom = checkBoxCustom.Checked;
            regOptions.cbTreat = checkBoxTreat.Checked;
            //
            regOptions.cbCustomText = comboBoxCustomText.Text;
            regOptions.cbCustomTextItems = Common.ComboboxItemsToArray(comboBoxCustomText);
            //
            regOptions.cbEnterDelimiters = comboBoxMask.Text;
            regOptions.cbEnterDelimitersItems = Common.ComboboxItemsToArray(comboBoxMask);
            //
            regOptions.edStrings = textBoxStrings.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            // Backup worksheet
            regOptions.SplitTextBackupChecked = checkBoxBackup.Checked;
            regOptions.SplitTextBackupAction = checkBoxBackup.Action;
        }

        /// <summary>
        /// Restores the controls from the registry options under the loadSettingsInProgress guard,
        /// then refreshes the Split button state. A splitMethod other than 0, 1 or 2 leaves the
        /// panels as they were.
        /// </summary>
        internal override void LoadSettings(adxRegistry regOptions)
        {
            loadSettingsInProgress = true;
            switch(regOptions.splitMethod)
            {
                case 0:
                    expandablePanelChar.Expanded = true;
                    // Calling the handler directly collapses the other two panels and resizes,
                    // whether or not setting Expanded raised the event.
                    onExapandablePanel_ExpandedChanged(expandablePanelChar, EventArgs.Empty);
                    break;
                case 1:
                    expandablePanelMask.Expanded = true;
                    onExapandablePanel_ExpandedChanged(expandablePanelMask, EventArgs.Empty);
                    break;
                case 2:
                    expandablePanelStrings.Expanded = true;
                    onExapandablePanel_ExpandedChanged(expandablePanelStrings, EventArgs.Empty);
                    break;
            }
            //
            radioColumns.Checked = regOptions.splitDirectionMethod == 0;
            radioRows.Checked = regOptions.splitDirectionMethod == 1;
            //
            checkBoxComma.Checked = regOptions.cbComma;
            checkBoxSpace.Checked = regOptions.cbSpace;
            checkBoxSemicolon.Checked = regOptions.cbSemicolon;
            checkBoxLineBreak.Checked = regOptions.cbLineBreak;
            checkBoxCustom.Checked = regOptions.cbCustom;
            checkBoxTreat.Checked = regOptions.cbTreat;
            //
            comboBoxCustomText.Text = regOptions.cbCustomText;
            // A null history leaves the designer's items in place; otherwise the stored list
            // replaces them.
            if (regOptions.cbCustomTextItems != null)
            {
                comboBoxCustomText.Items.Clear();
                comboBoxCustomText.Items.AddRange(regOptions.cbCustomTextItems);
            }
            //
            comboBoxMask.Text = regOptions.cbEnterDelimiters;
            if (regOptions.cbEnterDelimitersItems != null)
            {
                comboBoxMask.Items.Clear();
                comboBoxMask.Items.AddRange(regOptions.cbEnterDelimitersItems);
            }
            //
            if (regOptions.edStrings != null)
            {
                textBoxStrings.Text = string.Join(Environment.NewLine, regOptions.edStrings);
            }

            // Backup worksheet
            checkBoxBackup.Checked = regOptions.SplitTextBackupChecked;
            checkBoxBackup.Action = regOptions.SplitTextBackupAction;

            // Updates the Split button for the restored values before the guard is lifted.
            UpdateControls(0);
            loadSettingsInProgress = false;
        }

        private void on_SizeChanged(object sender, EventArgs e)
        {
            this.ChangeSizes();
        }

        /// <summary>
        /// Any option change is saved at once and re-validated; during LoadSettings the save is
        /// skipped by its guard.
        /// </summary>
        private void onCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }

        /// <summary>
        /// Re-validates after typing. UpdateControls can move focus to the custom text box when it
        /// is required and empty, so the edited control is refocused and its caret and selection
        /// put back, read and written by reflection because sender is handled only as an object.
        /// </summary>
        private void onComboBox_TextChanged(object sender, EventArgs e)
        {
            if(forceChangeText)
            {
                return;
            }
            UpdateControls(0);

            if (sender is AdxControls.ComboBox || sender is AdxControls.TextBox)
            {
                int selectionStart = (int)sender.GetType().InvokeMember("SelectionStart", System.Reflection.BindingFlags.GetProperty, null, sender, new object[] { });
                int selectionLength = (int)sender.GetType().InvokeMember("SelectionLength", System.Reflection.BindingFlags.GetProperty, null, sender, new object[] { });
                (sender as Control).Focus();
                sender.GetType().InvokeMember("SelectionStart", System.Reflection.BindingFlags.SetProperty, null, sender, new object[] { selectionStart });
                sender.GetType().InvokeMember("SelectionLength", System.Reflection.BindingFlags.SetProperty, null, sender, new object[] { selectionLength });
            }
            else
                (sender as Control).Focus();
        }

        private void onButtonSplit_Click(object sender, EventArgs e)
        {
            processData();
        }

        /// <summary>
        /// Keeps at most one method panel expanded: expanding one collapses the other two. A
        /// collapse reaching this handler leaves the others alone, so all three can end up
        /// collapsed, which disables Split. Settings are saved and the layout refreshed in either
        /// case.
        /// </summary>
        private void onExapandablePanel_ExpandedChanged(object sender, EventArgs e)
        {
            SuspendLayout();
            try
            {
                if ((sender as ExpandablePanel).Expanded)
                {
                    if (sender == this.expandablePanelChar)
                    {
                        expandablePanelMask.Expanded = false;
                        expandablePanelStrings.Expanded = false;
                    }
                    else if (sender == this.expandablePanelMask)
                    {
                        expandablePanelChar.Expanded = false;
                        expandablePanelStrings.Expanded = false;
                    }
                    else if (sender == this.expandablePanelStrings)
                    {
                        expandablePanelChar.Expanded = false;
                        expandablePanelMask.Expanded = false;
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
        /// Marks the custom text box as required while its new text is empty and clears the mark
        /// otherwise; it always targets comboBoxCustomText, the only box wired to this event.
        /// </summary>
        private void onComboBox_TextChanging(object sender, TextChangingEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewText))
            {
                comboBoxCustomText.ErrorMode = TextBoxErrorMode.Required;
            }
            else
            {
                comboBoxCustomText.ErrorMode = TextBoxErrorMode.None;
            }
        }

        /// <summary>
        /// Normalizes the mask when the user leaves the box, so the shown text matches what
        /// getOperation will parse.
        /// </summary>
        private void onComboBoxMask_Leave(object sender, EventArgs e)
        {
            validateMask();
        }
    }
}
