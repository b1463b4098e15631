// Stand-in for the maker's UI library (AddinExpress.AddIns.Controllers): the range picker that ties a task
// pane's range box to the selection in Excel. An item holds a range address; the controller fills its items
// from Excel's selection while the pane is shown and stops following Excel when it is disconnected.
// Addresses are written and resolved with AddinExpress.AddIns.XL.adxRangeUtils, on the Excel of adxExcelUtils.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using AddinExpress.AddIns.XL;
using Microsoft.Office.Interop.Excel;
using WF = System.Windows.Forms;

namespace AddinExpress.AddIns.Controllers
{
    /// <summary>A pane that owns a range picker.</summary>
    public interface ISelectRangeController
    {
        SelectRangeController SelectRangeController { get; }
    }

    /// <summary>
    /// Keeps its items in step with Excel's selection while its parent form is shown and the
    /// controller is enabled.
    /// </summary>
    public class SelectRangeController : Component
    {
        private WF.Control parentForm;
        private ApplicationClass connectedApp;

        public SelectRangeController()
        {
            Items = new List<SelectRangeControllerItem>();
            Enabled = true;
        }

        public List<SelectRangeControllerItem> Items { get; private set; }

        public int InitialDelay { get; set; }
        public bool IsSelectionManagerOnlyForFocused { get; set; }
        public string MessagesTitle { get; set; }

        /// <summary>While false (during a run), the items do not follow Excel's selection.</summary>
        public bool Enabled { get; set; }

        /// <summary>The form of the pane: showing it connects the controller, hiding it disconnects it.</summary>
        public WF.Control ParentForm
        {
            get { return parentForm; }
            set
            {
                if (parentForm != null)
                {
                    parentForm.VisibleChanged -= onParentForm_VisibleChanged;
                }
                parentForm = value;
                if (parentForm != null)
                {
                    parentForm.VisibleChanged += onParentForm_VisibleChanged;
                }
            }
        }

        private void onParentForm_VisibleChanged(object sender, EventArgs e)
        {
            if (parentForm.Visible)
            {
                connect();
            }
            else
            {
                disconnect();
            }
        }

        /// <summary>Starts following Excel's selection and takes the current one.</summary>
        private void connect()
        {
            ApplicationClass app = excelApplication() as ApplicationClass;
            if (app == null || app == connectedApp)
            {
                return;
            }
            disconnect();
            connectedApp = app;
            app.SheetActivate += onExcel_SelectionChange;
            app.WorkbookActivate += onExcel_SelectionChange;
            app.SheetSelectionChange += onExcel_SheetSelectionChange;
            refreshItems();
        }

        /// <summary>Stops following Excel's selection (called by reflection when a pane is hidden).</summary>
        private void disconnect()
        {
            if (connectedApp == null)
            {
                return;
            }
            connectedApp.SheetActivate -= onExcel_SelectionChange;
            connectedApp.WorkbookActivate -= onExcel_SelectionChange;
            connectedApp.SheetSelectionChange -= onExcel_SheetSelectionChange;
            connectedApp = null;
        }

        private void onExcel_SelectionChange(object sheetOrWorkbook)
        {
            refreshItems();
        }

        private void onExcel_SheetSelectionChange(object sheet, Range target)
        {
            refreshItems();
        }

        private void refreshItems()
        {
            if (!Enabled)
            {
                return;
            }
            foreach (SelectRangeControllerItem item in Items)
            {
                if (item.SelectOptions.AutoSelect && item.SelectOptions.SelectionChangeEventEnabled)
                {
                    item.Reset(null);
                }
            }
        }

        internal static _Application excelApplication()
        {
            return adxExcelUtils.Application == null ? null : adxExcelUtils.Application.excelApp;
        }
    }

    /// <summary>How the range box writes an address (AddressOptions: a range on the active sheet).</summary>
    public class AddressOptions
    {
        public bool Absolute { get; set; }
        public bool External { get; set; }
        public bool ShowBookName { get; set; }
    }

    /// <summary>Which ranges an item takes from the selection.</summary>
    public class SelectOptions
    {
        public bool AllowMultiareas { get; set; }
        public bool AutoDetectHeader { get; set; }
        public bool AutoExpand { get; set; }
        /// <summary>The item takes Excel's selection when it is reset.</summary>
        public bool AutoSelect { get; set; }
        /// <summary>The data range is cut to the sheet's used range.</summary>
        public bool CropUsedDataRange { get; set; }
        public bool ExpandIntoSheetUsedRange { get; set; }
        public bool NullNotIntersectedUsedRange { get; set; }
        public bool OneCell { get; set; }
        /// <summary>A selection is cut to its first column.</summary>
        public bool OneColumn { get; set; }
        public bool OnlyCurrentSheet { get; set; }
        public bool OnlyCurrentWorkbook { get; set; }
        public string RangeDialogText { get; set; }
        public string RangeDialogTitle { get; set; }
        /// <summary>The item follows selection changes in Excel.</summary>
        public bool SelectionChangeEventEnabled { get; set; }
    }

    /// <summary>What the range box accepts; an address that does not resolve marks the box as wrong.</summary>
    public class ValidateOptions
    {
        public bool AllowDates { get; set; }
        public string[] AllowedFunctions { get; set; }
        public bool AllowFunctions { get; set; }
        public bool AllowIntegers { get; set; }
        public bool Enabled { get; set; }
        public DateTime MaxDate { get; set; }
        public DateTime MinDate { get; set; }
    }

    /// <summary>The range an item stands for, resolved in Excel on each call.</summary>
    public class SelectedRangeInfo
    {
        private readonly SelectRangeControllerItem item;

        internal SelectedRangeInfo(SelectRangeControllerItem item)
        {
            this.item = item;
        }

        /// <summary>The address with its sheet and workbook; empty when no range is chosen.</summary>
        public string FullAddress { get; internal set; }

        /// <summary>The range, or null when the address is empty or does not resolve.</summary>
        public Range GetRange()
        {
            if (string.IsNullOrEmpty(FullAddress))
            {
                return null;
            }
            try
            {
                return adxRangeUtils.RangeByAddressLocal(FullAddress);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The part of the range that holds data: the range cut to its sheet's used range (with
        /// CropUsedDataRange), or null when they do not meet.
        /// </summary>
        public Range GetDataRange()
        {
            Range range = GetRange();
            if (range == null || !item.SelectOptions.CropUsedDataRange)
            {
                return range;
            }
            return SelectRangeController.excelApplication().Intersect(range, range.Worksheet.UsedRange);
        }

        public Workbook GetWorkbook()
        {
            Range range = GetRange();
            return range == null ? null : range.Worksheet.Parent as Workbook;
        }
    }

    /// <summary>One range box of a range picker: the address it holds and the editor that shows it.</summary>
    public class SelectRangeControllerItem : Component
    {
        private WF.Control rangeEditor;
        private bool showingAddress;

        public SelectRangeControllerItem()
        {
            AddressOptions = new AddressOptions();
            ExternalAddressOptions = new AddressOptions();
            ExternalSheetAddressOptions = new AddressOptions();
            SelectOptions = new SelectOptions();
            ValidateOptions = new ValidateOptions();
            SelectedRange = new SelectedRangeInfo(this) { FullAddress = string.Empty };
        }

        public AddressOptions AddressOptions { get; private set; }
        public AddressOptions ExternalAddressOptions { get; private set; }
        public AddressOptions ExternalSheetAddressOptions { get; private set; }
        public SelectOptions SelectOptions { get; private set; }
        public ValidateOptions ValidateOptions { get; private set; }
        public SelectedRangeInfo SelectedRange { get; private set; }

        public bool IsInitial { get; set; }
        public bool SelectRangeOnFocus { get; set; }
        public bool ShowButtonsOnlyFocused { get; set; }
        public bool ShowExpandRangeButton { get; set; }
        public bool ShowSelectRangeButton { get; set; }

        /// <summary>The box that shows the address; typing an address there chooses that range.</summary>
        public WF.Control RangeEditor
        {
            get { return rangeEditor; }
            set
            {
                if (rangeEditor != null)
                {
                    rangeEditor.TextChanged -= onRangeEditor_TextChanged;
                }
                rangeEditor = value;
                if (rangeEditor != null)
                {
                    rangeEditor.TextChanged += onRangeEditor_TextChanged;
                }
            }
        }

        /// <summary>
        /// Chooses the range at an address written as adxRangeUtils.GetLocalAddress writes it.
        /// </summary>
        /// <param name="address">The address; empty for no range.</param>
        /// <param name="showInEditor">Show the address in the range box.</param>
        /// <param name="selectInExcel">Also select the range in Excel.</param>
        /// <param name="activateEditor">Also move the focus to the range box.</param>
        public void SetAddress(string address, bool showInEditor, bool selectInExcel, bool activateEditor)
        {
            SelectedRange.FullAddress = address ?? string.Empty;
            if (showInEditor)
            {
                showAddress();
            }
            if (selectInExcel)
            {
                Range range = SelectedRange.GetRange();
                if (range != null)
                {
                    range.Select();
                }
            }
            if (activateEditor && rangeEditor != null)
            {
                rangeEditor.Focus();
            }
        }

        /// <summary>
        /// Takes the given range, or Excel's selection when it is null (and AutoSelect is on): cut to
        /// its first column with OneColumn and to its first area without AllowMultiareas.
        /// </summary>
        public void Reset(object range)
        {
            Range source = range as Range;
            if (source == null && SelectOptions.AutoSelect)
            {
                _Application app = SelectRangeController.excelApplication();
                source = app == null ? null : app.Selection as Range;
            }
            string address = string.Empty;
            if (source != null)
            {
                if (!SelectOptions.AllowMultiareas)
                {
                    source = source.Areas[1];
                }
                if (SelectOptions.OneColumn)
                {
                    source = firstColumns(source);
                }
                address = adxRangeUtils.GetLocalAddress(source, true);
            }
            SetAddress(address, true, false, false);
        }

        /// <summary>The data part of the chosen range (see SelectedRangeInfo.GetDataRange).</summary>
        public Range GetDataRange()
        {
            return SelectedRange.GetDataRange();
        }

        /// <summary>The first column of each area of a range.</summary>
        private static Range firstColumns(Range range)
        {
            Range result = null;
            foreach (Range area in range.Areas)
            {
                Range column = area.get_Resize(Type.Missing, 1);
                result = result == null ? column : SelectRangeController.excelApplication().Union(result, column);
            }
            return result;
        }

        private void showAddress()
        {
            if (rangeEditor == null)
            {
                return;
            }
            showingAddress = true;
            try
            {
                rangeEditor.Text = displayAddress();
            }
            finally
            {
                showingAddress = false;
            }
            validate();
        }

        /// <summary>
        /// The address as the range box shows it: written by AddressOptions for a range on the
        /// active sheet, in full otherwise.
        /// </summary>
        private string displayAddress()
        {
            Range range = SelectedRange.GetRange();
            _Application app = SelectRangeController.excelApplication();
            if (range == null || app == null || range.Worksheet != app.ActiveSheet)
            {
                return SelectedRange.FullAddress;
            }
            return range.get_Address(AddressOptions.Absolute, AddressOptions.Absolute, XlReferenceStyle.xlA1, AddressOptions.External);
        }

        private void onRangeEditor_TextChanged(object sender, EventArgs e)
        {
            if (showingAddress)
            {
                return;
            }
            // An address that resolves is kept in full, with its workbook and sheet.
            SelectedRange.FullAddress = rangeEditor.Text;
            Range range = SelectedRange.GetRange();
            if (range != null)
            {
                SelectedRange.FullAddress = adxRangeUtils.GetLocalAddress(range, true);
            }
            validate();
        }

        private void validate()
        {
            AdxControls.TextBox box = rangeEditor as AdxControls.TextBox;
            if (box == null || !ValidateOptions.Enabled)
            {
                return;
            }
            box.ErrorMode = SelectedRange.FullAddress.Length == 0 || SelectedRange.GetRange() != null
                ? AdxControls.TextBoxErrorMode.None
                : AdxControls.TextBoxErrorMode.RedFrame;
        }
    }
}
