// Stand-in for Excel: Range over the in-memory worksheet (one rectangle or several areas), with values,
// formulas, SpecialCells, Insert, Copy/PasteSpecial of formats, merging, and per-cell formats (number format,
// alignment, Font, Interior, Borders, FormatConditions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>How a range counts and indexes: by cells, or as a Rows or Columns collection.</summary>
    internal enum RangeKind { Cells, Rows, Columns }

    public partial class RangeClass : Range
    {
        internal readonly WorksheetClass sheet;
        internal readonly List<Rect> areas;
        internal readonly RangeKind kind;

        internal RangeClass(WorksheetClass sheet, Rect rect) : this(sheet, new List<Rect> { rect }) { }

        internal RangeClass(WorksheetClass sheet, List<Rect> areas, RangeKind kind = RangeKind.Cells)
        {
            this.sheet = sheet;
            this.areas = areas;
            this.kind = kind;
            sheet.register(this);
        }

        Rect first { get { return areas[0]; } }
        internal long CellCount { get { return areas.Sum(a => a.CellCount); } }

        public ApplicationClass Application { get { return sheet.workbook.app; } }
        public Worksheet Worksheet { get { return sheet; } }
        public object Parent { get { return sheet; } }
        public Areas Areas { get { return new AreasClass(this); } }
        public Range Cells { get { return new RangeClass(sheet, areas.ToList(), RangeKind.Cells); } }
        public Range Rows { get { return new RangeClass(sheet, areas.ToList(), RangeKind.Rows); } }
        public Range Columns { get { return new RangeClass(sheet, areas.ToList(), RangeKind.Columns); } }
        public Range EntireRow { get { return new RangeClass(sheet, areas.Select(a => new Rect(a.R1, 1, a.R2, ExcelModel.MaxColumns)).ToList(), RangeKind.Rows); } }
        public Range EntireColumn { get { return new RangeClass(sheet, areas.Select(a => new Rect(1, a.C1, ExcelModel.MaxRows, a.C2)).ToList(), RangeKind.Columns); } }
        public int Row { get { return first.R1; } }
        public int Column { get { return first.C1; } }

        /// <summary>Cells of all areas; rows or columns of the first area for a Rows or Columns collection.</summary>
        public int Count
        {
            get
            {
                if (kind == RangeKind.Rows)
                    return first.Rows;
                if (kind == RangeKind.Columns)
                    return first.Columns;
                // The count is clamped to int.MaxValue here. Excel raises an overflow error when a
                // range holds more cells than that, as a whole sheet does with 1048576 × 16384 =
                // 17,179,869,184 cells.
                return (int)Math.Min(CellCount, int.MaxValue);
            }
        }

        /// <summary>A cell relative to the top-left of the first area; with one index, the n-th row/column of a
        /// Rows/Columns collection or the n-th cell row by row. Indexes may pass the end of the range.</summary>
        public Range this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                int i = Convert.ToInt32(RowIndex);
                Rect rect;
                if (!ExcelModel.IsMissing(ColumnIndex))
                {
                    int r = first.R1 + i - 1, c = first.C1 + Convert.ToInt32(ColumnIndex) - 1;
                    rect = new Rect(r, c, r, c);
                }
                else if (kind == RangeKind.Rows)
                    rect = new Rect(first.R1 + i - 1, first.C1, first.R1 + i - 1, first.C2);
                else if (kind == RangeKind.Columns)
                    rect = new Rect(first.R1, first.C1 + i - 1, first.R2, first.C1 + i - 1);
                else
                {
                    int w = first.Columns;
                    int r = first.R1 + (int)Math.Floor((i - 1) / (double)w), c = first.C1 + ((i - 1) % w + w) % w;
                    rect = new Rect(r, c, r, c);
                }
                ExcelModel.Check(rect);
                return new RangeClass(sheet, new List<Rect> { rect }, ExcelModel.IsMissing(ColumnIndex) ? kind : RangeKind.Cells);
            }
        }

        public RangeIndexedProperty Offset { get { return new RangeIndexer((a, b) => get_Offset(a, b)); } }
        public RangeIndexedProperty Resize { get { return new RangeIndexer((a, b) => get_Resize(a, b)); } }

        /// <summary>The same areas moved by the offsets (a missing offset is 0).</summary>
        public Range get_Offset(object RowOffset = null, object ColumnOffset = null)
        {
            int dr = ExcelModel.IsMissing(RowOffset) ? 0 : Convert.ToInt32(RowOffset);
            int dc = ExcelModel.IsMissing(ColumnOffset) ? 0 : Convert.ToInt32(ColumnOffset);
            List<Rect> moved = areas.Select(a => new Rect(a.R1 + dr, a.C1 + dc, a.R2 + dr, a.C2 + dc)).ToList();
            moved.ForEach(ExcelModel.Check);
            return new RangeClass(sheet, moved);
        }

        /// <summary>The first area resized from its top-left cell (a missing size keeps the current one).</summary>
        public Range get_Resize(object RowSize = null, object ColumnSize = null)
        {
            int rows = ExcelModel.IsMissing(RowSize) ? first.Rows : Convert.ToInt32(RowSize);
            int columns = ExcelModel.IsMissing(ColumnSize) ? first.Columns : Convert.ToInt32(ColumnSize);
            if (rows < 1 || columns < 1)
                throw ExcelModel.Error();
            Rect rect = new Rect(first.R1, first.C1, first.R1 + rows - 1, first.C1 + columns - 1);
            ExcelModel.Check(rect);
            return new RangeClass(sheet, rect);
        }

        public string Address { get { return get_Address(); } }

        /// <summary>"$A$1:$B$3" (areas joined by ","), "$A:$B" for whole columns, "$1:$3" for whole rows;
        /// External adds "[Book1]Sheet1!".</summary>
        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            bool rowAbs = ExcelModel.IsMissing(RowAbsolute) || Convert.ToBoolean(RowAbsolute);
            bool colAbs = ExcelModel.IsMissing(ColumnAbsolute) || Convert.ToBoolean(ColumnAbsolute);
            Rect origin = ExcelModel.IsMissing(RelativeTo) ? new Rect(1, 1, 1, 1) : ((RangeClass)RelativeTo).first;
            string text = string.Join(",", areas.Select(a => ReferenceStyle == XlReferenceStyle.xlR1C1
                ? ExcelModel.R1C1Address(a, rowAbs, colAbs, origin)
                : ExcelModel.A1Address(a, rowAbs, colAbs)));
            if (!ExcelModel.IsMissing(External) && Convert.ToBoolean(External))
            {
                string prefix = "[" + sheet.workbook.Name + "]" + sheet.Name;
                if (!Regex.IsMatch(sheet.Name, @"^[A-Za-z_][A-Za-z0-9_.]*$") || !Regex.IsMatch(sheet.workbook.Name, @"^[A-Za-z0-9_.]*$"))
                    prefix = "'" + prefix.Replace("'", "''") + "'";
                text = prefix + "!" + text;
            }
            return text;
        }

        // ---- values ----

        /// <summary>Like Excel: null for an empty cell, the value of one cell, or a 1-based object[,] of the
        /// first area's values.</summary>
        public object Value
        {
            get { return get_Value(); }
            set { set_Value(null, value); }
        }

        public object get_Value(object RangeValueDataType = null)
        {
            // RangeValueDataType is ignored here, so every data type reads as plain values. Excel
            // returns an XML Spreadsheet string for xlRangeValueXMLSpreadsheet.
            return read(cell => cell == null ? null : cell.Value, null);
        }

        /// <summary>An object[,] fills the cells from its first element (missing elements give #N/A); one value fills
        /// every cell. A string starting with "=" is a formula, a leading apostrophe keeps the rest as text, other
        /// strings that read as numbers or TRUE/FALSE become numbers or booleans, "" empties the cell.</summary>
        public void set_Value(object RangeValueDataType, object value)
        {
            write(value);
        }

        /// <summary>A cell's formula ("=..."), or its constant as text; an object[,] for several cells.</summary>
        public object Formula
        {
            get { return read(ExcelModel.FormulaText, ""); }
            set { write(value); }
        }

        /// <summary>Stored as written: formulas are not evaluated, so their reference style does not matter.</summary>
        public object FormulaR1C1
        {
            // This reads back the same text as Formula here. Excel converts the formula to R1C1
            // notation, so "=A1" stored in B1 reads as "=RC[-1]".
            get { return read(ExcelModel.FormulaText, ""); }
            set { write(value); }
        }

        /// <summary>true / false, or null when some cells have formulas and others not.</summary>
        public object HasFormula
        {
            get
            {
                long formulas = areas.SelectMany(a => sheet.CellsIn(a)).Count(p => p.Value.Formula != null);
                return formulas == 0 ? false : formulas == CellCount ? (object)true : null;
            }
        }

        /// <summary>The displayed text of the cell(s); null when the cells show different texts.</summary>
        public object Text
        {
            get
            {
                string text = null;
                foreach (Rect a in areas)
                    for (int r = a.R1; r <= a.R2; r++)
                        for (int c = a.C1; c <= a.C2; c++)
                        {
                            // The number format is ignored here, and numbers show with up to 15
                            // significant digits. Excel's Text applies the cell's NumberFormat and
                            // shows #### when the column is too narrow for the result.
                            string t = ExcelModel.DisplayText(sheet, sheet.GetCell(r, c));
                            if (text != null && t != text)
                                return null;
                            text = t;
                        }
                return text;
            }
        }

        object read(Func<Cell, object> get, object empty)
        {
            Rect a = first;
            if (a.CellCount == 1)
                return get(sheet.GetCell(a.R1, a.C1));
            object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { a.Rows, a.Columns }, new[] { 1, 1 });
            if (empty != null)
                for (int r = 1; r <= a.Rows; r++)
                    for (int c = 1; c <= a.Columns; c++)
                        values[r, c] = empty;
            foreach (KeyValuePair<long, Cell> p in sheet.CellsIn(a))
                values[WorksheetClass.RowOf(p.Key) - a.R1 + 1, WorksheetClass.ColumnOf(p.Key) - a.C1 + 1] = get(p.Value);
            return values;
        }

        void write(object value)
        {
            checkUnlocked();
            Array array = value as Array;
            foreach (Rect a in areas.ToList())
                for (int i = 0; i < a.Rows; i++)
                    for (int j = 0; j < a.Columns; j++)
                    {
                        object v = value;
                        if (array != null && array.Rank == 2)
                            v = i < array.GetLength(0) && j < array.GetLength(1)
                                ? array.GetValue(array.GetLowerBound(0) + i, array.GetLowerBound(1) + j) : ExcelModel.ErrorNA;
                        else if (array != null && array.Rank == 1)
                            v = j < array.Length && (i == 0 || a.Rows > 1) ? array.GetValue(array.GetLowerBound(0) + j) : ExcelModel.ErrorNA;
                        ExcelModel.SetCell(sheet, a.R1 + i, a.C1 + j, v);
                    }
        }

        /// <summary>On a protected sheet, locked cells cannot change.</summary>
        void checkUnlocked()
        {
            if (sheet.isProtected && !false.Equals(getFormat("Locked")))
                throw ExcelModel.Error();
        }

        public object ClearContents()
        {
            checkUnlocked();
            foreach (Rect a in areas)
                foreach (KeyValuePair<long, Cell> p in sheet.CellsIn(a))
                {
                    p.Value.Value = null;
                    p.Value.Formula = null;
                    if (p.Value.Format == null)
                        sheet.cells.Remove(p.Key);
                }
            return true;
        }

        // ---- rows and columns ----

        /// <summary>Whether the rows (or, for whole columns / a Columns collection, the columns) are hidden; null when mixed.</summary>
        public object Hidden
        {
            get
            {
                bool rows = byRows;
                int hidden = 0, total = 0;
                foreach (Rect a in areas)
                    for (int i = rows ? a.R1 : a.C1; i <= (rows ? a.R2 : a.C2); i++)
                    {
                        total++;
                        if (rows ? sheet.IsRowHidden(i) : sheet.IsColumnHidden(i))
                            hidden++;
                    }
                return hidden == 0 ? false : hidden == total ? (object)true : null;
            }
            set
            {
                // Any range is accepted here; one that is neither whole columns nor a Columns
                // collection hides its rows. Excel raises an error unless the range covers whole
                // rows or columns.
                bool rows = byRows, hide = Convert.ToBoolean(value);
                HashSet<int> set = rows ? sheet.hiddenRows : sheet.hiddenColumns;
                foreach (Rect a in areas)
                    for (int i = rows ? a.R1 : a.C1; i <= (rows ? a.R2 : a.C2); i++)
                        if (hide)
                            set.Add(i);
                        else
                            set.Remove(i);
            }
        }

        bool byRows
        {
            get { return kind == RangeKind.Rows || first.IsEntireRows || !(kind == RangeKind.Columns || first.IsEntireColumns); }
        }

        /// <summary>Inserts blank cells here, shifting the existing ones down or right (decided from the shape when
        /// Shift is missing); the new cells take the format from the left or above unless CopyOrigin says otherwise.</summary>
        public object Insert(object Shift = null, object CopyOrigin = null)
        {
            bool fromLeftOrAbove = ExcelModel.IsMissing(CopyOrigin) || Convert.ToInt32(CopyOrigin) == (int)XlInsertFormatOrigin.xlFormatFromLeftOrAbove;
            foreach (Rect a in areas.OrderByDescending(a => a.R1).ThenByDescending(a => a.C1).ToList())
            {
                bool down = a.IsEntireRows || (!a.IsEntireColumns && (ExcelModel.IsMissing(Shift)
                    ? a.Columns >= a.Rows : Convert.ToInt32(Shift) == (int)XlInsertShiftDirection.xlShiftDown));
                sheet.insert(a, down, fromLeftOrAbove);
            }
            return true;
        }

        // ---- selection ----

        /// <summary>Activates the sheet (and its workbook) and makes this range the Selection.</summary>
        public object Select()
        {
            // The sheet is activated first here. Excel raises an error when Select is called on a
            // range whose sheet is not the active sheet.
            sheet.workbook.activateSheet(sheet);
            sheet.selection = new RangeClass(sheet, areas.ToList());
            sheet.workbook.app.raiseSheetSelectionChange(sheet, sheet.selection);
            return true;
        }

        /// <summary>
        /// Here Activate always replaces the selection. In Excel, activating a cell inside the
        /// current selection only moves the active cell and keeps the selection.
        /// </summary>
        public object Activate() { return Select(); }

        /// <summary>Visible cells, constants (of the kinds in Value, all when missing) or blanks; on a single cell,
        /// of the used range. Null when no cell is found.</summary>
        public Range SpecialCells(XlCellType Type, object Value = null)
        {
            List<Rect> source = CellCount == 1 ? new List<Rect> { sheet.usedRect() } : areas;
            List<Rect> found = new List<Rect>();
            switch (Type)
            {
                case XlCellType.xlCellTypeVisible:
                    foreach (Rect a in source)
                        foreach (Tuple<int, int> rows in ExcelModel.Runs(a.R1, a.R2, sheet.hiddenRows))
                            foreach (Tuple<int, int> columns in ExcelModel.Runs(a.C1, a.C2, sheet.hiddenColumns))
                                found.Add(new Rect(rows.Item1, columns.Item1, rows.Item2, columns.Item2));
                    break;
                case XlCellType.xlCellTypeConstants:
                    int flags = ExcelModel.IsMissing(Value) ? 23 : Convert.ToInt32(Value);
                    found = ExcelModel.ToRects(source.SelectMany(a => sheet.CellsIn(a))
                        .Where(p => p.Value.Formula == null && p.Value.Value != null && (flags & ExcelModel.KindOf(p.Value.Value)) != 0)
                        .Select(p => p.Key));
                    break;
                case XlCellType.xlCellTypeBlanks:
                    Rect used = sheet.usedRect();
                    List<long> blanks = new List<long>();
                    foreach (Rect a in source)
                    {
                        Rect b;
                        if (a.Intersect(used, out b))
                            for (int r = b.R1; r <= b.R2; r++)
                                for (int c = b.C1; c <= b.C2; c++)
                                {
                                    Cell cell = sheet.GetCell(r, c);
                                    if (cell == null || cell.IsEmpty)
                                        blanks.Add(WorksheetClass.Key(r, c));
                                }
                    }
                    found = ExcelModel.ToRects(blanks);
                    break;
                // Only visible cells, constants and blanks are supported here. Other types, such
                // as formulas or the last cell, throw, whereas Excel handles them.
                default:
                    throw ExcelModel.Error();
            }
            // Null comes back here when nothing is found; Excel raises an error ("No cells were
            // found.") instead.
            return found.Count == 0 ? null : new RangeClass(sheet, found);
        }

        // ---- copy and paste ----

        /// <summary>To Destination when given (values and formats); otherwise onto the clipboard.</summary>
        public object Copy(object Destination = null)
        {
            ClipboardData data = new ClipboardData(sheet, first);
            if (ExcelModel.IsMissing(Destination))
                sheet.workbook.app.clipboard = data;
            else
                ((RangeClass)Destination).paste(data, XlPasteType.xlPasteAll);
            return true;
        }

        /// <summary>Pastes the clipboard's formats, values or both, repeated over the target when it is a
        /// multiple of the copied size.</summary>
        public object PasteSpecial(XlPasteType Paste = XlPasteType.xlPasteAll, XlPasteSpecialOperation Operation = XlPasteSpecialOperation.xlPasteSpecialOperationNone, object SkipBlanks = null, object Transpose = null)
        {
            ClipboardData data = sheet.workbook.app.clipboard;
            if (data == null)
                throw ExcelModel.Error();
            // Operation, SkipBlanks and Transpose are ignored here. Every Paste type other than
            // xlPasteFormats and xlPasteValues pastes values, formulas and formats together. Excel
            // honours all of these, for example adding with xlPasteSpecialOperationAdd or turning
            // rows into columns with Transpose.
            paste(data, Paste);
            return true;
        }

        void paste(ClipboardData data, XlPasteType what)
        {
            checkUnlocked();
            int rows = data.cells.GetLength(0), columns = data.cells.GetLength(1);
            foreach (Rect a in areas.ToList())
            {
                Rect target = a.Rows % rows == 0 && a.Columns % columns == 0 ? a
                    : new Rect(a.R1, a.C1, a.R1 + rows - 1, a.C1 + columns - 1);
                ExcelModel.Check(target);
                for (int r = target.R1; r <= target.R2; r++)
                    for (int c = target.C1; c <= target.C2; c++)
                    {
                        Cell source = data.cells[(r - target.R1) % rows, (c - target.C1) % columns];
                        Cell cell = sheet.Touch(r, c);
                        if (what != XlPasteType.xlPasteFormats)
                        {
                            cell.Value = source == null ? null : source.Value;
                            cell.Formula = source == null ? null : source.Formula;
                        }
                        if (what != XlPasteType.xlPasteValues)
                            cell.Format = source == null || source.Format == null ? null : new Dictionary<string, object>(source.Format);
                        if (cell.IsEmpty && cell.Format == null)
                            sheet.cells.Remove(WorksheetClass.Key(r, c));
                    }
            }
        }

        // ---- formats ----

        /// <summary>Resets every format of the cells (and unmerges them, drops their conditional formats).</summary>
        public object ClearFormats()
        {
            foreach (Rect a in areas)
                foreach (KeyValuePair<long, Cell> p in sheet.CellsIn(a))
                {
                    p.Value.Format = null;
                    if (p.Value.IsEmpty)
                        sheet.cells.Remove(p.Key);
                }
            UnMerge();
            foreach (FormatConditionClass f in sheet.conditions.ToList())
            {
                f.appliesTo.RemoveAll(r => areas.Any(a => a.Contains(r)));
                if (f.appliesTo.Count == 0)
                    sheet.conditions.Remove(f);
            }
            return true;
        }

        public object NumberFormat
        {
            get { return getFormat("NumberFormat"); }
            set { setFormat("NumberFormat", value); }
        }

        public object HorizontalAlignment
        {
            get { return getFormat("HorizontalAlignment"); }
            set { setFormat("HorizontalAlignment", value); }
        }

        public object VerticalAlignment
        {
            get { return getFormat("VerticalAlignment"); }
            set { setFormat("VerticalAlignment", value); }
        }

        public object Locked
        {
            get { return getFormat("Locked"); }
            set { setFormat("Locked", value); }
        }

        public Font Font { get { return new FontClass(this); } }
        public Interior Interior { get { return new InteriorClass(this); } }
        public Borders Borders { get { return new BordersClass(this); } }
        public FormatConditions FormatConditions { get { return new FormatConditionsClass(this); } }

        internal object getFormat(string key) { return ExcelModel.GetFormat(sheet, areas, key); }

        internal void setFormat(string key, object value) { ExcelModel.SetFormat(sheet, areas, key, value); }

        // ---- merged cells ----

        /// <summary>true when all cells are merged, false when none, null when mixed; setting merges or unmerges.</summary>
        public object MergeCells
        {
            get
            {
                long merged = 0;
                foreach (Rect a in areas)
                    foreach (Rect m in sheet.merges)
                    {
                        Rect both;
                        if (a.Intersect(m, out both))
                            merged += both.CellCount;
                    }
                return merged == 0 ? false : merged >= CellCount ? (object)true : null;
            }
            set
            {
                if (Convert.ToBoolean(value))
                    Merge();
                else
                    UnMerge();
            }
        }

        public Range MergeArea
        {
            get
            {
                Rect cell = new Rect(first.R1, first.C1, first.R1, first.C1);
                foreach (Rect m in sheet.merges)
                    if (m.Contains(cell))
                        return new RangeClass(sheet, m);
                return new RangeClass(sheet, cell);
            }
        }

        /// <summary>Merges each area (each row of it with Across); only the top-left value stays.</summary>
        public void Merge(object Across = null)
        {
            bool across = !ExcelModel.IsMissing(Across) && Convert.ToBoolean(Across);
            foreach (Rect a in areas)
            {
                IEnumerable<Rect> parts = across ? Enumerable.Range(a.R1, a.Rows).Select(r => new Rect(r, a.C1, r, a.C2)) : new[] { a };
                foreach (Rect m in parts.Where(m => m.CellCount > 1))
                {
                    Rect overlap;
                    sheet.merges.RemoveAll(x => x.Intersect(m, out overlap));
                    // No prompt is raised here. With DisplayAlerts on, Excel warns that merging
                    // keeps only the upper-left value before it clears the other cells.
                    foreach (KeyValuePair<long, Cell> p in sheet.CellsIn(m))
                        if (p.Key != WorksheetClass.Key(m.R1, m.C1))
                        {
                            p.Value.Value = null;
                            p.Value.Formula = null;
                        }
                    sheet.merges.Add(m);
                }
            }
        }

        public void UnMerge()
        {
            Rect overlap;
            sheet.merges.RemoveAll(m => areas.Any(a => a.Intersect(m, out overlap)));
        }

        /// <summary>The table the top-left cell belongs to, or null.</summary>
        public ListObject ListObject
        {
            get { return sheet.tables.FirstOrDefault(t => t.rect.Contains(first.R1, first.C1)); }
        }

        // ---- AutoFilter ----

        /// <summary>Without Field: turns the sheet's AutoFilter off (or on over this range). With Field: filters that
        /// column of the filter range (no Criteria1 = show all for it) and hides the rows that fail.</summary>
        public object AutoFilter(object Field = null, object Criteria1 = null, XlAutoFilterOperator Operator = XlAutoFilterOperator.xlAnd, object Criteria2 = null, object VisibleDropDown = null)
        {
            AutoFilterClass af = sheet.autoFilter;
            if (ExcelModel.IsMissing(Field))
            {
                if (af != null)
                    af.remove();
                else
                    sheet.autoFilter = new AutoFilterClass(sheet, CellCount == 1 ? sheet.usedRect() : first);
                return true;
            }
            if (af == null)
                sheet.autoFilter = af = new AutoFilterClass(sheet, CellCount == 1 ? sheet.usedRect() : first);
            int index = Convert.ToInt32(Field);
            if (index < 1 || index > af.filters.Count)
                throw ExcelModel.Error();
            FilterClass filter = af.filters[index - 1];
            if (ExcelModel.IsMissing(Criteria1) && Operator == XlAutoFilterOperator.xlAnd)
            {
                filter.On = false;
                filter.Operator = 0;
                filter.criteria1 = filter.criteria2 = null;
            }
            else
            {
                Interior colour = Criteria1 as Interior;
                filter.On = true;
                filter.criteria1 = colour != null ? colour.Color : Criteria1;
                filter.criteria2 = ExcelModel.IsMissing(Criteria2) ? null : Criteria2;
                filter.Operator = filter.criteria2 == null && Operator == XlAutoFilterOperator.xlAnd ? 0 : Operator;
            }
            af.apply();
            return true;
        }

        /// <summary>Cells row by row; rows or columns for a Rows or Columns collection.</summary>
        public IEnumerator GetEnumerator()
        {
            foreach (Rect a in areas.ToList())
            {
                if (kind == RangeKind.Rows)
                    for (int r = a.R1; r <= a.R2; r++)
                        yield return new RangeClass(sheet, new List<Rect> { new Rect(r, a.C1, r, a.C2) }, kind);
                else if (kind == RangeKind.Columns)
                    for (int c = a.C1; c <= a.C2; c++)
                        yield return new RangeClass(sheet, new List<Rect> { new Rect(a.R1, c, a.R2, c) }, kind);
                else
                    for (int r = a.R1; r <= a.R2; r++)
                        for (int c = a.C1; c <= a.C2; c++)
                            yield return new RangeClass(sheet, new Rect(r, c, r, c));
            }
        }
    }

    public partial class WorksheetClass
    {
        static readonly Regex reference = new Regex(@"^\$?([A-Za-z]{1,3})?\$?([0-9]{1,7})?$");

        /// <summary>Parses "A1", "$A$1:$B$3", "A:B", "1:3" and lists of them ("A1:A3,C1:C3").</summary>
        internal RangeClass parse(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                throw ExcelModel.Error();
            if (address.Contains("!"))
            {
                RangeClass external = (RangeClass)ExcelModel.ParseExternal(workbook, address);
                if (external.sheet != this)
                    throw ExcelModel.Error();
                return external;
            }
            List<Rect> result = new List<Rect>();
            foreach (string part in address.Split(',', ';'))
            {
                string[] ends = part.Trim().Split(':');
                if (ends.Length > 2)
                    throw ExcelModel.Error();
                Match a = reference.Match(ends[0].Trim()), b = reference.Match(ends[ends.Length - 1].Trim());
                // A defined name fails the reference pattern and throws here; Excel resolves names
                // defined in the workbook.
                if (!a.Success || !b.Success)
                    throw ExcelModel.Error();
                bool aCol = a.Groups[1].Success, aRow = a.Groups[2].Success, bCol = b.Groups[1].Success, bRow = b.Groups[2].Success;
                Rect rect;
                if (aCol && aRow && bCol && bRow)
                    rect = new Rect(int.Parse(a.Groups[2].Value), ExcelModel.ColumnNumber(a.Groups[1].Value),
                                    int.Parse(b.Groups[2].Value), ExcelModel.ColumnNumber(b.Groups[1].Value));
                else if (ends.Length == 2 && aCol && bCol && !aRow && !bRow)
                    rect = new Rect(1, ExcelModel.ColumnNumber(a.Groups[1].Value), ExcelModel.MaxRows, ExcelModel.ColumnNumber(b.Groups[1].Value));
                else if (ends.Length == 2 && aRow && bRow && !aCol && !bCol)
                    rect = new Rect(int.Parse(a.Groups[2].Value), 1, int.Parse(b.Groups[2].Value), ExcelModel.MaxColumns);
                else
                    throw ExcelModel.Error();
                rect = new Rect(Math.Min(rect.R1, rect.R2), Math.Min(rect.C1, rect.C2), Math.Max(rect.R1, rect.R2), Math.Max(rect.C1, rect.C2));
                ExcelModel.Check(rect);
                result.Add(rect);
            }
            return new RangeClass(this, result);
        }
    }

    public partial class AreasClass : Areas
    {
        readonly RangeClass range;

        internal AreasClass(RangeClass range) { this.range = range; }

        public int Count { get { return range.areas.Count; } }

        /// <summary>The 1-based area, a one-rectangle range.</summary>
        public Range this[int Index]
        {
            get
            {
                if (Index < 1 || Index > Count)
                    throw ExcelModel.Error();
                return new RangeClass(range.sheet, range.areas[Index - 1]);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Enumerable.Range(1, Count).Select(i => this[i]).ToList().GetEnumerator();
        }
    }

    /// <summary>What Range.Copy() put on the clipboard: a snapshot of the cells.</summary>
    internal sealed partial class ClipboardData
    {
        internal readonly WorksheetClass sheet;
        internal readonly Cell[,] cells;

        internal ClipboardData(WorksheetClass sheet, Rect rect)
        {
            this.sheet = sheet;
            cells = new Cell[rect.Rows, rect.Columns];
            foreach (KeyValuePair<long, Cell> p in sheet.CellsIn(rect))
                cells[WorksheetClass.RowOf(p.Key) - rect.R1, WorksheetClass.ColumnOf(p.Key) - rect.C1] = p.Value.Clone();
        }
    }

    public partial class FontClass : Font
    {
        readonly RangeClass range;

        internal FontClass(RangeClass range) { this.range = range; }

        public object Name { get { return range.getFormat("Font.Name"); } set { range.setFormat("Font.Name", value); } }
        public object Size { get { return range.getFormat("Font.Size"); } set { range.setFormat("Font.Size", value); } }
        public object Bold { get { return range.getFormat("Font.Bold"); } set { range.setFormat("Font.Bold", value); } }
        public object Italic { get { return range.getFormat("Font.Italic"); } set { range.setFormat("Font.Italic", value); } }
        public object Underline { get { return range.getFormat("Font.Underline"); } set { range.setFormat("Font.Underline", value); } }
        public object Strikethrough { get { return range.getFormat("Font.Strikethrough"); } set { range.setFormat("Font.Strikethrough", value); } }
        public object Superscript { get { return range.getFormat("Font.Superscript"); } set { range.setFormat("Font.Superscript", value); } }
        public object Subscript { get { return range.getFormat("Font.Subscript"); } set { range.setFormat("Font.Subscript", value); } }
        public object OutlineFont { get { return range.getFormat("Font.OutlineFont"); } set { range.setFormat("Font.OutlineFont", value); } }
        public object Shadow { get { return range.getFormat("Font.Shadow"); } set { range.setFormat("Font.Shadow", value); } }
        public object ColorIndex { get { return range.getFormat("Font.ColorIndex"); } set { range.setFormat("Font.ColorIndex", value); } }
        public object Color { get { return range.getFormat("Font.Color"); } set { range.setFormat("Font.Color", value); } }
    }

    public partial class InteriorClass : Interior
    {
        readonly RangeClass range;

        internal InteriorClass(RangeClass range) { this.range = range; }

        /// <summary>xlPatternNone also removes the fill colour.</summary>
        public object Pattern
        {
            get { return range.getFormat("Interior.Pattern"); }
            set
            {
                range.setFormat("Interior.Pattern", value);
                if (Convert.ToInt32(value) == (int)XlPattern.xlPatternNone)
                {
                    range.setFormat("Interior.Color", ExcelModel.Defaults["Interior.Color"]);
                    range.setFormat("Interior.ColorIndex", ExcelModel.Defaults["Interior.ColorIndex"]);
                }
            }
        }

        /// <summary>Setting a colour makes the fill solid.</summary>
        public object Color
        {
            get { return range.getFormat("Interior.Color"); }
            set
            {
                range.setFormat("Interior.Color", value);
                range.setFormat("Interior.Pattern", XlPattern.xlPatternSolid);
            }
        }

        public object ColorIndex
        {
            get { return range.getFormat("Interior.ColorIndex"); }
            set { range.setFormat("Interior.ColorIndex", value); }
        }
    }

    public partial class BordersClass : Borders
    {
        readonly RangeClass range;

        internal BordersClass(RangeClass range) { this.range = range; }

        public Border this[XlBordersIndex Index] { get { return new BorderClass(range, Index); } }
    }

    /// <summary>One border of a range: its edge cells, or the lines between its cells for the inside borders.</summary>
    public partial class BorderClass : Border
    {
        readonly RangeClass range;
        readonly XlBordersIndex index;

        internal BorderClass(RangeClass range, XlBordersIndex index)
        {
            this.range = range;
            this.index = index;
        }

        /// <summary>The cells and the side of each that this border is.</summary>
        IEnumerable<Tuple<List<Rect>, string>> sides()
        {
            const string left = "Border.7", top = "Border.8", bottom = "Border.9", right = "Border.10";
            Func<Func<Rect, Rect>, string, Tuple<List<Rect>, string>> side = (pick, key) =>
                Tuple.Create(range.areas.Select(pick).Where(r => r.R1 <= r.R2 && r.C1 <= r.C2).ToList(), key);
            switch (index)
            {
                case XlBordersIndex.xlEdgeLeft: yield return side(a => new Rect(a.R1, a.C1, a.R2, a.C1), left); break;
                case XlBordersIndex.xlEdgeTop: yield return side(a => new Rect(a.R1, a.C1, a.R1, a.C2), top); break;
                case XlBordersIndex.xlEdgeBottom: yield return side(a => new Rect(a.R2, a.C1, a.R2, a.C2), bottom); break;
                case XlBordersIndex.xlEdgeRight: yield return side(a => new Rect(a.R1, a.C2, a.R2, a.C2), right); break;
                case XlBordersIndex.xlInsideVertical:
                    yield return side(a => new Rect(a.R1, a.C1, a.R2, a.C2 - 1), right);
                    yield return side(a => new Rect(a.R1, a.C1 + 1, a.R2, a.C2), left);
                    break;
                case XlBordersIndex.xlInsideHorizontal:
                    yield return side(a => new Rect(a.R1, a.C1, a.R2 - 1, a.C2), bottom);
                    yield return side(a => new Rect(a.R1 + 1, a.C1, a.R2, a.C2), top);
                    break;
                default: yield return side(a => a, "Border." + (int)index); break;
            }
        }

        /// <summary>xlLineStyleNone, xlContinuous...; null when the border's cells differ.</summary>
        public object LineStyle
        {
            get
            {
                List<object> styles = sides().Where(s => s.Item1.Count > 0)
                    .Select(s => ExcelModel.GetFormat(range.sheet, s.Item1, s.Item2)).Distinct().ToList();
                return styles.Count == 1 ? styles[0] : styles.Count == 0 ? ExcelModel.Defaults["Border.7"] : null;
            }
            set
            {
                foreach (Tuple<List<Rect>, string> s in sides())
                    ExcelModel.SetFormat(range.sheet, s.Item1, s.Item2, value);
            }
        }
    }

    /// <summary>The conditional formats touching a range. Count, Item and FormatCondition.Delete are reached late-bound.</summary>
    public partial class FormatConditionsClass : FormatConditions
    {
        readonly RangeClass range;

        internal FormatConditionsClass(RangeClass range) { this.range = range; }

        List<FormatConditionClass> items
        {
            get
            {
                Rect overlap;
                return range.sheet.conditions.Where(f => f.appliesTo.Any(r => range.areas.Any(a => a.Intersect(r, out overlap)))).ToList();
            }
        }

        public int Count { get { return items.Count; } }

        public object Item(object Index)
        {
            FormatConditionClass f = ExcelModel.At(items, Convert.ToInt32(Index));
            if (f == null)
                throw ExcelModel.Error();
            return f;
        }

        public object Add(XlFormatConditionType Type, object Operator = null, object Formula1 = null, object Formula2 = null)
        {
            FormatConditionClass f = new FormatConditionClass(range.sheet, range.areas.ToList(), Type)
            {
                Operator = Operator,
                Formula1 = Formula1,
                Formula2 = Formula2
            };
            range.sheet.conditions.Add(f);
            return f;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public partial class FormatConditionClass : FormatCondition
    {
        readonly WorksheetClass sheet;
        internal readonly List<Rect> appliesTo;

        internal FormatConditionClass(WorksheetClass sheet, List<Rect> appliesTo, XlFormatConditionType type)
        {
            this.sheet = sheet;
            this.appliesTo = appliesTo;
            Type = type;
        }

        public XlFormatConditionType Type { get; }
        public object Operator { get; set; }
        public object Formula1 { get; set; }
        public object Formula2 { get; set; }
        public Range AppliesTo { get { return new RangeClass(sheet, appliesTo.ToList()); } }

        /// <summary>Removes the rule from the sheet.</summary>
        public void Delete() { sheet.conditions.Remove(this); }

        internal void Shift(Rect region, bool down)
        {
            for (int i = 0; i < appliesTo.Count; i++)
            {
                Rect r = appliesTo[i];
                r.Shift(region, down);
                appliesTo[i] = r;
            }
        }

        internal FormatConditionClass CloneTo(WorksheetClass other)
        {
            return new FormatConditionClass(other, appliesTo.ToList(), Type) { Operator = Operator, Formula1 = Formula1, Formula2 = Formula2 };
        }
    }

    internal static partial class ExcelModel
    {
        internal const int ErrorNA = -2146826246;

        static readonly Dictionary<int, string> errors = new Dictionary<int, string>
        {
            { -2146826281, "#DIV/0!" }, { ErrorNA, "#N/A" }, { -2146826259, "#NAME?" }, { -2146826288, "#NULL!" },
            { -2146826252, "#NUM!" }, { -2146826265, "#REF!" }, { -2146826273, "#VALUE!" }
        };

        /// <summary>The format of a cell without one.</summary>
        internal static readonly Dictionary<string, object> Defaults = new Dictionary<string, object>
        {
            { "NumberFormat", "General" }, { "HorizontalAlignment", (int)XlHAlign.xlHAlignGeneral },
            { "VerticalAlignment", (int)XlVAlign.xlVAlignBottom }, { "Locked", true },
            { "Font.Name", "Calibri" }, { "Font.Size", 11.0 }, { "Font.Bold", false }, { "Font.Italic", false },
            { "Font.Underline", (int)XlUnderlineStyle.xlUnderlineStyleNone }, { "Font.Strikethrough", false },
            { "Font.Superscript", false }, { "Font.Subscript", false }, { "Font.OutlineFont", false }, { "Font.Shadow", false },
            { "Font.ColorIndex", (int)XlColorIndex.xlColorIndexAutomatic }, { "Font.Color", 0.0 },
            { "Interior.Pattern", (int)XlPattern.xlPatternNone }, { "Interior.Color", 16777215.0 },
            { "Interior.ColorIndex", (int)XlColorIndex.xlColorIndexNone },
            { "Border.5", (int)XlLineStyle.xlLineStyleNone }, { "Border.6", (int)XlLineStyle.xlLineStyleNone },
            { "Border.7", (int)XlLineStyle.xlLineStyleNone }, { "Border.8", (int)XlLineStyle.xlLineStyleNone },
            { "Border.9", (int)XlLineStyle.xlLineStyleNone }, { "Border.10", (int)XlLineStyle.xlLineStyleNone }
        };

        /// <summary>
        /// Unset formats fall back to the fixed Defaults table here. Excel takes them from the
        /// workbook's Normal style, which can be changed.
        /// </summary>
        internal static object FormatOf(Cell cell, string key)
        {
            object value;
            if (cell != null && cell.Format != null && cell.Format.TryGetValue(key, out value))
                return value;
            return Defaults[key];
        }

        /// <summary>The format shared by all cells of the rectangles, or null when they differ.</summary>
        internal static object GetFormat(WorksheetClass sheet, List<Rect> rects, string key)
        {
            List<KeyValuePair<long, Cell>> existing = rects.SelectMany(r => sheet.CellsIn(r)).ToList();
            IEnumerable<object> values = existing.Select(p => FormatOf(p.Value, key));
            if (existing.Count < rects.Sum(r => r.CellCount))
                values = values.Concat(new[] { Defaults[key] });
            List<object> distinct = values.Distinct().ToList();
            return distinct.Count == 1 ? distinct[0] : null;
        }

        /// <summary>Sets a format on every cell of the rectangles (on whole rows/columns: on their used part).</summary>
        internal static void SetFormat(WorksheetClass sheet, List<Rect> rects, string key, object value)
        {
            value = normalize(key, value);
            bool isDefault = Equals(value, Defaults[key]);
            foreach (Rect rect in rects)
            {
                Rect r = rect;
                // Beyond a million cells, only the used range is formatted, so cells outside it
                // keep the default here. In Excel, a format set on whole rows or columns also
                // shows on cells filled in later.
                if (r.CellCount > 1000000 && !rect.Intersect(sheet.usedRect(), out r))
                    continue;
                for (int row = r.R1; row <= r.R2; row++)
                    for (int column = r.C1; column <= r.C2; column++)
                    {
                        Cell cell = isDefault ? sheet.GetCell(row, column) : sheet.Touch(row, column);
                        if (cell == null)
                            continue;
                        if (!isDefault)
                            (cell.Format ?? (cell.Format = new Dictionary<string, object>()))[key] = value;
                        else if (cell.Format != null)
                        {
                            cell.Format.Remove(key);
                            if (cell.Format.Count == 0)
                                cell.Format = null;
                        }
                        if (cell.Format == null && cell.IsEmpty)
                            sheet.cells.Remove(WorksheetClass.Key(row, column));
                    }
            }
        }

        static object normalize(string key, object value)
        {
            if (value is Enum)
                return Convert.ToInt32(value);
            if (key == "Font.Underline" && value is bool)
                return (bool)value ? (int)XlUnderlineStyle.xlUnderlineStyleSingle : (int)XlUnderlineStyle.xlUnderlineStyleNone;
            if (Defaults[key] is double && value != null && !(value is string))
                return Convert.ToDouble(value);
            if (Defaults[key] is int && value != null && !(value is string))
                return Convert.ToInt32(value);
            if (Defaults[key] is bool && value != null)
                return Convert.ToBoolean(value);
            return value;
        }

        /// <summary>Stores what was written to a cell, reading strings as Excel does (see Range.set_Value).</summary>
        internal static void SetCell(WorksheetClass sheet, int row, int column, object value)
        {
            Cell cell = sheet.GetCell(row, column);
            string text = value as string;
            if (IsMissing(value) || text == "")
            {
                if (cell != null)
                {
                    cell.Value = null;
                    cell.Formula = null;
                    if (cell.Format == null)
                        sheet.cells.Remove(WorksheetClass.Key(row, column));
                }
                return;
            }
            cell = sheet.Touch(row, column);
            cell.Formula = null;
            if (text != null)
            {
                bool asText = "@".Equals(FormatOf(cell, "NumberFormat"));
                if (text.StartsWith("'"))
                    cell.Value = text.Substring(1);
                else if (text.StartsWith("=") && text.Length > 1 && !asText)
                {
                    // Nothing is calculated here: a formula cell's Value stays null and its Text
                    // is empty. Excel returns the computed result.
                    cell.Value = null;
                    cell.Formula = text;
                }
                else
                    cell.Value = asText ? text : parse(sheet.workbook.app, text);
                if (cell.Value as string == "" && cell.Formula == null)
                    cell.Value = null;
            }
            else if (value is double || value is decimal || value is bool || value is DateTime)
                cell.Value = value;
            else if (value is int && errors.ContainsKey((int)value))
                cell.Value = value;
            else if (value is IConvertible && !(value is char) && !(value is Enum))
                cell.Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            else
                cell.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A typed string: a number (with the application's decimal separator, or a percentage),
        /// TRUE/FALSE, or the text itself.</summary>
        static object parse(ApplicationClass app, string text)
        {
            NumberFormatInfo nf = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            nf.NumberDecimalSeparator = app.DecimalSeparator;
            nf.NumberGroupSeparator = app.ThousandsSeparator;
            string trimmed = text.Trim();
            bool percent = trimmed.EndsWith("%");
            double number;
            if (double.TryParse(percent ? trimmed.Substring(0, trimmed.Length - 1) : trimmed, NumberStyles.Float, nf, out number)
                && !double.IsNaN(number) && !double.IsInfinity(number))
                return percent ? number / 100 : number;
            if (string.Equals(trimmed, "TRUE", StringComparison.OrdinalIgnoreCase))
                return true;
            if (string.Equals(trimmed, "FALSE", StringComparison.OrdinalIgnoreCase))
                return false;
            // Dates, times and currency typed as text stay text here. Excel converts a string such
            // as "1/2/2020" or "$5" into a number and gives the cell a matching format.
            return text;
        }

        /// <summary>The SpecialCells kind of a constant: xlNumbers, xlTextValues, xlLogical or xlErrors.</summary>
        internal static int KindOf(object value)
        {
            if (value is string)
                return (int)XlSpecialCellsValue.xlTextValues;
            if (value is bool)
                return (int)XlSpecialCellsValue.xlLogical;
            if (value is int)
                return (int)XlSpecialCellsValue.xlErrors;
            return (int)XlSpecialCellsValue.xlNumbers;
        }

        /// <summary>What a cell shows (General format).</summary>
        internal static string DisplayText(WorksheetClass sheet, Cell cell)
        {
            object value = cell == null ? null : cell.Value;
            if (value == null)
                return "";
            if (value is string)
                return (string)value;
            if (value is bool)
                return (bool)value ? "TRUE" : "FALSE";
            if (value is int)
                return errors[(int)value];
            if (value is DateTime)
                return ((DateTime)value).ToString(((DateTime)value).TimeOfDay == TimeSpan.Zero ? "M/d/yyyy" : "M/d/yyyy H:mm", CultureInfo.InvariantCulture);
            string number = Convert.ToDouble(value).ToString("G15", CultureInfo.InvariantCulture);
            return number.Replace(".", sheet.workbook.app.DecimalSeparator);
        }

        /// <summary>A cell's formula, or its constant as typed (invariant).</summary>
        internal static object FormulaText(Cell cell)
        {
            if (cell == null)
                return "";
            if (cell.Formula != null)
                return cell.Formula;
            object value = cell.Value;
            if (value == null)
                return "";
            if (value is bool)
                return (bool)value ? "TRUE" : "FALSE";
            if (value is int)
                return errors[(int)value];
            if (value is DateTime)
                return ((DateTime)value).ToString(((DateTime)value).TimeOfDay == TimeSpan.Zero ? "M/d/yyyy" : "M/d/yyyy H:mm:ss", CultureInfo.InvariantCulture);
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static void Check(Rect rect)
        {
            if (rect.R1 < 1 || rect.C1 < 1 || rect.R2 > MaxRows || rect.C2 > MaxColumns)
                throw Error();
        }

        internal static int ColumnNumber(string letters)
        {
            int n = 0;
            foreach (char ch in letters.ToUpperInvariant())
                n = n * 26 + (ch - 'A' + 1);
            return n;
        }

        internal static string ColumnLetters(int column)
        {
            StringBuilder sb = new StringBuilder();
            for (; column > 0; column = (column - 1) / 26)
                sb.Insert(0, (char)('A' + (column - 1) % 26));
            return sb.ToString();
        }

        internal static string A1Address(Rect a, bool rowAbs, bool colAbs)
        {
            string col = colAbs ? "$" : "", row = rowAbs ? "$" : "";
            if (a.IsEntireColumns)
                return col + ColumnLetters(a.C1) + ":" + col + ColumnLetters(a.C2);
            if (a.IsEntireRows)
                return row + a.R1 + ":" + row + a.R2;
            string start = col + ColumnLetters(a.C1) + row + a.R1;
            return a.CellCount == 1 ? start : start + ":" + col + ColumnLetters(a.C2) + row + a.R2;
        }

        internal static string R1C1Address(Rect a, bool rowAbs, bool colAbs, Rect origin)
        {
            Func<int, string> r = n => rowAbs ? "R" + n : n == origin.R1 ? "R" : "R[" + (n - origin.R1) + "]";
            Func<int, string> c = n => colAbs ? "C" + n : n == origin.C1 ? "C" : "C[" + (n - origin.C1) + "]";
            if (a.IsEntireColumns)
                return c(a.C1) + ":" + c(a.C2);
            if (a.IsEntireRows)
                return r(a.R1) + ":" + r(a.R2);
            string start = r(a.R1) + c(a.C1);
            return a.CellCount == 1 ? start : start + ":" + r(a.R2) + c(a.C2);
        }

        /// <summary>The runs of indexes from..to that are not hidden.</summary>
        internal static List<Tuple<int, int>> Runs(int from, int to, HashSet<int> hidden)
        {
            List<Tuple<int, int>> runs = new List<Tuple<int, int>>();
            int start = from;
            foreach (int h in hidden.Where(h => h >= from && h <= to).OrderBy(h => h))
            {
                if (h > start)
                    runs.Add(Tuple.Create(start, h - 1));
                start = h + 1;
            }
            if (start <= to)
                runs.Add(Tuple.Create(start, to));
            return runs;
        }

        /// <summary>Groups cells into rectangles: runs along each row, joined down while they line up.</summary>
        internal static List<Rect> ToRects(IEnumerable<long> keys)
        {
            List<Rect> done = new List<Rect>();
            Dictionary<Tuple<int, int>, Rect> open = new Dictionary<Tuple<int, int>, Rect>();
            foreach (IGrouping<int, int> row in keys.Distinct().OrderBy(k => k)
                .GroupBy(k => WorksheetClass.RowOf(k), k => WorksheetClass.ColumnOf(k)))
            {
                List<Tuple<int, int>> runs = new List<Tuple<int, int>>();
                foreach (int c in row)
                    if (runs.Count > 0 && runs[runs.Count - 1].Item2 == c - 1)
                        runs[runs.Count - 1] = Tuple.Create(runs[runs.Count - 1].Item1, c);
                    else
                        runs.Add(Tuple.Create(c, c));
                Dictionary<Tuple<int, int>, Rect> next = new Dictionary<Tuple<int, int>, Rect>();
                foreach (Tuple<int, int> run in runs)
                {
                    Rect rect;
                    if (open.TryGetValue(run, out rect) && rect.R2 == row.Key - 1)
                    {
                        rect.R2 = row.Key;
                        open.Remove(run);
                    }
                    else
                        rect = new Rect(row.Key, run.Item1, row.Key, run.Item2);
                    next[run] = rect;
                }
                done.AddRange(open.Values);
                open = next;
            }
            done.AddRange(open.Values);
            return done.OrderBy(r => r.R1).ThenBy(r => r.C1).ToList();
        }
    }
}
