// Stand-in for Excel: an in-memory worksheet holding real cells (values, formulas, formats), hidden rows and
// columns, merged areas, conditional formats, tables (ListObjects) and an AutoFilter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>A rectangle of cells, 1-based and inclusive.</summary>
    internal partial struct Rect
    {
        public int R1, C1, R2, C2;

        public Rect(int r1, int c1, int r2, int c2)
        {
            R1 = r1; C1 = c1; R2 = r2; C2 = c2;
        }

        public int Rows { get { return R2 - R1 + 1; } }
        public int Columns { get { return C2 - C1 + 1; } }
        public long CellCount { get { return (long)Rows * Columns; } }
        public bool IsEntireRows { get { return C1 == 1 && C2 == ExcelModel.MaxColumns; } }
        public bool IsEntireColumns { get { return R1 == 1 && R2 == ExcelModel.MaxRows; } }

        public bool Contains(int r, int c) { return r >= R1 && r <= R2 && c >= C1 && c <= C2; }

        public bool Contains(Rect o) { return o.R1 >= R1 && o.R2 <= R2 && o.C1 >= C1 && o.C2 <= C2; }

        public bool Intersect(Rect o, out Rect result)
        {
            result = new Rect(Math.Max(R1, o.R1), Math.Max(C1, o.C1), Math.Min(R2, o.R2), Math.Min(C2, o.C2));
            return result.R1 <= result.R2 && result.C1 <= result.C2;
        }

        /// <summary>Follows an insert of the region's cells, shifting down or right (Excel moves or grows references).</summary>
        public void Shift(Rect region, bool down)
        {
            if (down)
            {
                if (C1 < region.C1 || C2 > region.C2)
                    return;
                if (R1 >= region.R1)
                    R1 = Math.Min(R1 + region.Rows, ExcelModel.MaxRows);
                if (R2 >= region.R1)
                    R2 = Math.Min(R2 + region.Rows, ExcelModel.MaxRows);
            }
            else
            {
                if (R1 < region.R1 || R2 > region.R2)
                    return;
                if (C1 >= region.C1)
                    C1 = Math.Min(C1 + region.Columns, ExcelModel.MaxColumns);
                if (C2 >= region.C1)
                    C2 = Math.Min(C2 + region.Columns, ExcelModel.MaxColumns);
            }
        }
    }

    /// <summary>One cell: a constant value or a formula, and its formats (null = all default).</summary>
    internal sealed partial class Cell
    {
        public object Value;
        public string Formula;
        public Dictionary<string, object> Format;

        public bool IsEmpty { get { return Value == null && Formula == null; } }

        public Cell Clone()
        {
            return new Cell { Value = Value, Formula = Formula, Format = Format == null ? null : new Dictionary<string, object>(Format) };
        }
    }

    public partial class WorksheetClass : Worksheet
    {
        internal readonly WorkbookClass workbook;
        string name;
        internal Dictionary<long, Cell> cells = new Dictionary<long, Cell>();
        internal HashSet<int> hiddenRows = new HashSet<int>(), hiddenColumns = new HashSet<int>();
        internal List<Rect> merges = new List<Rect>();
        internal List<FormatConditionClass> conditions = new List<FormatConditionClass>();
        internal List<ListObjectClass> tables = new List<ListObjectClass>();
        internal AutoFilterClass autoFilter;
        internal bool isProtected;
        internal string password;
        internal RangeClass selection;
        readonly List<WeakReference> live = new List<WeakReference>();
        int liveLimit = 1024;

        internal WorksheetClass(WorkbookClass workbook, string name)
        {
            this.workbook = workbook;
            this.name = name;
            selection = new RangeClass(this, new Rect(1, 1, 1, 1));
        }

        public ApplicationClass Application { get { return workbook.app; } }

        public string Name
        {
            get { return name; }
            set { name = ExcelModel.CheckSheetName(workbook, value, this); }
        }

        public int Index { get { return workbook.sheets.IndexOf(this) + 1; } }
        public object Parent { get { return workbook; } }
        public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;
        public bool ProtectContents { get { return isProtected; } }
        public Range Cells { get { return new RangeClass(this, new Rect(1, 1, ExcelModel.MaxRows, ExcelModel.MaxColumns)); } }
        public Range Rows { get { return new RangeClass(this, new List<Rect> { new Rect(1, 1, ExcelModel.MaxRows, ExcelModel.MaxColumns) }, RangeKind.Rows); } }
        public Range Columns { get { return new RangeClass(this, new List<Rect> { new Rect(1, 1, ExcelModel.MaxRows, ExcelModel.MaxColumns) }, RangeKind.Columns); } }
        public Range UsedRange { get { return new RangeClass(this, usedRect()); } }
        public RangeIndexedProperty Range { get { return new RangeIndexer((a, b) => get_Range(a, b)); } }
        public AutoFilter AutoFilter { get { return autoFilter; } }
        public ListObjects ListObjects { get { return new ListObjectsClass(this); } }

        public bool AutoFilterMode
        {
            get { return autoFilter != null; }
            set
            {
                if (!value && autoFilter != null)
                    autoFilter.remove();
            }
        }

        /// <summary>A range by A1 address ("A1", "$A$1:$B$3", "A:B", "1:3", "A1:A3,C1:C3") or between two cells/ranges.</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            RangeClass first = Cell1 as RangeClass ?? parse(Cell1 as string);
            if (ExcelModel.IsMissing(Cell2))
                return first;
            RangeClass second = Cell2 as RangeClass ?? parse(Cell2 as string);
            if (first.sheet != this || second.sheet != this)
                throw ExcelModel.Error();
            IEnumerable<Rect> all = first.areas.Concat(second.areas);
            return new RangeClass(this, new Rect(all.Min(r => r.R1), all.Min(r => r.C1), all.Max(r => r.R2), all.Max(r => r.C2)));
        }

        public void Activate() { workbook.activateSheet(this); }

        /// <summary>
        /// Replace is ignored, so this only activates the sheet. In Excel, passing False adds the
        /// sheet to the current selection of sheets instead of replacing it.
        /// </summary>
        public void Select(object Replace = null) { workbook.activateSheet(this); }

        /// <summary>Copies the sheet before or after a sheet (named like "Sheet1 (2)") and activates the copy;
        /// with neither, into a new workbook, as Excel does.</summary>
        public void Copy(object Before = null, object After = null)
        {
            object anchor = ExcelModel.IsMissing(Before) ? After : Before;
            WorkbookClass target;
            if (ExcelModel.IsMissing(anchor))
            {
                ApplicationClass app = workbook.app;
                target = new WorkbookClass(app, "Book" + (++app.bookCounter));
                WorksheetClass lone = clone(target, name);
                target.addSheet(lone, 0);
                target.activeSheet = lone;
                app.addNewWorkbook(target);
                return;
            }
            target = anchor is WorksheetClass ? ((WorksheetClass)anchor).workbook : ((ChartClass)anchor).workbook;
            string baseName = Regex.Replace(name, @" \(\d+\)$", "");
            string copyName;
            int n = 1;
            do
            {
                string suffix = " (" + (++n) + ")";
                copyName = (baseName.Length + suffix.Length > 31 ? baseName.Substring(0, 31 - suffix.Length) : baseName) + suffix;
            }
            while (target.nameTaken(copyName, null));
            WorksheetClass copy = clone(target, copyName);
            target.addSheet(copy, target.positionOf(Before, After));
            target.activateSheet(copy);
        }

        /// <summary>
        /// The copy gets no tables and no AutoFilter in this stub. Excel carries both over to the
        /// copied sheet and gives each copied table a new name.
        /// </summary>
        WorksheetClass clone(WorkbookClass target, string copyName)
        {
            WorksheetClass copy = new WorksheetClass(target, copyName);
            copy.cells = cells.ToDictionary(p => p.Key, p => p.Value.Clone());
            copy.hiddenRows = new HashSet<int>(hiddenRows);
            copy.hiddenColumns = new HashSet<int>(hiddenColumns);
            copy.merges = new List<Rect>(merges);
            copy.conditions = conditions.Select(c => c.CloneTo(copy)).ToList();
            copy.isProtected = isProtected;
            copy.password = password;
            copy.selection = new RangeClass(copy, selection.areas.ToList());
            return copy;
        }

        public void Delete() { workbook.deleteSheet(this); }

        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null, object UserInterfaceOnly = null)
        {
            isProtected = ExcelModel.IsMissing(Contents) || Convert.ToBoolean(Contents);
            password = ExcelModel.IsMissing(Password) ? null : Convert.ToString(Password);
        }

        public void Unprotect(object Password = null)
        {
            string given = ExcelModel.IsMissing(Password) ? null : Convert.ToString(Password);
            if (isProtected && !string.IsNullOrEmpty(password) && given != password)
                throw ExcelModel.Error();
            isProtected = false;
            password = null;
        }

        // ---- cell storage ----

        internal static long Key(int row, int column) { return ((long)row << 16) | (uint)column; }
        internal static int RowOf(long key) { return (int)(key >> 16); }
        internal static int ColumnOf(long key) { return (int)(key & 0xFFFF); }

        internal Cell GetCell(int row, int column)
        {
            Cell cell;
            cells.TryGetValue(Key(row, column), out cell);
            return cell;
        }

        internal Cell Touch(int row, int column)
        {
            long key = Key(row, column);
            Cell cell;
            if (!cells.TryGetValue(key, out cell))
                cells[key] = cell = new Cell();
            return cell;
        }

        /// <summary>The cells of a rectangle that exist (have a value, a formula or a format), as (key, cell).</summary>
        internal List<KeyValuePair<long, Cell>> CellsIn(Rect rect)
        {
            List<KeyValuePair<long, Cell>> result = new List<KeyValuePair<long, Cell>>();
            if (rect.CellCount <= cells.Count * 4L)
            {
                for (int r = rect.R1; r <= rect.R2; r++)
                    for (int c = rect.C1; c <= rect.C2; c++)
                    {
                        long key = Key(r, c);
                        Cell cell;
                        if (cells.TryGetValue(key, out cell))
                            result.Add(new KeyValuePair<long, Cell>(key, cell));
                    }
            }
            else
            {
                foreach (KeyValuePair<long, Cell> p in cells)
                    if (rect.Contains(RowOf(p.Key), ColumnOf(p.Key)))
                        result.Add(p);
                result.Sort((a, b) => a.Key.CompareTo(b.Key));
            }
            return result;
        }

        /// <summary>The used range: from the first to the last cell holding a value, a formula or a format.</summary>
        internal Rect usedRect()
        {
            if (cells.Count == 0)
                return new Rect(1, 1, 1, 1);
            int r1 = int.MaxValue, c1 = int.MaxValue, r2 = 0, c2 = 0;
            foreach (long key in cells.Keys)
            {
                int r = RowOf(key), c = ColumnOf(key);
                r1 = Math.Min(r1, r); r2 = Math.Max(r2, r);
                c1 = Math.Min(c1, c); c2 = Math.Max(c2, c);
            }
            return new Rect(r1, c1, r2, c2);
        }

        internal bool IsRowHidden(int row) { return hiddenRows.Contains(row); }
        internal bool IsColumnHidden(int column) { return hiddenColumns.Contains(column); }

        /// <summary>Keeps Range objects alive to Excel's changes: inserted cells move or grow them.</summary>
        internal void register(RangeClass range)
        {
            if (live.Count >= liveLimit)
            {
                live.RemoveAll(w => !w.IsAlive);
                liveLimit = Math.Max(1024, live.Count * 2);
            }
            live.Add(new WeakReference(range));
        }

        /// <summary>Inserts blank cells over the region, shifting the cells there down or right (Range.Insert).</summary>
        internal void insert(Rect region, bool down, bool formatFromLeftOrAbove, ListObjectClass except = null)
        {
            if (isProtected)
                throw ExcelModel.Error();
            Func<int, int, bool> moves = down
                ? (Func<int, int, bool>)((r, c) => c >= region.C1 && c <= region.C2 && r >= region.R1)
                : (r, c) => r >= region.R1 && r <= region.R2 && c >= region.C1;
            int n = down ? region.Rows : region.Columns;
            int limit = down ? ExcelModel.MaxRows : ExcelModel.MaxColumns;
            Dictionary<long, Cell> shifted = new Dictionary<long, Cell>(cells.Count);
            foreach (KeyValuePair<long, Cell> p in cells)
            {
                int r = RowOf(p.Key), c = ColumnOf(p.Key);
                if (moves(r, c))
                {
                    if ((down ? r : c) + n > limit)
                    {
                        if (!p.Value.IsEmpty)
                            throw ExcelModel.Error();
                        continue;
                    }
                    if (down) r += n; else c += n;
                }
                shifted[Key(r, c)] = p.Value;
            }
            cells = shifted;

            if (formatFromLeftOrAbove && (down ? region.R1 > 1 : region.C1 > 1))
            {
                Rect source = down ? new Rect(region.R1 - 1, region.C1, region.R1 - 1, region.C2)
                                   : new Rect(region.R1, region.C1 - 1, region.R2, region.C1 - 1);
                foreach (KeyValuePair<long, Cell> p in CellsIn(source))
                {
                    if (p.Value.Format == null)
                        continue;
                    int r = RowOf(p.Key), c = ColumnOf(p.Key);
                    for (int i = 1; i <= n; i++)
                        Touch(down ? r + i : r, down ? c : c + i).Format = new Dictionary<string, object>(p.Value.Format);
                }
            }

            if (down && region.IsEntireRows)
                hiddenRows = new HashSet<int>(hiddenRows.Select(r => r >= region.R1 ? r + n : r).Where(r => r <= limit));
            if (!down && region.IsEntireColumns)
                hiddenColumns = new HashSet<int>(hiddenColumns.Select(c => c >= region.C1 ? c + n : c).Where(c => c <= limit));
            for (int i = 0; i < merges.Count; i++)
            {
                Rect m = merges[i];
                m.Shift(region, down);
                merges[i] = m;
            }
            foreach (FormatConditionClass f in conditions)
                f.Shift(region, down);
            foreach (ListObjectClass t in tables)
                if (t != except)
                    t.rect.Shift(region, down);
            if (autoFilter != null)
                autoFilter.rect.Shift(region, down);
            foreach (WeakReference w in live)
            {
                RangeClass range = w.Target as RangeClass;
                if (range != null)
                    for (int i = 0; i < range.areas.Count; i++)
                    {
                        Rect a = range.areas[i];
                        a.Shift(region, down);
                        range.areas[i] = a;
                    }
            }
        }
    }

    // ---- AutoFilter ----

    public partial class AutoFilterClass : AutoFilter
    {
        internal readonly WorksheetClass sheet;
        internal Rect rect;
        internal readonly List<FilterClass> filters;

        internal AutoFilterClass(WorksheetClass sheet, Rect rect)
        {
            this.sheet = sheet;
            this.rect = rect;
            filters = Enumerable.Range(0, rect.Columns).Select(i => new FilterClass()).ToList();
        }

        public Range Range { get { return new RangeClass(sheet, rect); } }
        public Filters Filters { get { return new FiltersClass(filters); } }

        /// <summary>Hides the data rows that fail a filter, shows the others.</summary>
        internal void apply()
        {
            for (int r = rect.R1 + 1; r <= rect.R2; r++)
            {
                bool show = true;
                for (int i = 0; i < filters.Count && show; i++)
                    if (filters[i].On)
                        show = filters[i].Matches(sheet, r, rect.C1 + i);
                if (show)
                    sheet.hiddenRows.Remove(r);
                else
                    sheet.hiddenRows.Add(r);
            }
        }

        internal void remove()
        {
            foreach (FilterClass f in filters)
                f.On = false;
            apply();
            sheet.autoFilter = null;
        }
    }

    public partial class FiltersClass : Filters
    {
        readonly List<FilterClass> items;

        internal FiltersClass(List<FilterClass> items) { this.items = items; }

        public int Count { get { return items.Count; } }

        public Filter this[int Index]
        {
            get
            {
                FilterClass f = ExcelModel.At(items, Index);
                if (f == null)
                    throw ExcelModel.Error();
                return f;
            }
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public partial class FilterClass : Filter
    {
        internal object criteria1, criteria2;

        public bool On { get; internal set; }

        /// <summary>0 when a single criterion is set without an operator.</summary>
        public XlAutoFilterOperator Operator { get; internal set; }

        /// <summary>Throws when the filter is off; an Interior for a cell colour filter.</summary>
        public object Criteria1
        {
            get
            {
                if (!On)
                    throw ExcelModel.Error();
                return Operator == XlAutoFilterOperator.xlFilterCellColor ? new FilterInterior(criteria1) : criteria1;
            }
        }

        public object Criteria2
        {
            get
            {
                if (!On || criteria2 == null)
                    throw ExcelModel.Error();
                return criteria2;
            }
        }

        internal bool Matches(WorksheetClass sheet, int row, int column)
        {
            Cell cell = sheet.GetCell(row, column);
            object value = cell == null ? null : cell.Value;
            string text = ExcelModel.DisplayText(sheet, cell);
            switch (Operator)
            {
                case XlAutoFilterOperator.xlFilterCellColor:
                    return Convert.ToDouble(ExcelModel.FormatOf(cell, "Interior.Color")) == Convert.ToDouble(criteria1);
                case XlAutoFilterOperator.xlFilterValues:
                    IEnumerable list = criteria1 as IEnumerable;
                    return list != null && !(criteria1 is string)
                        ? list.Cast<object>().Any(v => string.Equals(Convert.ToString(v, CultureInfo.InvariantCulture), text, StringComparison.OrdinalIgnoreCase))
                        : match(criteria1, value, text);
                case XlAutoFilterOperator.xlOr:
                    return match(criteria1, value, text) || match(criteria2, value, text);
                case XlAutoFilterOperator.xlAnd:
                    return match(criteria1, value, text) && (criteria2 == null || match(criteria2, value, text));
                case 0:
                    return match(criteria1, value, text);
                default:
                    // Other operators, such as the top-ten, percent and dynamic filters, are not
                    // evaluated in this stub, so every row passes them. Excel applies them and
                    // hides the rows that fail.
                    return true;
            }
        }

        /// <summary>One criterion: "=x", "&lt;&gt;x", "&gt;5", "&lt;=5"... or plain "x" (equals); * and ? are wildcards.</summary>
        static bool match(object criterion, object value, string text)
        {
            string s = Convert.ToString(criterion, CultureInfo.InvariantCulture) ?? "";
            string op = "=";
            foreach (string candidate in new[] { "<>", ">=", "<=", "=", ">", "<" })
                if (s.StartsWith(candidate))
                {
                    op = candidate;
                    s = s.Substring(candidate.Length);
                    break;
                }
            int cmp;
            double number;
            if ((value is double || value is decimal) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                cmp = Convert.ToDouble(value).CompareTo(number);
            else if (op == "=" || op == "<>")
            {
                bool equal = s.Length == 0 ? text.Length == 0
                    : Regex.IsMatch(text, "^" + Regex.Escape(s).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return op == "=" ? equal : !equal;
            }
            else
                cmp = string.Compare(text, s, StringComparison.OrdinalIgnoreCase);
            switch (op)
            {
                case "=": return cmp == 0;
                case "<>": return cmp != 0;
                case ">": return cmp > 0;
                case ">=": return cmp >= 0;
                case "<": return cmp < 0;
                default: return cmp <= 0;
            }
        }
    }

    /// <summary>The Interior a cell colour filter gives as Criteria1.</summary>
    public partial class FilterInterior : Interior
    {
        internal FilterInterior(object color) { Color = color; }

        public object Pattern { get; set; } = (int)XlPattern.xlPatternSolid;
        public object Color { get; set; }
        public object ColorIndex { get; set; } = (int)XlColorIndex.xlColorIndexNone;
    }

    // ---- Tables ----

    public partial class ListObjectsClass : ListObjects
    {
        readonly WorksheetClass sheet;

        internal ListObjectsClass(WorksheetClass sheet) { this.sheet = sheet; }

        public int Count { get { return sheet.tables.Count; } }

        public ListObject this[object Index]
        {
            get
            {
                string name = Index as string;
                ListObjectClass t = name != null
                    ? sheet.tables.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))
                    : ExcelModel.At(sheet.tables, Convert.ToInt32(Index));
                if (t == null)
                    throw ExcelModel.Error();
                return t;
            }
        }

        /// <summary>Makes a table of the source range (its first row is the header unless xlNo).</summary>
        public ListObject Add(XlListObjectSourceType SourceType = XlListObjectSourceType.xlSrcRange, object Source = null, object LinkSource = null, XlYesNoGuess XlListObjectHasHeaders = XlYesNoGuess.xlGuess, object Destination = null)
        {
            RangeClass source = Source as RangeClass;
            if (source == null || source.sheet != sheet)
                throw ExcelModel.Error();
            // In this stub a single-cell source takes the whole used range. Excel instead expands
            // such a cell to its current region, the block of filled cells around it.
            Rect rect = source.CellCount == 1 ? sheet.usedRect() : source.areas[0];
            Rect overlap;
            if (sheet.tables.Any(t => t.rect.Intersect(rect, out overlap)))
                throw ExcelModel.Error();
            WorkbookClass wb = sheet.workbook;
            // This stub treats xlGuess the same as a header row. Excel looks at the data to decide
            // whether the first row holds headers.
            ListObjectClass table = new ListObjectClass(sheet, rect, XlListObjectHasHeaders != XlYesNoGuess.xlNo)
            {
                Name = "Table" + (++wb.tableCounter)
            };
            if (table.ShowHeaders)
                for (int c = rect.C1; c <= rect.C2; c++)
                {
                    Cell cell = sheet.GetCell(rect.R1, c);
                    if (cell == null || cell.IsEmpty)
                        sheet.Touch(rect.R1, c).Value = "Column" + (c - rect.C1 + 1);
                }
            sheet.tables.Add(table);
            return table;
        }

        public IEnumerator GetEnumerator() { return sheet.tables.ToList().GetEnumerator(); }
    }

    public partial class ListObjectClass : ListObject
    {
        internal readonly WorksheetClass sheet;
        internal Rect rect;

        internal ListObjectClass(WorksheetClass sheet, Rect rect, bool showHeaders)
        {
            this.sheet = sheet;
            this.rect = rect;
            ShowHeaders = showHeaders;
        }

        public string Name { get; set; }
        /// <summary>
        /// ShowHeaders is read-only here. In Excel it can also be set, which hides or shows the
        /// table's header row.
        /// </summary>
        public bool ShowHeaders { get; }
        public object TableStyle { get; set; } = "TableStyleMedium2";
        public Range Range { get { return new RangeClass(sheet, rect); } }
        public Range HeaderRowRange { get { return ShowHeaders ? new RangeClass(sheet, new Rect(rect.R1, rect.C1, rect.R1, rect.C2)) : null; } }
        internal int dataRow { get { return rect.R1 + (ShowHeaders ? 1 : 0); } }
        public Range DataBodyRange { get { return rect.R2 < dataRow ? null : new RangeClass(sheet, new Rect(dataRow, rect.C1, rect.R2, rect.C2)); } }
        public ListColumns ListColumns { get { return new ListColumnsClass(this); } }
        public ListRows ListRows { get { return new ListRowsClass(this); } }
    }

    public partial class ListColumnsClass : ListColumns
    {
        readonly ListObjectClass table;

        internal ListColumnsClass(ListObjectClass table) { this.table = table; }

        public int Count { get { return table.rect.Columns; } }

        public ListColumn this[object Index]
        {
            get
            {
                // Only a number is accepted here, so a column name fails to convert. Excel's
                // ListColumns also accepts the column's name as the index.
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > Count)
                    throw ExcelModel.Error();
                return new ListColumnClass(table, i);
            }
        }

        /// <summary>Inserts a table column at Position (at the end when missing), shifting the cells of the table's rows right.</summary>
        public ListColumn Add(object Position = null)
        {
            int position = ExcelModel.IsMissing(Position) ? Count + 1 : Convert.ToInt32(Position);
            if (position < 1 || position > Count + 1)
                throw ExcelModel.Error();
            Rect before = table.rect;
            int column = before.C1 + position - 1;
            table.sheet.insert(new Rect(before.R1, column, before.R2, column), false, true, table);
            table.rect = new Rect(before.R1, before.C1, before.R2, before.C2 + 1);
            if (table.ShowHeaders)
            {
                int n = position;
                HashSet<string> names = new HashSet<string>(Enumerable.Range(1, Count).Select(i => new ListColumnClass(table, i).Name), StringComparer.OrdinalIgnoreCase);
                while (names.Contains("Column" + n))
                    n++;
                table.sheet.Touch(before.R1, column).Value = "Column" + n;
            }
            return new ListColumnClass(table, position);
        }

        public IEnumerator GetEnumerator()
        {
            return Enumerable.Range(1, Count).Select(i => new ListColumnClass(table, i)).ToList().GetEnumerator();
        }
    }

    public partial class ListColumnClass : ListColumn
    {
        readonly ListObjectClass table;
        readonly int index;

        internal ListColumnClass(ListObjectClass table, int index)
        {
            this.table = table;
            this.index = index;
        }

        /// <summary>
        /// Name is read-only here. In Excel, setting Name renames the column by rewriting its
        /// header cell.
        /// </summary>
        public string Name
        {
            get
            {
                Cell cell = table.ShowHeaders ? table.sheet.GetCell(table.rect.R1, table.rect.C1 + index - 1) : null;
                return cell == null || cell.Value == null ? "Column" + index : Convert.ToString(cell.Value, CultureInfo.InvariantCulture);
            }
        }

        public Range Range
        {
            get
            {
                int c = table.rect.C1 + index - 1;
                return new RangeClass(table.sheet, new Rect(table.rect.R1, c, table.rect.R2, c));
            }
        }
    }

    public partial class ListRowsClass : ListRows
    {
        readonly ListObjectClass table;

        internal ListRowsClass(ListObjectClass table) { this.table = table; }

        public int Count { get { return table.rect.R2 - table.dataRow + 1; } }

        public ListRow this[object Index]
        {
            get
            {
                int i = Convert.ToInt32(Index);
                if (i < 1 || i > Count)
                    throw ExcelModel.Error();
                return new ListRowClass(table, i);
            }
        }

        /// <summary>Inserts a table row at Position (at the end when missing), shifting the cells of the table's columns down.</summary>
        public ListRow Add(object Position = null, object AlwaysInsert = null)
        {
            // AlwaysInsert is ignored here, so the cells below the table always shift down. In
            // Excel, when AlwaysInsert is False and the row under the table is empty, the table
            // grows into that row without shifting anything.
            int position = ExcelModel.IsMissing(Position) ? Count + 1 : Convert.ToInt32(Position);
            if (position < 1 || position > Count + 1)
                throw ExcelModel.Error();
            Rect before = table.rect;
            int row = table.dataRow + position - 1;
            table.sheet.insert(new Rect(row, before.C1, row, before.C2), true, true, table);
            table.rect = new Rect(before.R1, before.C1, before.R2 + 1, before.C2);
            return new ListRowClass(table, position);
        }

        public IEnumerator GetEnumerator()
        {
            return Enumerable.Range(1, Count).Select(i => new ListRowClass(table, i)).ToList().GetEnumerator();
        }
    }

    public partial class ListRowClass : ListRow
    {
        readonly ListObjectClass table;
        readonly int index;

        internal ListRowClass(ListObjectClass table, int index)
        {
            this.table = table;
            this.index = index;
        }

        public Range Range
        {
            get
            {
                int r = table.dataRow + index - 1;
                return new RangeClass(table.sheet, new Rect(r, table.rect.C1, r, table.rect.C2));
            }
        }
    }
}
