/*
 * Splits the text in cells of the selected Excel range into parts and writes the parts either into
 * newly inserted columns to the right or down one new column, with rows inserted below each source
 * row. processData runs the surrounding steps: it checks conditions, makes a backup and turns off
 * screen updating. It then hands the SplitTextOperation to processDataThread through the progress
 * dialog and reports a count afterwards. processDataThread first splits every value with
 * splitValue into a SplitResult, and only then calls insertColumns and insertRows and writes the
 * parts. The operation object carries the settings in, and carries changedCellsCount and lastError
 * back to processData.
 */
namespace AddinExpress.AddIns.xlDataManager {
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class SplitTextOperation {
        public TabPanel panel;
        /// <summary>
        /// processDataThread reads the range to split from this item's SelectedRange.
        /// </summary>
        public AddinExpress.AddIns.Controllers.SelectRangeControllerItem selectRangeControllerItem;
        /// <summary>
        /// Reset to zero at the start of processDataThread and raised by the number of source rows
        /// whose parts were written. processData deletes the backup when it stays zero.
        /// </summary>
        public int changedCellsCount;
        /// <summary>
        /// processData clears this before the thread runs. insertColumns and insertRows set it when
        /// Excel refuses an insert, which stops processDataThread and makes processData show the
        /// text.
        /// </summary>
        public string lastError;
        /// <summary>
        /// Chooses how splitValue cuts each value. A value outside the three cases gives no parts.
        /// </summary>
        public SplitTextOperation.SplitMethod Method { get; set; }
        /// <summary>
        /// Used by ByCharacter. When null or empty, each value stays whole.
        /// </summary>
        public string[] Delimiters { get; set; }
        /// <summary>
        /// For ByCharacter, true drops empty parts, so "a;;b" split on ";" gives a and b instead of
        /// a, an empty part and b.
        /// </summary>
        public bool TreatDelimiters { get; set; }
        /// <summary>
        /// Separators for ByMask, applied in order. The last entry only marks where the remaining
        /// text becomes the final part.
        /// </summary>
        public System.Collections.Generic.List<string> Mask { get; set; }
        /// <summary>
        /// Separators for ByStrings, which always drops empty parts.
        /// </summary>
        public string[] Strings { get; set; }
        /// <summary>
        /// Columns spreads the parts across new columns. Rows stacks them down one new column,
        /// inserting rows.
        /// </summary>
        public SplitTextOperation.SplitDirection Direction { get; set; }
        public SplitTextOperation(AddinExpress.AddIns.Controllers.SelectRangeControllerItem selectRangeControllerItem, TabPanel panel) {
            this.selectRangeControllerItem = selectRangeControllerItem;
            this.panel = panel;
        }
        public static void processData(SplitTextOperation operation, TabPanel panel, DataManagerControl owner, DataManager dataManager, AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup) {
            // A null dataManager ends the call before anything is saved or disabled, so the
            // finally block below, which uses dataManager, is never reached.
            if (dataManager == null) {
                AddinExpress.AddIns.Common.Messages.ShowWarning(panel.TabIcon, AddinExpress.AddIns.Templates.Localization.messages.IsRunAutomation, panel.TabName);
                return;
            }
            // Settings are saved before the conditions are checked, so they persist even when the
            // run stops early.
            panel.SaveSettings(owner.RegOptions);
            try {
                // The range selector stays disabled for the run. The outer finally turns it back
                // on on every path once this try is entered.
                owner.selectRangeController.Enabled = false;
                if (dataManager.CheckConditionBeforeRun(owner.selectRangeControllerItem, panel.TabName, panel.TabIcon, true, true, true)) {
                    // Starts as true so that, if reading ScreenUpdating throws, the finally still
                    // leaves screen updating on.
                    bool screenUpdating = true;
                    try {
                        screenUpdating = owner.ExcelApp.ScreenUpdating;
                        owner.ExcelApp.ScreenUpdating = false;
                        // Without a backup the run stops here. The return skips the result
                        // messages below, though both finally blocks still run.
                        if (!owner.BackupWorksheetCall(ProcessAction.SplitText, checkBoxBackup)) {
                            return;
                        }
                        // Merged cells are checked only for row splitting, the mode that inserts
                        // sheet rows inside the data range. The user either unmerges them or
                        // cancels the run.
                        if (operation.Direction == SplitTextOperation.SplitDirection.Rows) {
                            Microsoft.Office.Interop.Excel.Range rg = null;
                            try {
                                rg = owner.selectRangeControllerItem.GetDataRange();
                                if (AddinExpress.AddIns.XL.adxRangeUtils.ContainsMergedCells(rg)) {
                                    if (AddinExpress.AddIns.Common.Messages.ShowQuestion(panel.TabIcon, AddinExpress.AddIns.xlDataManager.Localization.messages.WarningRangeIsMergedCells, panel.TabName, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK) {
                                        rg.UnMerge();
                                    }
                                    else {
                                        // Nothing was changed, so the backup made for this run goes.
                                        dataManager.TryDeleteBackup();
                                        return;
                                    }
                                }
                            }
                            finally {
                                if (rg != null) {
                                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(rg);
                                }
                                rg = null;
                            }
                        }
                        // Cleared so a message from an earlier run on the same operation object is
                        // not shown again.
                        operation.lastError = null;
                        // processDataThread runs through the progress dialog with this operation
                        // as its data object. The flag passed is true only for more than 500
                        // source cells.
                        AddinExpress.AddIns.Templates.ProgressForm.DialogExecuteThread(new AddinExpress.AddIns.Templates.ProgressMethod(SplitTextOperation.processDataThread), (dataManager.SourceCellsCount > 500), operation, panel.TabName);
                        // A run that wrote nothing deletes its backup sheet.
                        if (operation.changedCellsCount == 0) {
                            dataManager.TryDeleteBackup();
                        }
                        // A stored error is shown first, and the count message still follows.
                        if (!string.IsNullOrEmpty(operation.lastError)) {
                            AddinExpress.AddIns.Common.Messages.ShowInformation(panel.TabIcon, operation.lastError, panel.TabName);
                        }
                        global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.xlDataManager, global::AddIns.Templates.Statistic.IncreaseType.Launch);
                    }
                    finally {
                        // Restores the value read above even if the backup, the split or the
                        // messages throw.
                        owner.ExcelApp.ScreenUpdating = screenUpdating;
                    }
                    // The data manager's warning, if any, is appended after a blank line to
                    // whichever count message follows.
                    var warningSuffix = (dataManager.Warning != string.Empty ? "\n\n" + dataManager.Warning : string.Empty);
                    if (operation.changedCellsCount > 0) {
                        // For 1 cell the format gets an empty plural suffix and the singular verb.
                        // For 5 it gets 5, ProcessS and ProcessedHave.
                        AddinExpress.AddIns.Common.Messages.ShowInformation(panel.TabIcon, string.Format(AddinExpress.AddIns.xlDataManager.Localization.messages.CellsWereProcessedFormat, operation.changedCellsCount, (operation.changedCellsCount == 1 ? "" : AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessS), (operation.changedCellsCount == 1 ? AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessedHas : AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessedHave)) + warningSuffix, panel.TabName);
                    }
                    else {
                        // A zero count is shown as the word No with the plural forms.
                        AddinExpress.AddIns.Common.Messages.ShowInformation(panel.TabIcon, string.Format(AddinExpress.AddIns.xlDataManager.Localization.messages.CellsWereProcessedFormat, "No", AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessS, AddinExpress.AddIns.xlDataManager.Localization.messages.ProcessedHave) + warningSuffix, panel.TabName);
                    }
                    new AddinExpress.AddIns.Common.AdxThreadInfoCheck(true).Execute(AddinExpress.AddIns.xlDataManager.Consts.GetThreadInfoProperties(), AddinExpress.AddIns.Common.AdxThreadInfoCheck.DialogueMode.WarningAndError, AddinExpress.AddIns.Common.DisplayModeParameters.Instance, true);
                }
            }
            finally {
                // Releases the data manager and clears the backup sheet name on every path once
                // the try is entered, including the early returns for a failed backup and a
                // cancelled unmerge.
                dataManager.Release();
                AddinExpress.AddIns.XL.adxExcelUtils.ReleaseMemory();
                dataManager.BackupSheetName = string.Empty;
                owner.selectRangeController.Enabled = true;
            }
        }
        /// <summary>
        /// Inserts count columns directly to the right of the first column of range's first area.
        /// Inside a table they are added as table columns, otherwise as whole sheet columns. If
        /// Excel refuses an insert, it sets operation.lastError and stops, and columns already
        /// inserted stay.
        /// </summary>
        private static void insertColumns(Microsoft.Office.Interop.Excel.Range range, int count, SplitTextOperation operation) {
            Microsoft.Office.Interop.Excel.Areas areas = null;
            Microsoft.Office.Interop.Excel.Range area = null;
            Microsoft.Office.Interop.Excel.Range columns = null;
            Microsoft.Office.Interop.Excel.Range column = null;
            Microsoft.Office.Interop.Excel.Range offset = null;
            Microsoft.Office.Interop.Excel.Range entire = null;
            Microsoft.Office.Interop.Excel.ListObject oLstObj = null;
            Microsoft.Office.Interop.Excel.Range oLstObjRange = null;
            Microsoft.Office.Interop.Excel.ListColumns oLstColumns = null;
            try {
                if (AddinExpress.AddIns.XL.adxRangeUtils.HasListObject(range)) {
                    oLstObj = (AddinExpress.AddIns.XL.adxRangeUtils.GetListObject(range) as Microsoft.Office.Interop.Excel.ListObject);
                    oLstObjRange = oLstObj.DataBodyRange;
                    oLstColumns = oLstObj.ListColumns;
                    var curColumn = 1;
                    // Position, counted from 1 inside the table, of the column just right of the
                    // range's column. Example: a data body starting at column C (3) with the range
                    // in column D (4) gives 4 - 3 + 2 = 3.
                    curColumn = range.Column - oLstObjRange.Column + 2;
                    // When the range is in the table's last column there is no such position, so
                    // -1 makes each Add append at the end.
                    if (curColumn > oLstColumns.Count) {
                        curColumn = -1;
                    }

                    // Every Add uses the same position, so all the new table columns sit right
                    // after the source column.
                    for (var i = 0; i < count; i++) {
                        Microsoft.Office.Interop.Excel.ListColumn lstColumn = null;
                        try {
                            if (curColumn == -1) {
                                lstColumn = oLstColumns.Add(System.Type.Missing);
                            }
                            else {
                                lstColumn = oLstColumns.Add(curColumn);
                            }
                        }
                        finally {
                            if (lstColumn != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(lstColumn);
                            }
                            lstColumn = null;
                        }
                    }
                    // The table path is complete here. The sheet-column path below is not run for
                    // tables.
                    return;
                }

                // Sheet path: the whole column just right of the first column of the first area is
                // the insertion point.
                areas = range.Areas;
                area = areas[1];
                columns = area.Columns;
                column = columns[1, System.Type.Missing] as Microsoft.Office.Interop.Excel.Range;
                offset = column.get_Offset(0, 1);
                entire = offset.EntireColumn;

                // Copy mode is cleared before inserting. While a cut or copy is pending, Excel's
                // Insert can insert the copied cells instead of blank ones.
                AddinExpress.AddIns.XL.adxExcelUtils.Application.CutCopyMode = false;
                for (var i = 0; i < count; i++) {
                    Microsoft.Office.Interop.Excel.Range inserted = null;
                    try {
                        // Each insert adds one blank column right of the source column, taking its
                        // format from the left, so count inserts give count new columns.
                        inserted = entire.Insert(Microsoft.Office.Interop.Excel.XlInsertShiftDirection.xlShiftToRight, Microsoft.Office.Interop.Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove) as Microsoft.Office.Interop.Excel.Range;
                    }
                    catch (System.Runtime.InteropServices.COMException) {
                        // Excel refused the insert. The message is stored for processData, and
                        // columns inserted in earlier iterations remain.
                        operation.lastError = AddinExpress.AddIns.xlDataManager.Localization.messages.msgWarningCannotAddNewColumns;
                        return;
                    }
                    finally {
                        if (inserted != null) {
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(inserted);
                        }
                        inserted = null;
                    }
                }
            }
            finally {
                // Only one of the two paths fills these references, so each is checked for null
                // before release.
                if (areas != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areas);
                }
                areas = null;
                if (area != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(area);
                }
                area = null;
                if (columns != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(columns);
                }
                columns = null;
                if (column != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(column);
                }
                column = null;
                if (offset != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(offset);
                }
                offset = null;
                if (entire != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(entire);
                }
                entire = null;
                if (oLstObj != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(oLstObj);
                }
                oLstObj = null;
                if (oLstObjRange != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(oLstObjRange);
                }
                oLstObjRange = null;
                if (oLstColumns != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(oLstColumns);
                }
                oLstColumns = null;
            }
        }
        /// <summary>
        /// Makes room for count parts under a source row by inserting count - 1 rows below range.
        /// Inside a table they are added as table rows, otherwise as whole sheet rows. A count of 0
        /// or 1 needs no rows.
        /// </summary>
        private static void insertRows(Microsoft.Office.Interop.Excel.Range range, int count, SplitTextOperation operation) {
            if (count <= 1) {
                return;
            }

            Microsoft.Office.Interop.Excel.Range widenedRow = null;
            Microsoft.Office.Interop.Excel.Range offset = null;
            Microsoft.Office.Interop.Excel.Range entire = null;
            Microsoft.Office.Interop.Excel.ListObject oLstObj = null;
            Microsoft.Office.Interop.Excel.Range oLstObjRange = null;
            Microsoft.Office.Interop.Excel.ListRows oLstRows = null;
            try {
                // widenedRow covers range's rows at two columns wide. Only the sheet path below
                // uses it.
                widenedRow = range.get_Resize(System.Type.Missing, 2);

                if (AddinExpress.AddIns.XL.adxRangeUtils.HasListObject(range)) {
                    oLstObj = AddinExpress.AddIns.XL.adxRangeUtils.GetListObject(range) as Microsoft.Office.Interop.Excel.ListObject;
                    oLstObjRange = oLstObj.DataBodyRange;
                    oLstRows = oLstObj.ListRows;
                    var curRow = 1;
                    // Table position just below the range's row, counted from 1. Example: a body
                    // starting at row 5 with the range at row 7 gives 7 - 5 + 2 = 4.
                    curRow = range.Row - oLstObjRange.Row + 2;
                    // For the table's last row there is no position below, so rows are appended
                    // instead.
                    if (curRow > oLstRows.Count) {
                        curRow = -1;
                    }
                    // One row fewer than count, because the source row itself holds the first
                    // part.
                    for (var i = 0; i < count - 1; i++) {
                        Microsoft.Office.Interop.Excel.ListRow lstRow = null;
                        try {
                            if (curRow == -1) {
                                lstRow = oLstRows.Add(System.Type.Missing);
                            }
                            else {
                                lstRow = oLstRows.Add(curRow);
                            }
                        }
                        finally {
                            if (lstRow != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(lstRow);
                            }
                            lstRow = null;
                        }
                    }
                    return;
                }

                // Sheet path: the entire row just below the range is the insertion point.
                offset = widenedRow.get_Offset(1, 0);
                entire = offset.EntireRow;

                AddinExpress.AddIns.XL.adxExcelUtils.Application.CutCopyMode = false;
                for (var i = 0; i < count - 1; i++) {
                    Microsoft.Office.Interop.Excel.Range inserted = null;
                    try {
                        inserted = entire.Insert(Microsoft.Office.Interop.Excel.XlInsertShiftDirection.xlShiftDown, Microsoft.Office.Interop.Excel.XlInsertFormatOrigin.xlFormatFromLeftOrAbove) as Microsoft.Office.Interop.Excel.Range;
                    }
                    catch (System.Runtime.InteropServices.COMException) {
                        // A refused insert stores the message and stops, and rows inserted in
                        // earlier iterations remain.
                        operation.lastError = AddinExpress.AddIns.xlDataManager.Localization.messages.msgWarningCannotAddNewColumns;
                        return;
                    }
                    finally {
                        if (inserted != null) {
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(inserted);
                        }
                        inserted = null;
                    }
                }
            }
            finally {
                if (widenedRow != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(widenedRow);
                }
                widenedRow = null;
                if (offset != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(offset);
                }
                offset = null;
                if (entire != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(entire);
                }
                entire = null;
                if (oLstObj != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(oLstObj);
                }
                oLstObj = null;
                if (oLstObjRange != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(oLstObjRange);
                }
                oLstObjRange = null;
                if (oLstRows != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(oLstRows);
                }
                oLstRows = null;
            }
        }
        /// <summary>
        /// Runs inside the progress dialog. A first pass reads and splits every value before
        /// anything is inserted, so no value is read after inserts have moved cells. A second pass
        /// inserts space and writes the parts, in one of two ways chosen from Direction,
        /// maxNewColumnCount and isOnlyDelimiterChanged.
        /// </summary>
        private static void processDataThread(AddinExpress.AddIns.Templates.ProgressValueArgs e) {
            var operation = (e.DataObj as SplitTextOperation);
            Microsoft.Office.Interop.Excel.Range range = null;
            Microsoft.Office.Interop.Excel.Range copiedRange = null;
            Microsoft.Office.Interop.Excel.Areas copiedAreas = null;
            // Reset here so the count covers only this run.
            operation.changedCellsCount = 0;

            var isOnlyDelimiterChanged = false;

            try {
                e.Text = AddinExpress.AddIns.xlDataManager.Localization.messages.CellProcessing;
                range = operation.selectRangeControllerItem.SelectedRange.GetDataRange();
                // A missing data range ends the thread with nothing changed.
                if (range == null) {
                    return;
                }
                // A single cell is used as is, and then copiedRange and range are the same object.
                // For more cells, only visible ones are kept, so hidden cells are neither split
                // nor written.
                if (AddinExpress.AddIns.XL.adxRangeUtils.CellsCount(range) == 1) {
                    copiedRange = range;
                }
                else {
                    copiedRange = range.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeVisible, System.Type.Missing);
                }
                if (copiedRange == null) {
                    return;
                }

                // Each area is a block of visible cells. Hiding rows breaks one column into
                // several areas.
                copiedAreas = copiedRange.Areas;
                var copiedAreasCount = copiedAreas.Count;

                var splitResult = new SplitResult();
                // Largest number of parts from any value. It decides how many columns are inserted
                // and which write path runs.
                var maxNewColumnCount = 0;
                // Set to the first area's first column. Areas starting in another column are
                // skipped in every pass, and only the first column of each area is split.
                var currentColumn = -1;
                
                for (var i = 1; i <= copiedAreasCount; i++) {
                    Microsoft.Office.Interop.Excel.Range copiedArea = null;
                    Microsoft.Office.Interop.Excel.Range copiedColumns = null;
                    Microsoft.Office.Interop.Excel.Range copiedColumn = null;
                    try {
                        var splitAreaResult = new SplitAreaResult();
                        // Added first, so results stay indexed by area number when an area is skipped.
                        splitResult.Add(splitAreaResult);

                        copiedArea = copiedAreas[i];
                        copiedColumns = copiedArea.Columns;
                        copiedColumn = copiedColumns[1, System.Type.Missing] as Microsoft.Office.Interop.Excel.Range;

                        if (currentColumn == -1) {
                            currentColumn = copiedColumn.Column;
                        }
                        else if (currentColumn != copiedColumn.Column) {
                            // A skipped area keeps its empty result, and the write passes skip it
                            // by the same column test.
                            continue;
                        }

                        // A single-cell area gives a scalar or null. A taller area gives a 1-based
                        // object[,] with one column.
                        var value = AddinExpress.AddIns.XL.CellValue.GetValue(copiedColumn);
                        // An empty single cell still gets one row holding an empty part, so the
                        // write passes find a row at index 0. It does not raise maxNewColumnCount.
                        if (value == null) {
                            var oneResult = new SplitAreaRowResult();
                            oneResult.AddValue(string.Empty);
                            splitAreaResult.AddRow(oneResult);
                            if (maxNewColumnCount == 0) {
                                maxNewColumnCount = 0;
                            }
                        }
                        else if (value is object[,]) {
                            var arrayVal = (object[,])value;
                            var rows = arrayVal.GetLength(0);
                            for (var row = 1; row <= rows; row++) {
                                var oneResult = new SplitAreaRowResult();
                                // An empty cell inside a taller area gives null here. splitValue
                                // returns no parts for it, so its row has zero values.
                                var cellValue = arrayVal[row, 1];
                                var parts = splitValue(cellValue, operation);
                                // A value that yields one part can still differ from the source
                                // text. For example, "a;" split on ";" with empty entries removed
                                // gives just "a". When no value splits further, this flag then
                                // takes the column branch below, so the trimmed text is written back.
                                if(parts.Count == 1 && !isOnlyDelimiterChanged) {
                                    isOnlyDelimiterChanged = parts[0] != cellValue.ToString();
                                }
                                oneResult.AddValues(parts);
                                splitAreaResult.AddRow(oneResult);
                                var count = parts.Count;
                                if (count > maxNewColumnCount) {
                                    maxNewColumnCount = count;
                                }
                            }
                        }
                        else {
                            var oneResult = new SplitAreaRowResult();
                            // A filled single cell gives one row of parts, handled the same way as
                            // one array row.
                            var parts = splitValue(value, operation);
                            if (parts.Count == 1 && !isOnlyDelimiterChanged) {
                                isOnlyDelimiterChanged = parts[0] != value.ToString();
                            }
                            oneResult.AddValues(parts);
                            splitAreaResult.AddRow(oneResult);
                            var count = parts.Count;
                            if (count > maxNewColumnCount) {
                                maxNewColumnCount = count;
                            }
                        }
                        value = null;
                    }
                    finally {
                        if (copiedArea != null) {
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedArea);
                        }
                        copiedArea = null;
                        if (copiedColumn != null) {
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedColumn);
                        }
                        copiedColumn = null;
                        if (copiedColumns != null) {
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedColumns);
                        }
                        copiedColumns = null;
                    }
                }
                
                // Set values
                if (((operation.Direction == SplitDirection.Columns && maxNewColumnCount > 1) || (isOnlyDelimiterChanged && maxNewColumnCount == 1))) {
                    // The new columns land right of the first area's first column, which is the
                    // column every used area shares.
                    insertColumns(copiedRange, maxNewColumnCount, operation);
                    if (!string.IsNullOrEmpty(operation.lastError)) {
                        return;
                    }
                    for (var i = 1; i <= copiedAreasCount; i++) {
                        Microsoft.Office.Interop.Excel.Range copiedArea = null;
                        Microsoft.Office.Interop.Excel.Range copiedColumns = null;
                        Microsoft.Office.Interop.Excel.Range copiedColumn = null;
                        Microsoft.Office.Interop.Excel.Range offset = null;
                        Microsoft.Office.Interop.Excel.Range resize = null;
                        try {
                            copiedArea = copiedAreas[i];
                            copiedColumns = copiedArea.Columns;
                            copiedColumn = copiedColumns[1, System.Type.Missing] as Microsoft.Office.Interop.Excel.Range;
                            // currentColumn was already set in the first pass, so this only
                            // filters out areas in other columns.
                            if (currentColumn == -1) {
                                currentColumn = copiedColumn.Column;
                            }
                            else if (currentColumn != copiedColumn.Column) {
                                continue;
                            }

                            // Area i's result sits at index i - 1 because the first pass added one
                            // result per area, skipped or not.
                            var oneResultArea = splitResult.Areas[i - 1];

                            // The target is the new columns to the right, at the area's height and
                            // maxNewColumnCount wide. The source column itself is left as it was.
                            offset = copiedColumn.get_Offset(0, 1);
                            resize = offset.get_Resize(System.Type.Missing, maxNewColumnCount);
                            var value = AddinExpress.AddIns.XL.CellValue.GetValue(resize);
                            if (value == null) {
                                // GetValue returns a scalar or null for a single cell, and that
                                // happens here when maxNewColumnCount is 1. An empty target then
                                // takes the first part directly, or an empty text when there is none.
                                var s = oneResultArea.Rows[0].Values.Count != 0 ? oneResultArea.Rows[0].Values[0] : string.Empty;
                                if (s.StartsWith("=")) {
                                    s = "'" + s;
                                }
                                value = s;
                                operation.changedCellsCount++;
                            }
                            else {
                                // Rows with fewer parts than columns leave the remaining cells as
                                // read, which for freshly inserted columns is empty.
                                if (value is object[,]) {
                                    var arrayValue = ((object[,])value);
                                    var rows = arrayValue.GetLength(0);
                                    var columns = arrayValue.GetLength(1);
                                    for (var row = 1; row <= rows; row++) {
                                        var rowResult = oneResultArea.Rows[row - 1];
                                        for (var col = 1; col <= columns; col++) {
                                            if (rowResult.Values.Count >= col) {
                                                var s = rowResult.Values[col - 1];
                                                // Text starting with = gets a leading apostrophe so
                                                // Excel stores it as text rather than as a formula.
                                                if (s.StartsWith("=")) {
                                                    s = "'" + s;
                                                }
                                                arrayValue[row, col] = s;
                                            }
                                        }
                                    }
                                    // Counts source rows of the area, not written cells: 3 rows
                                    // split into 2 parts each add 3.
                                    operation.changedCellsCount += rows;
                                }
                            }
                            resize.set_Value(System.Type.Missing, value);
                            value = null;
                            // Cancelling stops after the current area has been written in full.
                            if (e.Cancel) {
                                break;
                            }
                        }
                        finally {
                            if (copiedArea != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedArea);
                            }
                            copiedArea = null;
                            if (copiedColumn != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedColumn);
                            }
                            copiedColumn = null;
                            if (copiedColumns != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedColumns);
                            }
                            copiedColumns = null;
                            if (offset != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(offset);
                            }
                            offset = null;
                            if (resize != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(resize);
                            }
                            resize = null;
                        }
                    }
                }
                else if (operation.Direction == SplitDirection.Rows && maxNewColumnCount > 1) {
                    insertColumns(copiedRange, 1, operation);
                    if (!string.IsNullOrEmpty(operation.lastError)) {
                        return;
                    }
                    for (var i = 1; i <= copiedAreasCount; i++) {
                        Microsoft.Office.Interop.Excel.Range copiedArea = null;
                        Microsoft.Office.Interop.Excel.Range copiedColumns = null;
                        Microsoft.Office.Interop.Excel.Range copiedColumn = null;
                        Microsoft.Office.Interop.Excel.Range copiedRows = null;
                        try {
                            copiedArea = copiedAreas[i];
                            copiedColumns = copiedArea.Columns;
                            copiedColumn = copiedColumns[1, System.Type.Missing] as Microsoft.Office.Interop.Excel.Range;

                            if (currentColumn == -1) {
                                currentColumn = copiedColumn.Column;
                            }
                            else if (currentColumn != copiedColumn.Column) {
                                continue;
                            }

                            copiedRows = copiedColumn.Rows;
                            var oneResultArea = splitResult.Areas[i - 1];
                            // rowsCount is the area's height before any insert. row walks the
                            // results and srcRow walks sheet rows, and the two drift apart as rows
                            // are inserted.
                            var rowsCount = copiedRows.Count;
                            var row = 1;
                            var srcRow = 1;
                            // Example with values "a,b", "c" and "d,e,f" split on ",": row 1 at
                            // srcRow 1 inserts one row, writes a and b, and srcRow becomes 3. Row
                            // 2 at srcRow 3 inserts none, writes c, and srcRow becomes 4. Row 3 at
                            // srcRow 4 inserts two rows and writes d, e and f into sheet rows 4 to
                            // 6.
                            while (row <= rowsCount) {
                                Microsoft.Office.Interop.Excel.Range curRow = null;
                                Microsoft.Office.Interop.Excel.Range offset = null;
                                Microsoft.Office.Interop.Excel.Range previousRows = null;
                                Microsoft.Office.Interop.Excel.Range resize = null;
                                try {
                                    var srcResult = oneResultArea.Rows[row - 1];
                                    var curResultCount = srcResult.Values.Count;
                                    // A row with no parts, from an empty cell in a taller area, is
                                    // passed over without inserting, and both counters advance by
                                    // one.
                                    if (curResultCount == 0) {
                                        row++;
                                        srcRow++;
                                        continue;
                                    }

                                    // Rows are indexed from the top of copiedRows, so srcRow
                                    // reaches the source row below the rows inserted so far.
                                    curRow = copiedRows[srcRow, System.Type.Missing] as Microsoft.Office.Interop.Excel.Range;
                                    offset = curRow.get_Offset(0, 1);

                                    // resize rows count
                                    insertRows(curRow, curResultCount, operation);
                                    // A refused insert ends the whole thread, and the finally
                                    // blocks release what is held.
                                    if (!string.IsNullOrEmpty(operation.lastError)) {
                                        return;
                                    }
                                    srcRow = srcRow + curResultCount;
                                    row = row + 1;

                                    // The old Rows reference is kept in previousRows so the finally
                                    // block can release it after copiedRows is replaced.
                                    previousRows = copiedRows;
                                    // copiedRows is taken again at the area's original row count,
                                    // keeping its top row, whatever the inserts did to its size.
                                    copiedRows = previousRows.get_Resize(rowsCount, System.Type.Missing);
                                    // Target: the new column beside the source row and the rows
                                    // inserted under it, curResultCount tall.
                                    resize = offset.get_Resize(curResultCount, System.Type.Missing);
                                    var value = AddinExpress.AddIns.XL.CellValue.GetValue(resize);
                                    // A one-part row gives a one-cell target, which reads as null
                                    // while empty, so it takes the first part directly.
                                    if (value == null) {
                                        var s = string.Empty;
                                        if (srcResult.Values.Count != 0) {
                                            s = srcResult.Values[0];
                                        }
                                        if (s.StartsWith("=")) {
                                            s = "'" + s;
                                        }
                                        value = s;
                                    }
                                    else {
                                        if (value is object[,]) {
                                            var arrayValue = ((object[,])value);
                                            var rows = arrayValue.GetLength(0);
                                            for (var curRowIndx = 1; curRowIndx <= rows; curRowIndx++) {
                                                var s = string.Empty;
                                                // Guards against a target taller than the parts
                                                // list, filling any extra cell with empty text.
                                                if (curRowIndx <= srcResult.Values.Count) {
                                                    s = srcResult.Values[curRowIndx - 1];
                                                }
                                                if (s.StartsWith("=")) {
                                                    s = "'" + s;
                                                }
                                                arrayValue[curRowIndx, 1] = s;
                                            }
                                        }
                                    }

                                    resize.set_Value(System.Type.Missing, value);
                                    // Counted once per source row, however many parts it gave.
                                    operation.changedCellsCount++;
                                    value = null;
                                    // Cancelling stops the current area's row loop, and the outer
                                    // loop stops after it.
                                    if (e.Cancel) {
                                        break;
                                    }
                                }
                                finally {
                                    if (curRow != null) {
                                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(curRow);
                                    }
                                    curRow = null;
                                    if (offset != null) {
                                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(offset);
                                    }
                                    offset = null;
                                    if (resize != null) {
                                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(resize);
                                    }
                                    resize = null;
                                    if (previousRows != null) {
                                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(previousRows);
                                    }
                                    previousRows = null;
                                }
                            }
                            if (e.Cancel) {
                                break;
                            }
                        }
                        finally {
                            if (copiedArea != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedArea);
                            }
                            copiedArea = null;
                            if (copiedRows != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedRows);
                            }
                            copiedRows = null;
                            if (copiedColumn != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedColumn);
                            }
                            copiedColumn = null;
                            if (copiedColumns != null) {
                                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedColumns);
                            }
                            copiedColumns = null;
                        }
                    }
                }
                splitResult = null;
            }
            finally {
                if (range != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(range);
                }
                range = null;
                if (copiedRange != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedRange);
                }
                copiedRange = null;
                if (copiedAreas != null) {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(copiedAreas);
                }
                copiedAreas = null;
            }
        }
        /// <summary>
        /// Cuts one cell value into its text parts according to Method. A null value, or a Method
        /// outside the three cases, gives an empty list. Callers treat a single part as not split.
        /// </summary>
        private static System.Collections.Generic.List<string> splitValue(object value, SplitTextOperation operation) {
            var result = new System.Collections.Generic.List<string>();
            if (value == null) {
                return result;
            }
            switch (operation.Method) {
                case SplitMethod.ByCharacter:
                    // With no delimiters the whole text is one part. String.Split given an empty
                    // separator array would break on white space instead.
                    if (operation.Delimiters == null || operation.Delimiters.Length == 0) {
                        result.Add(value.ToString());
                    }
                    else {
                        // Delimiters are whole strings. A text containing none of them gives one
                        // part equal to the text.
                        var splitted = value.ToString().Split(operation.Delimiters, operation.TreatDelimiters ? System.StringSplitOptions.RemoveEmptyEntries : System.StringSplitOptions.None);
                        result.AddRange(splitted);
                    }
                    break;

                // Walks the text left to right, cutting at each mask entry in turn. Example:
                // "12-34/56" with masks "-", "/" and any last entry gives 12, 34 and 56.
                case SplitMethod.ByMask: {
                        var str = value.ToString();
                        var count = operation.Mask.Count;
                        for (var i = 0; i < count; i++) {
                            // Stops once the text is used up. For example, "12-" with masks "-"
                            // and any last entry gives just 12.
                            if (string.IsNullOrEmpty(str)) {
                                break;
                            }
                            var mask = operation.Mask[i];
                            // The last mask entry never separates, and whatever text is left
                            // becomes the final part. With a single entry, the whole text is one
                            // part.
                            if (i + 1 >= count) {
                                result.Add(str);
                                break;
                            }
                            // An empty entry is skipped without making a part, and the next entry
                            // is tried on the same text.
                            if (!string.IsNullOrEmpty(mask)) {
                                var idx = str.IndexOf(mask);
                                // A separator at the very start is dropped as a prefix only before
                                // the first part. After that, it ends the split and keeps the rest
                                // as the last part.
                                if (idx == 0) {
                                    if (result.Count == 0) {
                                        str = str.Substring(mask.Length);
                                    }
                                    else {
                                        result.Add(str);
                                        break;
                                    }
                                }
                                else if (idx == -1) {
                                    result.Add(str);
                                    break;
                                }
                                else {
                                    // The text before the separator becomes a part, and the search
                                    // goes on after the separator.
                                    result.Add(str.Substring(0, idx));
                                    str = str.Substring(idx + mask.Length);
                                }
                            }
                        }
                        break;
                    }
                case SplitMethod.ByStrings: {
                        // Unlike ByCharacter, empty parts are always removed, whatever
                        // TreatDelimiters says.
                        var splitted = value.ToString().Split(operation.Strings, System.StringSplitOptions.RemoveEmptyEntries);
                        result.AddRange(splitted);
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Holds one SplitAreaResult per visible area in area order, skipped areas included, so
        /// Areas[i - 1] matches area i.
        /// </summary>
        internal class SplitResult {
            public System.Collections.Generic.List<SplitAreaResult> Areas { get; set; }
            public SplitResult() {
                Areas = new System.Collections.Generic.List<SplitAreaResult>();
            }
            public void Add(SplitTextOperation.SplitAreaResult areaResult) {
                Areas.Add(areaResult);
            }
        }
        /// <summary>
        /// One SplitAreaRowResult per sheet row of the area's first column, in row order. It stays
        /// empty for a skipped area.
        /// </summary>
        internal class SplitAreaResult {
            public System.Collections.Generic.List<SplitAreaRowResult> Rows { get; set; }
            public SplitAreaResult() {
                Rows = new System.Collections.Generic.List<SplitAreaRowResult>();
            }
            public void AddRow(SplitTextOperation.SplitAreaRowResult rowResult) {
                Rows.Add(rowResult);
            }
        }

        /// <summary>
        /// Parts of one cell in order. The list is empty for an empty cell inside a taller area and
        /// holds one empty text for an empty single cell.
        /// </summary>
        internal class SplitAreaRowResult {
            public System.Collections.Generic.List<string> Values { get; set; }
            public SplitAreaRowResult() {
                Values = new System.Collections.Generic.List<string>();
            }
            public void AddValue(string val) {
                Values.Add(val);
            }
            public void AddValues(System.Collections.Generic.List<string> values) {
                Values.AddRange(values);
            }
        }

        internal enum SplitDirection {
            Columns,
            Rows
        }

        internal enum SplitMethod {
            ByCharacter,
            ByMask,
            ByStrings
        }
    }
}
