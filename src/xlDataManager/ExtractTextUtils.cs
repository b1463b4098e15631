/*
 * Validates and walks Excel ranges for the text tools, and saves and restores AutoFilter criteria
 * around range processing. CheckConditionBeforeRun turns an address string into a range, narrows
 * it to the used range and then to visible cells, and runs the launch-condition checks in stages;
 * it warns the user and returns false at the first failure. ProcessRangeAreas hands each area of a
 * multi-area range to a callback that can stop the walk. ActiveFilters reads the sheet's
 * AutoFilter into ActiveRangeFilter and ActiveColumnFilter snapshots, so Expand can clear the
 * criteria, Collapse can reapply them, and Dispose releases the held range. COM objects obtained
 * along the way are released in finally blocks or right after use.
 */
using at = AddinExpress.AddIns.Templates;
using ml = AddinExpress.AddIns.Templates.Localization;
using socm = AddinExpress.WordBook.Common;
using ui = AddinExpress.AddIns.Templates.Localization.ui;
using tr = AddinExpress.AddIns.XL.Library.TimeResult;
using cl = AddinExpress.Messages.Common;
using xl = AddinExpress.XL;
using msg = AddinExpress.Messages;
using movc = AddinExpress.MSO.MSOVC;
using AddinExpress.AddIns.XL;
using AddinExpress.XL;

using Microsoft.Office.Interop.Excel;

using System;
using System.Collections.Generic;
using AddinExpress.AddIns.Templates.win_dlgs.UserControls;
using AddinExpress.AddIns.Templates;
using System.Drawing;
using AddinExpress.AddIns.Templates.Controls;
using AddinExpress.AddIns.Templates.Localization;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.XL.Controls;
using AddinExpress.AddIns.Common.OfficeTasks.VISIO;
using System.Reflection;
using System.Diagnostics;
using AddinExpress.AddIns.XL.Library;

using frm = System.Windows.Forms;

using u = AddinExpress.AddIns.XL.adxRangeUtils;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common.AddinObjects.XL;
using System.Runtime.InteropServices;
using ab.VendorNativeAPIs;

namespace AddinExpress.AddIns.xlDataManager
{
    [ComVisible(false)]
    internal class ExtractTextUtils
    {
        #region CheckConditionBeforeRun

        /// <summary>
        /// Returns true only when every check passes. Each failure has already shown its own
        /// warning or launch-condition message, so callers only need to stop. rangeText is parsed
        /// using the local address notation.
        /// </summary>
        public static bool CheckConditionBeforeRun(string rangeText, string messageTitle, Icon icon)
        {
            Microsoft.Office.Interop.Excel.Range task_range = null;
            Microsoft.Office.Interop.Excel.Worksheet sheet = null;
            Microsoft.Office.Interop.Excel.Range used_range = null;
            Microsoft.Office.Interop.Excel.Range prev_range = null;

            try
            {
                // Text that does not parse as an address ends here with a warning instead of an
                // exception.
                try
                {
                    task_range = adxRangeUtils.RangeByAddressLocal(rangeText);
                }
                catch
                {
                    AddinExpress.AddIns.Common.Messages.ShowWarning(icon, messages.WarningSelectValidRange, messageTitle);
                    return false;
                }

                // Blank ranges are caught before the used-range intersection, so an all-blank
                // selection gets this warning rather than a launch-condition message.
                if (adxRangeUtils.IsEmptyValuesRange(task_range))
                {
                    AddinExpress.AddIns.Common.Messages.ShowWarning(icon, messages.WarningRangeContainsNOData, messageTitle);
                    return false;
                }

                sheet = task_range.Worksheet;
                used_range = sheet.UsedRange;

                // prev_range keeps the original range so that it can still be released after
                // task_range is replaced by the intersection.
                prev_range = task_range;
                // Limiting the range to UsedRange keeps whole-column or whole-row selections from
                // counting empty cells beyond the data, so the cell-count limits below see only
                // the used part.
                task_range = adxExcelUtils.Application.Intersect(task_range, used_range);


                // This first batch runs before hidden cells are dropped, so the cell-count limits
                // include hidden rows and columns inside the used part.
                if (LaunchConditions.Check(icon, messageTitle, new LaunchConditions.lcKind[] {
                    LaunchConditions.lcKind.InsufficientPermissions
                    , LaunchConditions.lcKind.WorkbookIsReadOnly
                    , LaunchConditions.lcKind.SheetIsProtected
                    , LaunchConditions.lcKind.SheetIsUserInterfaceOnly
                    , LaunchConditions.lcKind.TooManyCellsForTask
                    , LaunchConditions.lcKind.TooManyCellsToProcess
                    , LaunchConditions.lcKind.WorkbookSharedByMultipleUsers
                    , LaunchConditions.lcKind.MultipleCellsInMergedRange },
                    task_range) == LaunchConditions.CheckResult.Failed)
                {
                    return false;
                }

                // In Excel, SpecialCells called on a single cell looks at the sheet's whole used
                // range, so a one-cell range is kept as it is.
                if (adxRangeUtils.CellsCount(task_range) != 1)
                {
                    // The original range is released here because prev_range is about to hold the
                    // intersected range, and only prev_range and task_range are released at the
                    // end.
                    if (prev_range != null)
                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(prev_range);
                    prev_range = task_range;
                    task_range = task_range.SpecialCells(XlCellType.xlCellTypeVisible, Type.Missing);
                }

                // Intersect gives null when the two ranges do not overlap; in that case the
                // remaining checks run on the current selection.
                if (task_range == null)
                    task_range = adxExcelUtils.Application.excelApp.Selection as Microsoft.Office.Interop.Excel.Range;


                // Array formulas are checked on the final range, after hidden cells have been
                // removed.
                if (LaunchConditions.Check(icon, messageTitle, new LaunchConditions.lcKind[] {
                    LaunchConditions.lcKind.RangeArraysNotSupported },
                    task_range) == LaunchConditions.CheckResult.Failed)
                {
                    return false;
                }

                // Merged cells and complex ranges are checked last, also on the final range.
                if (LaunchConditions.Check(icon, messageTitle, new LaunchConditions.lcKind[] {
                    LaunchConditions.lcKind.MergedCells,
                    LaunchConditions.lcKind.ComplexRange },
                    task_range) == LaunchConditions.CheckResult.Failed)
                {
                    return false;
                }

            }
            finally
            {
                // All four references are released here whichever path left the try block,
                // including the early returns.
                if (task_range != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(task_range);
                task_range = null;

                if (sheet != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(sheet);
                sheet = null;

                if (used_range != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(used_range);
                used_range = null;

                if (prev_range != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(prev_range);
                prev_range = null;
            }

            return true;
        }

        #endregion CheckConditionBeforeRun

        public delegate void BeforePrepare();
        public delegate void PrepareRangeArray(int areasCount, int areaNum, ref bool breakProcess);
        /// <summary>
        /// Called by ProcessRangeAreas once per area. areaNum counts from 1 to areasCount, and row
        /// and column give the area's top-left cell. Setting breakProcess to true stops the walk
        /// before the next area.
        /// </summary>
        public delegate void ProcessRangeAreaItem(int areasCount, int areaNum, int rowsCount, int columnsCount, int row, int column, ref Range range, ref bool breakProcess);
        public delegate void BeforeProcess();
        public delegate void ProcessRangeArrayItem(int rowsCount, int columnsCount, int row, int column, bool visible, ref object cellValue, ref bool breakProcess);
        public delegate void CompleteProcessRangeArray(int rowsCount, int columnsCount, object[,] values);

        #region Process Range Areas

        /// <summary>
        /// Returns false only when the callback asked to stop while at least one area remained.
        /// Stopping on the last area still returns true, because the flag is checked at the top of
        /// the next pass. With three areas, a stop at area 2 skips area 3 and returns false.
        /// </summary>
        internal static bool ProcessRangeAreas(Microsoft.Office.Interop.Excel.Range range, ProcessRangeAreaItem callback)
        {
            bool retVal = true;

            Microsoft.Office.Interop.Excel.Areas areas = null;
            try
            {
                areas = range.Areas;
                bool b_break = false;

                // Areas are numbered from 1 in the Excel object model, and count is read once
                // before the loop.
                for (int i = 1, count = areas.Count; i <= count; i++)
                {
                    if (b_break)
                    {
                        retVal = false;
                        break;
                    }
                    Range current_range = null;

                    try
                    {
                        current_range = areas[i] as Range;

                        int rows_count = adxRangeUtils.RowsCount(current_range);
                        int columns_count = adxRangeUtils.ColumnsCount(current_range);
                        int row = current_range.Row;
                        int column = current_range.Column;
                        // The range is passed by ref, so if the callback replaces it, the finally
                        // block releases the replacement rather than the original area.
                        callback(count, i, rows_count, columns_count, row, column, ref current_range, ref b_break);
                    }
                    finally
                    {
                        if (current_range != null)
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(current_range);
                        current_range = null;
                    }
                }
            }
            finally
            {
                if (areas != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areas);
                areas = null;
            }

            return retVal;
        }

        #endregion Process Range Areas

        /// <summary>
        /// Snapshots the AutoFilter that overlaps a range, so its criteria can be cleared while
        /// cells are processed and put back afterwards. It holds at most one entry, because the
        /// constructor reads only the sheet's single AutoFilter.
        /// </summary>
        internal class ActiveFilters
        {
            #region Fields

            private List<ActiveRangeFilter> items;

            #endregion Fields

            #region Constructors

            internal ActiveFilters(Range range)
            {
                Microsoft.Office.Interop.Excel.Worksheet sheet = null;
                Microsoft.Office.Interop.Excel.AutoFilter filter = null;
                Microsoft.Office.Interop.Excel.Range auto_filter = null;

                // Screen updating is switched off only if it was on, and restored only in that
                // case, so a caller that had already disabled it keeps it disabled.
                bool screen_updating = adxExcelUtils.Application.excelApp.ScreenUpdating;

                if (screen_updating)
                    adxExcelUtils.Application.excelApp.ScreenUpdating = false;
                
                try
                {
                    sheet = range.Worksheet;
                    // items is created after Worksheet has been read. If that read throws, items
                    // stays null, which is why the methods below check for null.
                    items = new List<ActiveRangeFilter>();

                    filter = sheet.AutoFilter;
                    if (filter != null)
                    {
                        auto_filter = filter.Range;
                        ActiveRangeFilter active = GetIntersectedFilter(auto_filter, range);
                        if (active != null)
                            items.Add(active);
                    }
                }
                finally
                {
                    if (screen_updating)
                        adxExcelUtils.Application.excelApp.ScreenUpdating = true;

                    if (sheet != null)
                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(sheet);
                    sheet = null;

                    if (filter != null)
                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(filter);
                    filter = null;

                    if (auto_filter != null)
                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(auto_filter);
                    auto_filter = null;

                }
            }

            #endregion Constructors

            #region Methods

            /// <summary>
            /// Each snapshot drops its range here, so this call belongs after the last Expand or
            /// Collapse.
            /// </summary>
            internal void Dispose()
            {
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        item.Dispose();
                    }
                }
            }

            /// <summary>
            /// Clears the criteria of every column that was filtered, so rows hidden by the filter
            /// become visible. Nothing is read back from Excel, so the snapshot taken by the
            /// constructor stays intact for Collapse.
            /// </summary>
            internal void Expand()
            {
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        item.Set(false);
                    }
                }
            }

            /// <summary>
            /// Reapplies the criteria captured at construction to the same columns.
            /// </summary>
            internal void Collapse()
            {
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        item.Set(true);
                    }
                }
            }

            #endregion Methods

            #region Helpers

            /// <summary>
            /// Returns null when there is no filter range or it does not overlap the selection. The
            /// worksheet is taken from the selection, which in the constructor's call lies on the
            /// same sheet as the filter range.
            /// </summary>
            private ActiveRangeFilter GetIntersectedFilter(Range autoFilterRange, Range selection)
            {
                ActiveRangeFilter result = null;

                if (autoFilterRange != null && u.IsIntersected(autoFilterRange, selection))
                {
                    Microsoft.Office.Interop.Excel.Worksheet sheet = null;
                    try
                    {
                        sheet = selection.Worksheet;
                        result = new ActiveRangeFilter(sheet, autoFilterRange);
                    }
                    finally
                    {
                        if (sheet != null)
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(sheet);
                        sheet = null;
                    }
                }

                return result;
            }

            /// <summary>
            /// Calls getFilter for each column filter of the sheet's AutoFilter with its 1-based
            /// position, which is the field number that Range.AutoFilter expects. Each Filter is
            /// released right after its callback, so the callback must copy what it needs instead
            /// of keeping the object.
            /// </summary>
            internal static void EnumFilters(Microsoft.Office.Interop.Excel._Worksheet sheet, Action<Filter, int> getFilter)
            {
                if (sheet != null)
                {
                    AutoFilter auto_filter = sheet.AutoFilter;
                    if (auto_filter != null)
                    {
                        Filters filters = auto_filter.Filters;
                        if (filters != null)
                        {
                            if (filters.Count > 0)
                            {
                                for (int i = 1; i <= filters.Count; i++)
                                {
                                    Filter filter = filters[i];
                                    if (filter != null)
                                    {
                                        getFilter(filter, i);
                                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(filter);
                                    }
                                }
                            }
                            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(filters);
                        }
                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(auto_filter);
                    }
                }
            }

            #endregion Helpers

            /// <summary>
            /// Copies one column's filter state out of a Filter COM object, so the criteria outlive
            /// that object and can be reapplied later.
            /// </summary>
            internal class ActiveColumnFilter
            {
                internal int ID { get; private set; }
                internal bool Active { get; private set; }
                internal bool On { get; private set; }
                internal object Criteria1 { get; private set; }
                internal object Criteria2 { get; private set; }
                internal XlAutoFilterOperator Operator { get; private set; }

                internal ActiveColumnFilter(Filter filter, int id)
                {
                    ID = id;

                    On = filter.On;
                    Criteria1 = Type.Missing;
                    Criteria2 = Type.Missing;

                    // Only columns whose filter is on are recorded as Active, and Set never
                    // touches inactive ones.
                    Active = On;

                    if (Active)
                    {
                        // An operator of zero is stored as xlAnd, which is the value Set later
                        // passes back to AutoFilter.
                        Operator = XlAutoFilterOperator.xlAnd;
                        if (filter.Operator != 0) 
                            Operator = filter.Operator;

                        try
                        {
                            // For a cell-colour filter, Criteria1 is an Interior object. Its Color
                            // is kept instead, so Set passes a plain colour value back together
                            // with the xlFilterCellColor operator.
                            if (Operator == XlAutoFilterOperator.xlFilterCellColor)
                            {
                                Interior interior = filter.Criteria1 as Interior;
                                if (interior != null)
                                {
                                    Criteria1 = interior.Color;
                                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(interior);
                                }
                            }
                            else
                            {
                                Criteria1 = filter.Criteria1;
                            }
                        }
                        catch (Exception)
                        {
                            // When reading a criterion throws, Type.Missing is stored so that the
                            // later AutoFilter call leaves that argument out.
                            Criteria1 = Type.Missing;
                        }

                        try
                        {
                            Criteria2 = filter.Criteria2;
                        }
                        catch (Exception)
                        {
                            Criteria2 = Type.Missing;
                        }
                    }
                }

                /// <summary>
                /// With apply set to true, the saved field, criteria and operator are passed back
                /// to AutoFilter. With apply false, only the field is given, which in Excel shows
                /// all rows for that column.
                /// </summary>
                internal void Set(Range range, bool apply)
                {
                    if (Active)
                    {
                        if (apply)
                        {
                            range.AutoFilter(ID, Criteria1, Operator, Criteria2, Missing.Value);
                        }
                        else
                        {
                            range.AutoFilter(ID, Type.Missing, XlAutoFilterOperator.xlAnd, Type.Missing, Type.Missing);
                        }
                    }
                }
            }

            /// <summary>
            /// Holds the filter range's Cells together with the per-column snapshots of one
            /// AutoFilter.
            /// </summary>
            internal class ActiveRangeFilter
            {
                private Range range;
                private List<ActiveColumnFilter> filters;

                internal ActiveRangeFilter(Worksheet sheet, Range filterRange)
                {
                    // Cells returns a separate Range reference that this object owns and releases
                    // in Dispose; the caller releases filterRange itself.
                    range = filterRange.Cells;
                    filters = new List<ActiveColumnFilter>();

                    Action<Filter, int> action = (Filter f, int id) =>
                    {
                        filters.Add(new ActiveColumnFilter(f, id));
                    };

                    // EnumFilters fills the list through the lambda in Filters order, so each
                    // entry's ID matches its column position in the filter range.
                    ActiveFilters.EnumFilters(sheet, action);
                }

                internal void Set(bool apply)
                {
                    filters.ForEach(f => f.Set(range, apply));
                }

                internal void Dispose()
                {
                    if (range != null)
                        AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(range);
                    range = null;
                }
            }
        }
        /// <summary>
        /// Sets NumberFormat through late binding with an en-US culture, so the format string is
        /// read with en-US rules rather than the user's locale. Any failure is written to the trace
        /// output and not rethrown.
        /// </summary>
        public static void SetNumberFormat(Range range, string format)
        {
            try
            {
                var culture = new System.Globalization.CultureInfo("en-US", false);
                object[] args = { format };
                range.GetType().InvokeMember("NumberFormat",
                    System.Reflection.BindingFlags.SetProperty, null, range, args, culture);
            }
            catch (Exception e)
            {
                Trace.WriteLine(String.Format("SetGeneralFormat: {0}", e.Message));
            }
        }

        /// <summary>
        /// Copies the combo box items in order as strings via ToString; a null item throws.
        /// </summary>
        internal static string[] ComboboxItemsToArray(ComboBox combobox)
        {
            List<object> items = combobox.Items;
            string[] arrayItems = new string[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                arrayItems[i] = items[i].ToString();
            }
            return arrayItems;
        }

        /// <summary>
        /// Applies the same item-to-string conversion to a delimiter combo box.
        /// </summary>
        internal static string[] DelimeterComboboxItemsToArray(ComboBox combobox)
        {
            List<object> items = combobox.Items;
            string[] arrayItems = new string[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                arrayItems[i] = items[i].ToString();
            }
            return arrayItems;
        }
        /// <summary>
        /// Quotes each character of delimiters and joins them with commas, so ";|" becomes ";","|"
        /// with the quotes included. An empty string gives an empty result, and a null argument
        /// throws in the foreach.
        /// </summary>
        public static string GetFormattedDelimitersStr(string delimiters)
        {
            string delimitersString = String.Empty;
            foreach (var delimiter in delimiters)
            {
                string delimiterStr = String.Format("\"{0}\"", delimiter);
                // The accumulated string is empty only before the first delimiter, so commas are
                // added from the second delimiter on.
                delimitersString += String.IsNullOrEmpty(delimitersString) ? delimiterStr : "," + delimiterStr;
            }
            return delimitersString;
        }
    }
}
