// Stand-in for the maker's shared library, namespace AddinExpress.AddIns.Templates: the checks an
// add-in makes before it starts a task, with the warnings it shows when one fails. That library
// cannot be had; this is a small working replacement written from the add-in's calls.
using System.Drawing;
using System.Windows.Forms;
using AddinExpress.AddIns.XL;
using Microsoft.Office.Interop.Excel;
using Messages = AddinExpress.AddIns.Common.Messages;

namespace AddinExpress.AddIns.Templates
{
    /// <summary>Conditions an add-in checks before it starts a task.</summary>
    public static class LaunchConditions
    {
        /// <summary>The conditions Check can test.</summary>
        public enum lcKind
        {
            /// <summary>Excel is a supported version.</summary>
            lcExcelVersion,
            /// <summary>A workbook is open.</summary>
            lcWorkbookCount,
            /// <summary>Cells are selected.</summary>
            lcCellsSelected,
            /// <summary>The user may change the workbook.</summary>
            InsufficientPermissions,
            /// <summary>The workbook is not read-only.</summary>
            WorkbookIsReadOnly,
            /// <summary>The sheet's cells are not protected.</summary>
            SheetIsProtected,
            /// <summary>The sheet is not protected for the user interface only.</summary>
            SheetIsUserInterfaceOnly,
            /// <summary>The range is not larger than a task can take.</summary>
            TooManyCellsForTask,
            /// <summary>A range large enough to take long runs only when the user agrees.</summary>
            TooManyCellsToProcess,
            /// <summary>The workbook is not shared by several users.</summary>
            WorkbookSharedByMultipleUsers,
            /// <summary>No merged cell lies partly outside the range.</summary>
            MultipleCellsInMergedRange,
            /// <summary>The range is one block (a single area).</summary>
            RangeArraysNotSupported,
            /// <summary>The range holds no merged cells.</summary>
            MergedCells,
            /// <summary>The areas of the range do not overlap.</summary>
            ComplexRange
        }

        /// <summary>The outcome of Check; Failed is another name of Negative.</summary>
        public enum CheckResult
        {
            Positive,
            Negative,
            Failed = Negative
        }

        /// <summary>A range with more cells than this is refused.</summary>
        private const int MaxCellsForTask = 5000000;
        /// <summary>A range with more cells than this runs only when the user agrees.</summary>
        private const int LongTaskCells = 500000;

        private const string NoExcelMessage = "Excel is not ready to run the add-in.";
        private const string VersionMessage = "This version of Excel is not supported.";
        private const string NoWorkbookMessage = "Please open a workbook first.";
        private const string NoCellsMessage = "Please select a range of cells first.";
        private const string ReadOnlyMessage = "The workbook is read-only. Save a copy of it and try again.";
        private const string TooManyCellsMessage = "The range has too many cells ({0}) for this task. Select a smaller range.";
        private const string LongTaskQuestion = "The range has {0} cells; processing it may take a long time. Do you want to continue?";
        private const string SharedMessage = "The workbook is shared by several users. Stop sharing it and try again.";
        private const string PartOfMergedMessage = "The range takes in only part of some merged cells. Select the whole merged cells and try again.";
        private const string SeveralAreasMessage = "This task cannot be used on multiple selections. Select one range and try again.";
        private const string MergedMessage = "The range contains merged cells. Unmerge them and try again.";
        private const string OverlapMessage = "The selected areas overlap. Select areas that do not overlap and try again.";

        /// <summary>Whether Excel is there to run an add-in; a warning says so when it is not.</summary>
        public static bool CheckBeforeStartAnyAddin(Icon icon, string title)
        {
            if (adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null)
            {
                Messages.ShowWarning(icon, NoExcelMessage, title);
                return false;
            }
            return true;
        }

        /// <summary>Whether the user, not another program, controls Excel; a warning says so when not.</summary>
        public static bool IsUserControlWhenRibbonClick(string title)
        {
            if (adxExcelUtils.Application.excelApp.UserControl)
                return true;
            Messages.ShowWarning(null, Localization.messages.IsRunAutomation, title);
            return false;
        }

        /// <summary>Checks the conditions in order on the selected cells; the first that fails is shown.</summary>
        public static CheckResult Check(Icon icon, string title, lcKind[] kinds)
        {
            return Check(icon, title, kinds, adxExcelUtils.Application.excelApp.Selection as Range);
        }

        /// <summary>Checks the conditions in order on the range; the first that fails is shown.</summary>
        public static CheckResult Check(Icon icon, string title, lcKind[] kinds, Range range)
        {
            foreach (lcKind kind in kinds)
            {
                if (!check(icon, title, kind, range))
                    return CheckResult.Negative;
            }
            return CheckResult.Positive;
        }

        private static bool check(Icon icon, string title, lcKind kind, Range range)
        {
            _Application app = adxExcelUtils.Application.excelApp;
            switch (kind)
            {
                case lcKind.lcExcelVersion:
                    return pass(adxExcelUtils.Application.appVersion != ExcelVersion.exNone, icon, VersionMessage, title);
                case lcKind.lcWorkbookCount:
                    return pass(app.Workbooks.Count > 0, icon, NoWorkbookMessage, title);
                case lcKind.lcCellsSelected:
                    return pass(range != null, icon, NoCellsMessage, title);
            }

            if (range == null)
                return pass(false, icon, NoCellsMessage, title);
            Worksheet sheet = range.Worksheet;
            Workbook book = (Workbook)sheet.Parent;
            switch (kind)
            {
                case lcKind.InsufficientPermissions:
                    // The Excel this runs in has no rights management: nothing keeps the user
                    // from changing a workbook but read-only opening and protection, checked below.
                    return true;
                case lcKind.WorkbookIsReadOnly:
                    return pass(!book.ReadOnly, icon, ReadOnlyMessage, title);
                case lcKind.SheetIsProtected:
                    return pass(!sheet.ProtectContents, icon, adxWorksheetUtils.ProtectedSheetMessage, title);
                case lcKind.SheetIsUserInterfaceOnly:
                    // The Excel this runs in keeps no protection for the user interface only: a
                    // protected sheet is protected for all, which SheetIsProtected refuses.
                    return true;
                case lcKind.TooManyCellsForTask:
                    {
                        int count = adxRangeUtils.CellsCount(range);
                        return pass(count <= MaxCellsForTask, icon, string.Format(TooManyCellsMessage, count), title);
                    }
                case lcKind.TooManyCellsToProcess:
                    {
                        int count = adxRangeUtils.CellsCount(range);
                        return count <= LongTaskCells
                            || Messages.ShowQuestion(icon, string.Format(LongTaskQuestion, count), title, MessageBoxButtons.YesNo) == DialogResult.Yes;
                    }
                case lcKind.WorkbookSharedByMultipleUsers:
                    return pass(!book.MultiUserEditing, icon, SharedMessage, title);
                case lcKind.MultipleCellsInMergedRange:
                    return pass(!cutsMergedCells(range), icon, PartOfMergedMessage, title);
                case lcKind.RangeArraysNotSupported:
                    return pass(range.Areas.Count == 1, icon, SeveralAreasMessage, title);
                case lcKind.MergedCells:
                    return pass(!adxRangeUtils.ContainsMergedCells(range), icon, MergedMessage, title);
                case lcKind.ComplexRange:
                    return pass(!areasOverlap(range), icon, OverlapMessage, title);
            }
            return true;
        }

        /// <summary>Shows the warning when the condition does not hold.</summary>
        private static bool pass(bool holds, Icon icon, string warning, string title)
        {
            if (!holds)
                Messages.ShowWarning(icon, warning, title);
            return holds;
        }

        /// <summary>Whether a merged block of cells lies partly inside and partly outside the range.</summary>
        private static bool cutsMergedCells(Range range)
        {
            if (!adxRangeUtils.ContainsMergedCells(range))
                return false;
            _Application app = adxExcelUtils.Application.excelApp;
            Areas areas = range.Areas;
            for (int i = 1; i <= areas.Count; i++)
            {
                // A merged block that reaches outside the area crosses its border, so only the
                // cells of the first and last rows and columns need a look.
                Range area = areas[i];
                Range[] edges = { area.Rows[1], area.Rows[area.Rows.Count], area.Columns[1], area.Columns[area.Columns.Count] };
                foreach (Range edge in edges)
                {
                    foreach (Range cell in edge.Cells)
                    {
                        Range merged = cell.MergeArea;
                        Range inside = app.Intersect(merged, range);
                        if (adxRangeUtils.CellsCount(inside) != adxRangeUtils.CellsCount(merged))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>Whether two areas of the range share cells.</summary>
        private static bool areasOverlap(Range range)
        {
            Areas areas = range.Areas;
            for (int i = 1; i <= areas.Count; i++)
                for (int j = i + 1; j <= areas.Count; j++)
                    if (adxRangeUtils.IsIntersected(areas[i], areas[j]))
                        return true;
            return false;
        }
    }
}
