// Stand-in for Excel: the in-memory Excel application, its workbooks, windows and sheets collections.
// It raises the application events the way Excel does, as plain .NET events. Cells are in ModelSheet.cs and
// ModelRange.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public partial class ApplicationClass : _Application
    {
        internal readonly List<WorkbookClass> workbooks = new List<WorkbookClass>();
        internal WorkbookClass active;
        internal ProtectedViewWindowClass activeProtectedView;
        internal readonly List<ProtectedViewWindowClass> protectedViews = new List<ProtectedViewWindowClass>();
        internal ClipboardData clipboard;
        internal int bookCounter;

        public event Action<object> SheetActivate, SheetDeactivate;
        public event Action<object, Range> SheetSelectionChange;
        public event Action<Workbook> NewWorkbook, WorkbookOpen, WorkbookActivate, WorkbookDeactivate, WorkbookBeforeClose, WorkbookAfterClose;
        public event Action<Workbook, Window> WindowActivate, WindowDeactivate, WindowResize;
        public event Action<object> ProtectedViewWindowOpen, ProtectedViewWindowActivate, ProtectedViewWindowDeactivate, ProtectedViewWindowBeforeClose;

        public ApplicationClass()
        {
            NumberFormatInfo nf = CultureInfo.CurrentCulture.NumberFormat;
            DecimalSeparator = nf.NumberDecimalSeparator;
            ThousandsSeparator = nf.NumberGroupSeparator;
        }

        public bool ScreenUpdating { get; set; } = true;
        public bool UserControl { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;
        /// <summary>
        /// Always "16.0" here; Excel reports the version of the running application.
        /// </summary>
        public string Version { get { return "16.0"; } }
        public bool UseSystemSeparators { get; set; } = true;
        public string DecimalSeparator { get; set; }
        public string ThousandsSeparator { get; set; }

        public XlCutCopyMode CutCopyMode
        {
            // The getter reports only xlCopy or 0 here; Excel reports xlCut while a cut is waiting
            // to be pasted.
            get { return clipboard == null ? 0 : XlCutCopyMode.xlCopy; }
            set { if (value == 0) clipboard = null; }
        }

        public Workbooks Workbooks { get { return new WorkbooksClass(this); } }
        public Windows Windows { get { return new WindowsClass(workbooks.Select(w => (Window)w.window).ToList()); } }
        public Workbook ActiveWorkbook { get { return activeProtectedView != null ? null : active; } }
        public Window ActiveWindow { get { return activeProtectedView != null || active == null ? null : active.window; } }
        public object ActiveSheet { get { return activeProtectedView != null || active == null ? null : active.activeSheet; } }

        public object Selection
        {
            get
            {
                object sheet = ActiveSheet;
                WorksheetClass ws = sheet as WorksheetClass;
                return ws != null ? ws.selection : sheet;
            }
        }

        public RangeIndexedProperty Range { get { return new RangeIndexer((a, b) => get_Range(a, b)); } }

        /// <summary>A range by A1 address on the active sheet, or on the sheet the address names ("Sheet2!A1").</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            WorksheetClass ws = ActiveSheet as WorksheetClass;
            string text = Cell1 as string;
            if (text != null && text.Contains("!"))
            {
                if (active == null)
                    throw ExcelModel.Error();
                return ExcelModel.ParseExternal(active, text);
            }
            if (ws == null)
                throw ExcelModel.Error();
            return ws.get_Range(Cell1, Cell2);
        }

        public Range Intersect(Range Arg1, Range Arg2)
        {
            RangeClass a = (RangeClass)Arg1, b = (RangeClass)Arg2;
            if (a.sheet != b.sheet)
                throw ExcelModel.Error();
            List<Rect> result = new List<Rect>();
            foreach (Rect x in a.areas)
                foreach (Rect y in b.areas)
                {
                    Rect r;
                    if (x.Intersect(y, out r))
                        result.Add(r);
                }
            return result.Count == 0 ? null : new RangeClass(a.sheet, result);
        }

        public Range Union(Range Arg1, Range Arg2)
        {
            RangeClass a = (RangeClass)Arg1, b = (RangeClass)Arg2;
            if (a.sheet != b.sheet)
                throw ExcelModel.Error();
            return new RangeClass(a.sheet, a.areas.Concat(b.areas).ToList());
        }

        /// <summary>Opens a protected view window (not a workbook): the active window is deactivated.</summary>
        public object OpenProtectedViewWindow()
        {
            ProtectedViewWindowClass pv = new ProtectedViewWindowClass(this);
            protectedViews.Add(pv);
            deactivateCurrent(false);
            activeProtectedView = pv;
            ProtectedViewWindowOpen?.Invoke(pv);
            ProtectedViewWindowActivate?.Invoke(pv);
            return pv;
        }

        /// <summary>Closes a protected view window; the workbook window it covered becomes active again.</summary>
        public void CloseProtectedViewWindow(object window)
        {
            ProtectedViewWindowClass pv = (ProtectedViewWindowClass)window;
            ProtectedViewWindowBeforeClose?.Invoke(pv);
            bool wasActive = activeProtectedView == pv;
            if (wasActive)
                ProtectedViewWindowDeactivate?.Invoke(pv);
            protectedViews.Remove(pv);
            if (wasActive)
            {
                activeProtectedView = null;
                if (active != null)
                    WindowActivate?.Invoke(active, active.window);
            }
        }

        /// <summary>Deactivates the active window (protected view or workbook); with the workbook too if asked.</summary>
        void deactivateCurrent(bool workbookToo)
        {
            if (activeProtectedView != null)
            {
                ProtectedViewWindowDeactivate?.Invoke(activeProtectedView);
                activeProtectedView = null;
            }
            else if (active != null)
            {
                WindowDeactivate?.Invoke(active, active.window);
                if (workbookToo)
                    WorkbookDeactivate?.Invoke(active);
            }
        }

        internal void activateWorkbook(WorkbookClass wb)
        {
            if (wb == active && activeProtectedView == null)
                return;
            if (wb == active)
            {
                deactivateCurrent(false);
                WindowActivate?.Invoke(wb, wb.window);
                return;
            }
            deactivateCurrent(true);
            active = wb;
            WorkbookActivate?.Invoke(wb);
            WindowActivate?.Invoke(wb, wb.window);
        }

        internal WorkbookClass addWorkbook(string name, bool opened)
        {
            WorkbookClass wb = new WorkbookClass(this, name ?? "Book" + (++bookCounter));
            wb.addSheet(new WorksheetClass(wb, "Sheet1"), 0);
            wb.activeSheet = wb.sheets[0];
            workbooks.Add(wb);
            if (opened)
                WorkbookOpen?.Invoke(wb);
            else
                NewWorkbook?.Invoke(wb);
            activateWorkbook(wb);
            return wb;
        }

        internal void closeWorkbook(WorkbookClass wb)
        {
            if (!workbooks.Contains(wb))
                throw ExcelModel.Error();
            WorkbookBeforeClose?.Invoke(wb);
            bool wasActive = wb == active;
            if (wasActive && activeProtectedView == null)
            {
                WindowDeactivate?.Invoke(wb, wb.window);
                WorkbookDeactivate?.Invoke(wb);
            }
            workbooks.Remove(wb);
            if (clipboard != null && clipboard.sheet.workbook == wb)
                clipboard = null;
            if (wasActive)
                active = null;
            WorkbookAfterClose?.Invoke(wb);
            if (wasActive && workbooks.Count > 0)
            {
                active = workbooks[workbooks.Count - 1];
                if (activeProtectedView == null)
                {
                    WorkbookActivate?.Invoke(active);
                    WindowActivate?.Invoke(active, active.window);
                }
            }
        }

        internal void raiseSheetActivate(object sheet, bool activate)
        {
            if (activate)
                SheetActivate?.Invoke(sheet);
            else
                SheetDeactivate?.Invoke(sheet);
        }

        /// <summary>Adds a workbook made elsewhere (a sheet copied to a new workbook) and activates it.</summary>
        internal void addNewWorkbook(WorkbookClass wb)
        {
            workbooks.Add(wb);
            NewWorkbook?.Invoke(wb);
            activateWorkbook(wb);
        }

        internal void raiseSheetSelectionChange(object sheet, Range target)
        {
            SheetSelectionChange?.Invoke(sheet, target);
        }

        internal void raiseWindowResize(WindowClass window)
        {
            WindowResize?.Invoke(window.workbook, window);
        }
    }

    public partial class WorkbooksClass : Workbooks
    {
        readonly ApplicationClass app;

        internal WorkbooksClass(ApplicationClass app) { this.app = app; }

        public int Count { get { return app.workbooks.Count; } }

        public Workbook this[object Index]
        {
            get
            {
                string name = Index as string;
                WorkbookClass wb = name != null
                    ? app.workbooks.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase))
                    : ExcelModel.At(app.workbooks, Convert.ToInt32(Index));
                if (wb == null)
                    throw ExcelModel.Error();
                return wb;
            }
        }

        /// <summary>A new workbook with one worksheet "Sheet1", activated (NewWorkbook, then the activation events).</summary>
        public Workbook Add(object Template = null) { return app.addWorkbook(null, false); }

        /// <summary>Like Add, named after the file and raising WorkbookOpen; nothing is read from disk.</summary>
        public Workbook Open(string Filename) { return app.addWorkbook(System.IO.Path.GetFileName(Filename), true); }

        public void Close()
        {
            foreach (WorkbookClass wb in app.workbooks.ToList())
                wb.Close();
        }

        public IEnumerator GetEnumerator() { return app.workbooks.ToList().GetEnumerator(); }
    }

    public partial class WorkbookClass : Workbook
    {
        internal readonly ApplicationClass app;
        internal readonly List<object> sheets = new List<object>();
        internal object activeSheet;
        internal readonly WindowClass window;
        internal int sheetCounter = 0, chartCounter = 0, tableCounter = 0;

        internal WorkbookClass(ApplicationClass app, string name)
        {
            this.app = app;
            Name = name;
            window = new WindowClass(this);
        }

        public ApplicationClass Application { get { return app; } }
        public string Name { get; internal set; }
        public bool Date1904 { get; set; }
        public bool ReadOnly { get; set; }
        public bool MultiUserEditing { get; set; }
        public Sheets Worksheets { get { return new SheetsClass(this, typeof(WorksheetClass)); } }
        public Sheets Sheets { get { return new SheetsClass(this, null); } }
        public Sheets Charts { get { return new SheetsClass(this, typeof(ChartClass)); } }
        public object ActiveSheet { get { return activeSheet; } }
        public Windows Windows { get { return new WindowsClass(new List<Window> { window }); } }

        public void Activate() { app.activateWorkbook(this); }

        /// <summary>
        /// SaveChanges, Filename and RouteWorkbook are ignored here, and nothing is saved. In
        /// Excel, SaveChanges set to true saves the workbook before it closes, to Filename when one
        /// is given.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) { app.closeWorkbook(this); }

        internal string sheetName(object sheet)
        {
            WorksheetClass ws = sheet as WorksheetClass;
            return ws != null ? ws.Name : ((ChartClass)sheet).Name;
        }

        internal bool nameTaken(string name, object except)
        {
            return sheets.Any(s => s != except && string.Equals(sheetName(s), name, StringComparison.OrdinalIgnoreCase));
        }

        internal void addSheet(object sheet, int position)
        {
            sheets.Insert(position, sheet);
        }

        /// <summary>Makes the sheet active: SheetDeactivate for the old one, SheetActivate for the new one.</summary>
        internal void activateSheet(object sheet)
        {
            if (app.active != this || app.activeProtectedView != null)
                app.activateWorkbook(this);
            if (activeSheet == sheet)
                return;
            object old = activeSheet;
            activeSheet = sheet;
            if (old != null && sheets.Contains(old))
                app.raiseSheetActivate(old, false);
            app.raiseSheetActivate(sheet, true);
        }

        internal void deleteSheet(object sheet)
        {
            if (!sheets.Contains(sheet))
                throw ExcelModel.Error();
            if (sheets.Count(s => s != sheet && ExcelModel.IsVisible(s)) == 0)
                throw ExcelModel.Error();
            int index = sheets.IndexOf(sheet);
            if (activeSheet == sheet)
            {
                object next = sheets.Skip(index + 1).FirstOrDefault(ExcelModel.IsVisible)
                    ?? sheets.Take(index).LastOrDefault(ExcelModel.IsVisible);
                if (app.active == this)
                    app.raiseSheetActivate(sheet, false);
                sheets.Remove(sheet);
                activeSheet = next;
                if (app.active == this)
                    app.raiseSheetActivate(next, true);
            }
            else
                sheets.Remove(sheet);
            if (app.clipboard != null && app.clipboard.sheet == sheet)
                app.clipboard = null;
        }

        /// <summary>Where Before/After place a new sheet; both missing = before the active sheet.</summary>
        internal int positionOf(object Before, object After)
        {
            if (!ExcelModel.IsMissing(Before))
                return sheets.IndexOf(Before);
            if (!ExcelModel.IsMissing(After))
                return sheets.IndexOf(After) + 1;
            return activeSheet == null ? sheets.Count : sheets.IndexOf(activeSheet);
        }

        internal string newSheetName(string prefix, ref int counter)
        {
            string name;
            do
                name = prefix + (++counter);
            while (nameTaken(name, null));
            return name;
        }
    }

    public partial class SheetsClass : Sheets
    {
        readonly WorkbookClass workbook;
        readonly Type kind;

        internal SheetsClass(WorkbookClass workbook, Type kind)
        {
            this.workbook = workbook;
            this.kind = kind;
        }

        List<object> items { get { return workbook.sheets.Where(s => kind == null || s.GetType() == kind).ToList(); } }

        public int Count { get { return items.Count; } }

        public object this[object Index]
        {
            get
            {
                string name = Index as string;
                object sheet = name != null
                    ? items.FirstOrDefault(s => string.Equals(workbook.sheetName(s), name, StringComparison.OrdinalIgnoreCase))
                    : ExcelModel.At(items, Convert.ToInt32(Index));
                if (sheet == null)
                    throw ExcelModel.Error();
                return sheet;
            }
        }

        /// <summary>Adds a worksheet (or a chart sheet on Charts), before the active sheet by default, and activates it.</summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int position = workbook.positionOf(Before, After);
            object sheet = kind == typeof(ChartClass)
                ? (object)new ChartClass(workbook, workbook.newSheetName("Chart", ref workbook.chartCounter))
                : new WorksheetClass(workbook, workbook.newSheetName("Sheet", ref workbook.sheetCounter));
            workbook.addSheet(sheet, position);
            workbook.activateSheet(sheet);
            return sheet;
        }

        /// <summary>Adds a chart sheet to any sheets collection (a sheet that is not a Worksheet).</summary>
        public object AddChart()
        {
            return new SheetsClass(workbook, typeof(ChartClass)).Add();
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public partial class WindowsClass : Windows
    {
        readonly List<Window> items;

        internal WindowsClass(List<Window> items) { this.items = items; }

        public int Count { get { return items.Count; } }

        public Window this[object Index]
        {
            get
            {
                Window w = ExcelModel.At(items, Convert.ToInt32(Index));
                if (w == null)
                    throw ExcelModel.Error();
                return w;
            }
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public partial class WindowClass : Window
    {
        internal readonly WorkbookClass workbook;
        XlWindowState windowState = XlWindowState.xlMaximized;

        internal WindowClass(WorkbookClass workbook) { this.workbook = workbook; }

        public object ActiveSheet { get { return workbook.activeSheet; } }

        /// <summary>Read late-bound by the add-in; setting it raises WindowResize.</summary>
        public XlWindowState WindowState
        {
            get { return windowState; }
            set
            {
                windowState = value;
                workbook.app.raiseWindowResize(this);
            }
        }

        public void Activate() { workbook.Activate(); }
    }

    /// <summary>A protected view window: not a workbook window, its workbook is not in Workbooks.</summary>
    public partial class ProtectedViewWindowClass
    {
        internal readonly ApplicationClass app;

        internal ProtectedViewWindowClass(ApplicationClass app) { this.app = app; }

        public string Caption { get { return "Protected View"; } }
    }

    /// <summary>A chart sheet: a sheet that is not a Worksheet.</summary>
    public partial class ChartClass : Chart
    {
        internal readonly WorkbookClass workbook;
        string name;

        internal ChartClass(WorkbookClass workbook, string name)
        {
            this.workbook = workbook;
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = ExcelModel.CheckSheetName(workbook, value, this); }
        }

        public int Index { get { return workbook.sheets.IndexOf(this) + 1; } }
        public object Parent { get { return workbook; } }
        public void Activate() { workbook.activateSheet(this); }
        public void Delete() { workbook.deleteSheet(this); }
    }

    /// <summary>Shared helpers of the in-memory Excel.</summary>
    internal static partial class ExcelModel
    {
        internal const int MaxRows = 1048576, MaxColumns = 16384;

        /// <summary>The error Excel's interop raises for a failed call.</summary>
        internal static COMException Error()
        {
            // Every failed call in this stub throws this one error. Excel also raises other
            // errors, such as a bad-index error when a collection item does not exist.
            return new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC));
        }

        internal static bool IsMissing(object value)
        {
            return value == null || value is System.Reflection.Missing;
        }

        internal static T At<T>(List<T> items, int index) where T : class
        {
            return index >= 1 && index <= items.Count ? items[index - 1] : null;
        }

        internal static bool IsVisible(object sheet)
        {
            WorksheetClass ws = sheet as WorksheetClass;
            return ws == null || ws.Visible == XlSheetVisibility.xlSheetVisible;
        }

        internal static string CheckSheetName(WorkbookClass wb, string name, object sheet)
        {
            if (string.IsNullOrEmpty(name) || name.Length > 31 || name.IndexOfAny(@":\/?*[]".ToCharArray()) >= 0
                || name.StartsWith("'") || name.EndsWith("'") || wb.nameTaken(name, sheet))
                throw Error();
            return name;
        }

        /// <summary>A range from an address with a sheet part ("Sheet2!A1", "'My sheet'!A1:B2", "[Book1]Sheet1!A1").</summary>
        internal static Range ParseExternal(WorkbookClass wb, string address)
        {
            int bang = address.LastIndexOf('!');
            string sheetPart = address.Substring(0, bang).Trim();
            if (sheetPart.StartsWith("'") && sheetPart.EndsWith("'") && sheetPart.Length >= 2)
                sheetPart = sheetPart.Substring(1, sheetPart.Length - 2).Replace("''", "'");
            if (sheetPart.StartsWith("["))
            {
                int close = sheetPart.IndexOf(']');
                string bookName = sheetPart.Substring(1, close - 1);
                wb = wb.app.workbooks.FirstOrDefault(w => string.Equals(w.Name, bookName, StringComparison.OrdinalIgnoreCase));
                sheetPart = sheetPart.Substring(close + 1);
            }
            WorksheetClass ws = wb == null ? null : wb.sheets.OfType<WorksheetClass>()
                .FirstOrDefault(s => string.Equals(s.Name, sheetPart, StringComparison.OrdinalIgnoreCase));
            if (ws == null)
                throw Error();
            return ws.get_Range(address.Substring(bang + 1));
        }
    }

    /// <summary>Gives the COM indexed-property syntax (Range[...], Resize[...], Offset[...]).</summary>
    internal sealed partial class RangeIndexer : RangeIndexedProperty
    {
        readonly Func<object, object, Range> get;

        internal RangeIndexer(Func<object, object, Range> get) { this.get = get; }

        public Range this[object a, object b = null] { get { return get(a, b); } }
    }
}
