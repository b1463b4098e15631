using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Controllers;
using AddinExpress.AddIns.Templates;
using AddinExpress.AddIns.XL;
using Excel = Microsoft.Office.Interop.Excel;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// The engine shared by the direct-run ribbon commands and the pane tools. A run goes:
    /// CheckConditionBeforeRun (fixes the source range), BackupWorksheetCall, DoRun, TryDeleteBackup
    /// when nothing changed, then Release and BackupSheetName = "" to get ready for the next run.
    /// </summary>
    [ComVisible(false)]
    internal class DataManager
    {
        private Excel._Application excelApp;
        private Excel.Range sourceRange;
        private Excel.Worksheet backupSheet;

        private int sourceCellsCount;
        private int changedCellsCount;
        private string warning = string.Empty;
        private string backupSheetName = string.Empty;

        /// <summary>
        /// xlApp may be null (the add-in started under automation); the callers check that first.
        /// </summary>
        internal DataManager(Excel._Application xlApp)
        {
            this.excelApp = xlApp;
        }

        internal Excel._Application ExcelApp { get { return this.excelApp; } }

        /// <summary>
        /// Cells in the range fixed by the last CheckConditionBeforeRun (its visible cells).
        /// </summary>
        internal int SourceCellsCount { get { return this.sourceCellsCount; } }

        /// <summary>
        /// Cells that the last DoRun changed and wrote.
        /// </summary>
        internal int ChangedCellsCount { get { return this.changedCellsCount; } }

        /// <summary>
        /// What the callers add below their result message; empty when every write went through.
        /// </summary>
        internal string Warning { get { return this.warning; } }

        /// <summary>
        /// Name of the copy made by BackupWorksheetCall; empty when no backup was made.
        /// </summary>
        internal string BackupSheetName
        {
            get { return this.backupSheetName; }
            set { this.backupSheetName = value; }
        }

        #region CheckConditionBeforeRun

        internal bool CheckConditionBeforeRun(SelectRangeControllerItem item, string title, Icon icon)
        {
            return CheckConditionBeforeRun(item, title, icon, false, false, false);
        }

        internal bool CheckConditionBeforeRun(SelectRangeControllerItem item, string title, Icon icon, bool includeHeaders)
        {
            return CheckConditionBeforeRun(item, title, icon, includeHeaders, false, false);
        }

        /// <summary>
        /// Checks the range chosen in item, warns with title and icon and returns false at the first
        /// failed check. On success the source range is the visible part of the selection within the
        /// used range, and SourceCellsCount its cell count. The flags are passed by the tools that walk
        /// the selection themselves: with emptyCellsToo a selection of empty cells inside the used range
        /// passes (Add Text fills them); the other checks are the same for them.
        /// </summary>
        internal bool CheckConditionBeforeRun(SelectRangeControllerItem item, string title, Icon icon, bool includeHeaders, bool emptyCellsToo, bool flag3)
        {
            releaseSource();

            Excel.Range taskRange = null;
            Excel.Worksheet sheet = null;
            Excel.Range usedRange = null;
            Excel.Range prevRange = null;
            try
            {
                try
                {
                    taskRange = item.SelectedRange.GetRange();
                }
                catch
                {
                    taskRange = null;
                }
                if (taskRange == null)
                {
                    AddinExpress.AddIns.Common.Messages.ShowWarning(icon, Templates.Localization.messages.WarningSelectValidRange, title);
                    return false;
                }

                if (!emptyCellsToo && adxRangeUtils.IsEmptyValuesRange(taskRange))
                {
                    AddinExpress.AddIns.Common.Messages.ShowWarning(icon, Templates.Localization.messages.WarningRangeContainsNOData, title);
                    return false;
                }

                // Trimmed to the used range, so a whole selected column counts only its used cells.
                sheet = taskRange.Worksheet;
                usedRange = sheet.UsedRange;
                prevRange = taskRange;
                taskRange = this.excelApp.Intersect(taskRange, usedRange);
                if (taskRange == null)
                {
                    AddinExpress.AddIns.Common.Messages.ShowWarning(icon, Templates.Localization.messages.WarningRangeContainsNOData, title);
                    return false;
                }

                if (LaunchConditions.Check(icon, title, new LaunchConditions.lcKind[] {
                    LaunchConditions.lcKind.InsufficientPermissions
                    , LaunchConditions.lcKind.WorkbookIsReadOnly
                    , LaunchConditions.lcKind.SheetIsProtected
                    , LaunchConditions.lcKind.SheetIsUserInterfaceOnly
                    , LaunchConditions.lcKind.TooManyCellsForTask
                    , LaunchConditions.lcKind.TooManyCellsToProcess
                    , LaunchConditions.lcKind.WorkbookSharedByMultipleUsers
                    , LaunchConditions.lcKind.MultipleCellsInMergedRange },
                    taskRange) == LaunchConditions.CheckResult.Failed)
                {
                    return false;
                }

                // Hidden rows and columns are left out. SpecialCells is not used on one cell, because
                // Excel then applies it to the whole sheet.
                if (adxRangeUtils.CellsCount(taskRange) != 1)
                {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(prevRange);
                    prevRange = taskRange;
                    taskRange = taskRange.SpecialCells(Excel.XlCellType.xlCellTypeVisible, Type.Missing);
                }
                if (taskRange == null)
                {
                    AddinExpress.AddIns.Common.Messages.ShowWarning(icon, Templates.Localization.messages.WarningRangeContainsNOData, title);
                    return false;
                }

                this.sourceRange = taskRange;
                this.sourceCellsCount = adxRangeUtils.CellsCount(taskRange);
                taskRange = null;
            }
            finally
            {
                if (taskRange != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(taskRange);
                if (prevRange != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(prevRange);
                if (usedRange != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(usedRange);
                if (sheet != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(sheet);
            }

            return true;
        }

        #endregion CheckConditionBeforeRun

        #region Backup

        internal bool BackupWorksheetCall(ProcessAction action, AutoBackupActions backupAction, ref bool backupChecked)
        {
            return BackupWorksheetCall(action, backupAction, ref backupChecked, Common.GetMessageTitle(action), Common.GetCurrentIcon(action));
        }

        /// <summary>
        /// When backupChecked is set, copies the source sheet (the active sheet if no range was
        /// checked) right after itself, keeps the copy's name in BackupSheetName and makes the source
        /// sheet active again. A failed copy is reported and returns false, which stops the run.
        /// Without the check box it returns true and copies nothing.
        /// </summary>
        internal bool BackupWorksheetCall(ProcessAction action, AutoBackupActions backupAction, ref bool backupChecked, string title, Icon icon)
        {
            if (!backupChecked)
            {
                return true;
            }

            Excel.Worksheet sheet = null;
            try
            {
                sheet = this.sourceRange != null ? this.sourceRange.Worksheet : this.excelApp.ActiveSheet as Excel.Worksheet;
                if (sheet == null)
                {
                    return true;
                }

                // Excel activates the copy it makes.
                sheet.Copy(Type.Missing, sheet);
                this.backupSheet = this.excelApp.ActiveSheet as Excel.Worksheet;
                this.backupSheetName = this.backupSheet.Name;
                ((Excel._Worksheet)sheet).Activate();
            }
            catch (Exception ex)
            {
                AddinExpress.AddIns.Common.Messages.ShowWarning(icon, ex.Message, title);
                return false;
            }
            finally
            {
                if (sheet != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(sheet);
            }
            return true;
        }

        /// <summary>
        /// Deletes the backup copy, without Excel's confirmation; a failure leaves the copy in place.
        /// </summary>
        internal void TryDeleteBackup()
        {
            if (this.backupSheet == null || string.IsNullOrEmpty(this.backupSheetName))
            {
                return;
            }

            bool displayAlerts = this.excelApp.DisplayAlerts;
            try
            {
                this.excelApp.DisplayAlerts = false;
                this.backupSheet.Delete();
                this.backupSheetName = string.Empty;
            }
            catch (Exception)
            {
            }
            finally
            {
                this.excelApp.DisplayAlerts = displayAlerts;
                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(this.backupSheet);
                this.backupSheet = null;
            }
        }

        #endregion Backup

        /// <summary>
        /// Passes every cell of the source range, area by area and row by row, through the operations
        /// in list order; each operation reads the cell again, so it sees what the one before wrote. A
        /// cell is counted once, when at least one operation changed it and the write went through.
        /// Cells that could not be written give the Warning. Stops when the progress dialog is
        /// cancelled.
        /// </summary>
        internal void DoRun(List<DataManagerOperation> operations, ProgressValueArgs e)
        {
            this.changedCellsCount = 0;
            this.warning = string.Empty;
            if (this.sourceRange == null || operations == null)
            {
                return;
            }

            e.Text = Localization.messages.CellProcessing;
            bool notWritten = false;

            Excel.Areas areas = this.sourceRange.Areas;
            try
            {
                for (int i = 1, count = areas.Count; i <= count && !e.Cancel; i++)
                {
                    Excel.Range area = areas[i];
                    Excel.Range rows = area.Rows;
                    Excel.Range columns = area.Columns;
                    int rowsCount = rows.Count;
                    int columnsCount = columns.Count;
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(rows);
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(columns);
                    try
                    {
                        for (int row = 1; row <= rowsCount && !e.Cancel; row++)
                        {
                            for (int column = 1; column <= columnsCount && !e.Cancel; column++)
                            {
                                Excel.Range cell = area[row, column] as Excel.Range;
                                try
                                {
                                    bool changed = false;
                                    foreach (DataManagerOperation operation in operations)
                                    {
                                        SetValueResult result = SetValueResult.isOK;
                                        if (operation.Process(cell, ref result))
                                        {
                                            if (result == SetValueResult.isOK)
                                                changed = true;
                                            else
                                                notWritten = true;
                                        }
                                    }
                                    if (changed)
                                    {
                                        this.changedCellsCount++;
                                    }
                                }
                                finally
                                {
                                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(cell);
                                }
                            }
                        }
                    }
                    finally
                    {
                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(area);
                    }
                }
            }
            finally
            {
                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areas);
            }

            if (notWritten)
            {
                this.warning = Localization.messages.SomeCellsNotProcessed;
            }
        }

        /// <summary>
        /// Drops the source range and the backup sheet and clears the counters and the warning for the
        /// next run. BackupSheetName is cleared by the callers.
        /// </summary>
        internal void Release()
        {
            releaseSource();
            if (this.backupSheet != null)
            {
                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(this.backupSheet);
                this.backupSheet = null;
            }
            this.changedCellsCount = 0;
            this.warning = string.Empty;
        }

        private void releaseSource()
        {
            if (this.sourceRange != null)
            {
                AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(this.sourceRange);
                this.sourceRange = null;
            }
            this.sourceCellsCount = 0;
        }
    }
}
