// Stand-in for Excel: the interfaces of Excel's interop types (Microsoft.Office.Interop.Excel), with only the
// members the add-in and the stand-ins around it call. The in-memory Excel behind them is in Model*.cs.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Indexed property helper: gives Range[...], Resize[...] and Offset[...] their COM syntax.</summary>
    public partial interface RangeIndexedProperty
    {
        Range this[object a, object b = null] { get; }
    }

    public partial interface _Application
    {
        bool ScreenUpdating { get; set; }
        bool UserControl { get; set; }
        bool DisplayAlerts { get; set; }
        string Version { get; }
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
        object ActiveSheet { get; }
        Window ActiveWindow { get; }
        Windows Windows { get; }
        object Selection { get; }
        bool UseSystemSeparators { get; set; }
        string DecimalSeparator { get; set; }
        string ThousandsSeparator { get; set; }
        XlCutCopyMode CutCopyMode { get; set; }
        RangeIndexedProperty Range { get; }
        Range get_Range(object Cell1, object Cell2 = null);
        /// <summary>
        /// Takes exactly two ranges, and so does Union below; Excel's Intersect and Union also
        /// accept optional further ranges (Arg3 to Arg30), which cannot be passed to this stub.
        /// </summary>
        Range Intersect(Range Arg1, Range Arg2);
        Range Union(Range Arg1, Range Arg2);
    }

    public partial interface Workbooks : IEnumerable
    {
        int Count { get; }
        Workbook this[object Index] { get; }
        Workbook Add(object Template = null);
        /// <summary>
        /// Opens by file name only; Excel's Workbooks.Open also takes optional arguments such as
        /// ReadOnly, Password and UpdateLinks, which this stub has no way to receive.
        /// </summary>
        Workbook Open(string Filename);
        void Close();
    }

    public partial interface Workbook
    {
        string Name { get; }
        bool Date1904 { get; set; }
        bool ReadOnly { get; }
        bool MultiUserEditing { get; }
        Sheets Worksheets { get; }
        Sheets Sheets { get; }
        Sheets Charts { get; }
        object ActiveSheet { get; }
        Windows Windows { get; }
        void Activate();
        void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null);
    }

    public partial interface Sheets : IEnumerable
    {
        int Count { get; }
        object this[object Index] { get; }
        object Add(object Before = null, object After = null, object Count = null, object Type = null);
    }

    public partial interface Windows : IEnumerable
    {
        int Count { get; }
        Window this[object Index] { get; }
    }

    public partial interface Window
    {
        object ActiveSheet { get; }
        XlWindowState WindowState { get; set; }
        void Activate();
    }

    public partial interface _Worksheet
    {
        string Name { get; set; }
        int Index { get; }
        object Parent { get; }
        XlSheetVisibility Visible { get; set; }
        bool ProtectContents { get; }
        Range Cells { get; }
        Range Rows { get; }
        Range Columns { get; }
        Range UsedRange { get; }
        RangeIndexedProperty Range { get; }
        Range get_Range(object Cell1, object Cell2 = null);
        AutoFilter AutoFilter { get; }
        bool AutoFilterMode { get; set; }
        ListObjects ListObjects { get; }
        void Activate();
        void Select(object Replace = null);
        void Copy(object Before = null, object After = null);
        void Delete();
        void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null, object UserInterfaceOnly = null);
        void Unprotect(object Password = null);
    }

    public partial interface Worksheet : _Worksheet
    {
    }

    public partial interface Chart
    {
        string Name { get; set; }
        int Index { get; }
        object Parent { get; }
        void Activate();
        void Delete();
    }

    public partial interface Range : IEnumerable
    {
        Worksheet Worksheet { get; }
        object Parent { get; }
        Areas Areas { get; }
        Range Cells { get; }
        Range Rows { get; }
        Range Columns { get; }
        Range EntireRow { get; }
        Range EntireColumn { get; }
        int Row { get; }
        int Column { get; }
        int Count { get; }
        Range this[object RowIndex, object ColumnIndex = null] { get; }
        RangeIndexedProperty Offset { get; }
        RangeIndexedProperty Resize { get; }
        Range get_Offset(object RowOffset = null, object ColumnOffset = null);
        Range get_Resize(object RowSize = null, object ColumnSize = null);
        string Address { get; }
        string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null);

        object Value { get; set; }
        object get_Value(object RangeValueDataType = null);
        void set_Value(object RangeValueDataType, object value);
        object Formula { get; set; }
        object FormulaR1C1 { get; set; }
        object HasFormula { get; }
        object Text { get; }
        object Hidden { get; set; }
        object Locked { get; set; }

        object NumberFormat { get; set; }
        object HorizontalAlignment { get; set; }
        object VerticalAlignment { get; set; }
        Font Font { get; }
        Interior Interior { get; }
        Borders Borders { get; }
        FormatConditions FormatConditions { get; }
        object MergeCells { get; set; }
        Range MergeArea { get; }
        ListObject ListObject { get; }

        object Select();
        object Activate();
        Range SpecialCells(XlCellType Type, object Value = null);
        object Insert(object Shift = null, object CopyOrigin = null);
        object Copy(object Destination = null);
        object PasteSpecial(XlPasteType Paste = XlPasteType.xlPasteAll, XlPasteSpecialOperation Operation = XlPasteSpecialOperation.xlPasteSpecialOperationNone, object SkipBlanks = null, object Transpose = null);
        object ClearFormats();
        object ClearContents();
        void Merge(object Across = null);
        void UnMerge();
        object AutoFilter(object Field = null, object Criteria1 = null, XlAutoFilterOperator Operator = XlAutoFilterOperator.xlAnd, object Criteria2 = null, object VisibleDropDown = null);
    }

    public partial interface Areas : IEnumerable
    {
        int Count { get; }
        Range this[int Index] { get; }
    }

    public partial interface Font
    {
        object Name { get; set; }
        object Size { get; set; }
        object Bold { get; set; }
        object Italic { get; set; }
        object Underline { get; set; }
        object Strikethrough { get; set; }
        object Superscript { get; set; }
        object Subscript { get; set; }
        object OutlineFont { get; set; }
        object Shadow { get; set; }
        object ColorIndex { get; set; }
        object Color { get; set; }
    }

    public partial interface Interior
    {
        object Pattern { get; set; }
        object Color { get; set; }
        object ColorIndex { get; set; }
    }

    public partial interface Borders
    {
        Border this[XlBordersIndex Index] { get; }
    }

    public partial interface Border
    {
        object LineStyle { get; set; }
    }

    /// <summary>Reached late-bound by the add-in: Count, Item(int) and FormatCondition.Delete() are public on the classes.</summary>
    public partial interface FormatConditions : IEnumerable
    {
        int Count { get; }
        object Item(object Index);
        object Add(XlFormatConditionType Type, object Operator = null, object Formula1 = null, object Formula2 = null);
    }

    public partial interface FormatCondition
    {
        XlFormatConditionType Type { get; }
        void Delete();
    }

    public partial interface AutoFilter
    {
        Range Range { get; }
        Filters Filters { get; }
    }

    public partial interface Filters : IEnumerable
    {
        int Count { get; }
        Filter this[int Index] { get; }
    }

    public partial interface Filter
    {
        bool On { get; }
        XlAutoFilterOperator Operator { get; }
        object Criteria1 { get; }
        object Criteria2 { get; }
    }

    public partial interface ListObjects : IEnumerable
    {
        int Count { get; }
        ListObject this[object Index] { get; }
        ListObject Add(XlListObjectSourceType SourceType = XlListObjectSourceType.xlSrcRange, object Source = null, object LinkSource = null, XlYesNoGuess XlListObjectHasHeaders = XlYesNoGuess.xlGuess, object Destination = null);
    }

    public partial interface ListObject
    {
        string Name { get; set; }
        Range Range { get; }
        Range HeaderRowRange { get; }
        Range DataBodyRange { get; }
        /// <summary>
        /// Read-only here, while Excel's ListObject.ShowHeaders can also be set to show or hide the
        /// table's header row.
        /// </summary>
        bool ShowHeaders { get; }
        object TableStyle { get; set; }
        ListColumns ListColumns { get; }
        ListRows ListRows { get; }
    }

    public partial interface ListColumns : IEnumerable
    {
        int Count { get; }
        ListColumn this[object Index] { get; }
        ListColumn Add(object Position = null);
    }

    public partial interface ListColumn
    {
        /// <summary>
        /// Read-only here, while Excel lets a table column be renamed by setting ListColumn.Name.
        /// </summary>
        string Name { get; }
        Range Range { get; }
    }

    public partial interface ListRows : IEnumerable
    {
        int Count { get; }
        ListRow this[object Index] { get; }
        ListRow Add(object Position = null, object AlwaysInsert = null);
    }

    public partial interface ListRow
    {
        Range Range { get; }
    }

    /// <summary>
    /// These enums name only some of Excel's members, with Excel's values; others, such as
    /// xlCellTypeFormulas in XlCellType, have no name here.
    /// </summary>
    public enum XlCellType { xlCellTypeConstants = 2, xlCellTypeBlanks = 4, xlCellTypeVisible = 12 }
    public enum XlSpecialCellsValue { xlNumbers = 1, xlTextValues = 2, xlLogical = 4, xlErrors = 16 }
    public enum XlAutoFilterOperator { xlAnd = 1, xlOr = 2, xlTop10Items = 3, xlBottom10Items = 4, xlTop10Percent = 5, xlBottom10Percent = 6, xlFilterValues = 7, xlFilterCellColor = 8, xlFilterFontColor = 9, xlFilterIcon = 10, xlFilterDynamic = 11 }
    public enum XlPasteType { xlPasteAll = -4104, xlPasteFormats = -4122, xlPasteValues = -4163 }
    public enum XlPasteSpecialOperation { xlPasteSpecialOperationNone = -4142 }
    public enum XlWindowState { xlMaximized = -4137, xlMinimized = -4140, xlNormal = -4143 }
    public enum XlHAlign { xlHAlignGeneral = 1, xlHAlignLeft = -4131, xlHAlignCenter = -4108, xlHAlignRight = -4152 }
    public enum XlVAlign { xlVAlignBottom = -4107, xlVAlignCenter = -4108, xlVAlignTop = -4160 }
    public enum XlUnderlineStyle { xlUnderlineStyleNone = -4142, xlUnderlineStyleSingle = 2 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }
    public enum XlPattern { xlPatternNone = -4142, xlPatternSolid = 1 }
    public enum XlBordersIndex { xlDiagonalDown = 5, xlDiagonalUp = 6, xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10, xlInsideVertical = 11, xlInsideHorizontal = 12 }
    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }
    public enum XlInsertShiftDirection { xlShiftDown = -4121, xlShiftToRight = -4161 }
    public enum XlInsertFormatOrigin { xlFormatFromLeftOrAbove = 0, xlFormatFromRightOrBelow = 1 }
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }
    public enum XlCutCopyMode { xlCopy = 1, xlCut = 2 }
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlFormatConditionType { xlCellValue = 1, xlExpression = 2 }
    public enum XlListObjectSourceType { xlSrcRange = 1 }
    public enum XlYesNoGuess { xlGuess = 0, xlYes = 1, xlNo = 2 }
}
