// A host standing in for Excel: the window Excel would show around the add-in. The add-in's ribbon
// tab is a tool strip, the active sheet an editable grid whose selection is Excel's Selection, and
// the add-in's task panes are docked beside the grid where their item's Position says.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.XL;
using Excel = Microsoft.Office.Interop.Excel;

namespace TextToolkit.Example
{
    internal class HostWindow : Form
    {
        private readonly Excel.ApplicationClass excel;
        private readonly ADXAddinModule module;

        private readonly ToolStrip ribbon = new ToolStrip();
        private readonly ToolStrip sheetTabs = new ToolStrip();
        private readonly Panel body = new Panel();
        private readonly DataGridView grid = new DataGridView();
        private readonly Timer refreshTimer = new Timer();

        // Each tool strip item with the ribbon control it shows, to follow its enabled state.
        private readonly Dictionary<ToolStripItem, ADXRibbonComponent> ribbonItems = new Dictionary<ToolStripItem, ADXRibbonComponent>();
        private Excel.Worksheet sheet;
        private string sheetNames;
        private string selectionAddress;
        private bool syncingSelection;

        public HostWindow(Excel.ApplicationClass excel, ADXAddinModule module, Excel.Workbook workbook)
        {
            this.excel = excel;
            this.module = module;

            Text = workbook.Name + " - " + module.AddinName;
            Size = new Size(1100, 720);

            grid.Dock = DockStyle.Fill;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.RowHeadersWidth = 56;
            grid.CellValueNeeded += onGridCellValueNeeded;
            grid.CellValuePushed += onGridCellValuePushed;
            grid.CellFormatting += onGridCellFormatting;
            grid.SelectionChanged += onGridSelectionChanged;
            grid.RowPostPaint += onGridRowPostPaint;
            body.Dock = DockStyle.Fill;
            body.Controls.Add(grid);
            ribbon.GripStyle = ToolStripGripStyle.Hidden;
            ribbon.Dock = DockStyle.Top;
            sheetTabs.GripStyle = ToolStripGripStyle.Hidden;
            sheetTabs.Dock = DockStyle.Bottom;
            Controls.Add(body);
            Controls.Add(sheetTabs);
            Controls.Add(ribbon);

            foreach (ADXRibbonTab tab in componentsOf<ADXRibbonTab>())
            {
                ribbon.Items.Add(new ToolStripLabel(tab.Caption) { Font = new Font(ribbon.Font, FontStyle.Bold) });
                foreach (ADXRibbonComponent group in tab.Controls)
                {
                    ribbon.Items.Add(new ToolStripSeparator());
                    ribbon.Items.Add(new ToolStripLabel(group.Caption));
                    foreach (ADXRibbonComponent control in group.Controls)
                        ribbon.Items.Add(ribbonItem(control, false));
                }
            }

            // The in-memory Excel reports sheet and workbook changes; cell values are read again
            // after every ribbon click and now and then, since a job may run from a task pane.
            excel.SheetActivate += s => refreshLater();
            excel.WorkbookActivate += b => refreshLater();
            refreshTimer.Interval = 500;
            refreshTimer.Tick += (s, e) => refresh();
            ADXExcelHost.TaskPaneShowing += onTaskPaneShowing;
            refresh();
            refreshTimer.Start();
        }

        /// <summary>
        /// The tool strip item of a ribbon control: a split button or menu drops down its menu's
        /// buttons; a click raises the control's OnClick through the framework stand-in.
        /// </summary>
        private ToolStripItem ribbonItem(ADXRibbonComponent control, bool inMenu)
        {
            ToolStripItem item;
            if (control is ADXRibbonSplitButton || control is ADXRibbonMenu)
            {
                ToolStripDropDownItem dropDown;
                if (control is ADXRibbonSplitButton)
                {
                    ToolStripSplitButton split = new ToolStripSplitButton();
                    split.ButtonClick += (s, e) => click(control.Id);
                    dropDown = split;
                }
                else
                    dropDown = new ToolStripDropDownButton();
                foreach (ADXRibbonComponent child in control.Controls)
                {
                    // A split button holds one menu, whose buttons drop down below it.
                    IEnumerable<ADXRibbonComponent> buttons = child is ADXRibbonMenu ? child.Controls : new[] { child };
                    foreach (ADXRibbonComponent button in buttons)
                        dropDown.DropDownItems.Add(ribbonItem(button, true));
                }
                item = dropDown;
            }
            else
            {
                item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
                item.Click += (s, e) => click(control.Id);
            }
            item.Text = control.Caption;
            item.ToolTipText = control.ScreenTip;
            item.TextImageRelation = TextImageRelation.ImageAboveText;
            if (control.Glyph != null)
                item.Image = control.Glyph.ToBitmap();
            ribbonItems.Add(item, control);
            return item;
        }

        private void click(string id)
        {
            ADXExcelHost.ClickRibbonControl(module, id);
            refresh();
        }

        private void refreshLater()
        {
            if (IsHandleCreated)
                BeginInvoke(new Action(refresh));
        }

        /// <summary>
        /// Shows Excel's state: the ribbon controls' enabled state, the active sheet's tabs, cells and
        /// selection.
        /// </summary>
        private void refresh()
        {
            if (IsDisposed)
                return;
            foreach (KeyValuePair<ToolStripItem, ADXRibbonComponent> p in ribbonItems)
            {
                p.Key.Enabled = p.Value.Enabled;
                p.Key.Available = p.Value.Visible;
            }
            Excel.Workbook book = excel.ActiveWorkbook;
            if (book == null)
                return;

            string names = string.Join("\n", book.Worksheets.Cast<Excel.Worksheet>().Select(s => s.Name));
            if (names != sheetNames)
            {
                sheetNames = names;
                sheetTabs.Items.Clear();
                foreach (Excel.Worksheet s in book.Worksheets)
                {
                    Excel.Worksheet tabSheet = s;
                    sheetTabs.Items.Add(s.Name, null, (o, e) => tabSheet.Activate());
                }
            }
            foreach (ToolStripButton tab in sheetTabs.Items)
                tab.Checked = tab.Text == (book.ActiveSheet as Excel.Worksheet)?.Name;

            Excel.Worksheet active = book.ActiveSheet as Excel.Worksheet;
            if (active != sheet)
            {
                sheet = active;
                selectionAddress = null;
            }
            if (sheet == null)
                return;
            Excel.Range used = sheet.UsedRange;
            int rows = Math.Max(100, used.Row + used.Rows.Count + 10);
            int columns = Math.Max(26, used.Column + used.Columns.Count + 2);
            syncingSelection = true;
            if (grid.ColumnCount != columns)
            {
                grid.ColumnCount = columns;
                for (int c = 0; c < columns; c++)
                {
                    grid.Columns[c].HeaderText = columnName(c + 1);
                    grid.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            if (grid.RowCount != rows)
                grid.RowCount = rows;
            syncingSelection = false;
            grid.Invalidate();
            showSelection();
        }

        /// <summary>
        /// Selects in the grid the cells of Excel's Selection when it has changed, for example
        /// after a job.
        /// </summary>
        private void showSelection()
        {
            Excel.Range selection = excel.Selection as Excel.Range;
            if (selection == null || selection.Address == selectionAddress || grid.IsCurrentCellInEditMode)
                return;
            selectionAddress = selection.Address;
            syncingSelection = true;
            grid.ClearSelection();
            bool first = true;
            foreach (Excel.Range area in selection.Areas)
            {
                int lastRow = Math.Min(area.Row + area.Rows.Count - 1, grid.RowCount);
                int lastColumn = Math.Min(area.Column + area.Columns.Count - 1, grid.ColumnCount);
                for (int r = area.Row; r <= lastRow; r++)
                    for (int c = area.Column; c <= lastColumn; c++)
                    {
                        if (first)
                        {
                            grid.CurrentCell = grid[c - 1, r - 1];
                            first = false;
                        }
                        grid[c - 1, r - 1].Selected = true;
                    }
            }
            syncingSelection = false;
        }

        /// <summary>
        /// Makes the grid's selection Excel's Selection: one area when it is a rectangle, else one
        /// area per cell.
        /// </summary>
        private void onGridSelectionChanged(object sender, EventArgs e)
        {
            if (syncingSelection || sheet == null || grid.SelectedCells.Count == 0)
                return;
            List<DataGridViewCell> cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            int top = cells.Min(c => c.RowIndex) + 1, left = cells.Min(c => c.ColumnIndex) + 1;
            int bottom = cells.Max(c => c.RowIndex) + 1, right = cells.Max(c => c.ColumnIndex) + 1;
            string address = (bottom - top + 1) * (right - left + 1) == cells.Count
                ? columnName(left) + top + ":" + columnName(right) + bottom
                : string.Join(",", cells.Select(c => columnName(c.ColumnIndex + 1) + (c.RowIndex + 1)));
            Excel.Range range = sheet.get_Range(address);
            range.Select();
            selectionAddress = range.Address;
        }

        private void onGridCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (sheet != null)
                e.Value = sheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1].Text;
        }

        /// <summary>
        /// Numbers stand to the right, as in Excel.
        /// </summary>
        private void onGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (sheet != null && sheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1].Value is double)
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// An edit writes the cell as typing into Excel does: numbers become numbers.
        /// </summary>
        private void onGridCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                sheet.Cells[e.RowIndex + 1, e.ColumnIndex + 1].Value = Convert.ToString(e.Value);
            }
            catch (COMException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void onGridRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle header = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), grid.Font, header, SystemColors.ControlText);
        }

        /// <summary>
        /// Docks a pane the add-in shows inside the window, where the pane's item says, as Excel does.
        /// </summary>
        private void onTaskPaneShowing(ADXExcelTaskPanesCollectionItem item, ADXExcelTaskPane pane)
        {
            if (pane.TopLevel)
            {
                pane.TopLevel = false;
                pane.FormBorderStyle = FormBorderStyle.None;
                body.Controls.Add(pane);
                grid.BringToFront();
            }
            string position = item.Position.ToString();
            pane.Dock = position.EndsWith("Left") ? DockStyle.Left : position.EndsWith("Top") ? DockStyle.Top
                : position.EndsWith("Bottom") ? DockStyle.Bottom : DockStyle.Right;
        }

        /// <summary>
        /// Closing the window closes the workbook, as Excel does when it quits, then unloads the
        /// add-in.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            refreshTimer.Stop();
            ADXExcelHost.TaskPaneShowing -= onTaskPaneShowing;
            foreach (Excel.Workbook book in excel.Workbooks)
                ADXExcelHost.CloseWorkbook(book);
            ADXExcelHost.Shutdown(module);
            base.OnFormClosed(e);
        }

        private List<T> componentsOf<T>() where T : class
        {
            IContainer container = module.GetContainer();
            return container == null ? new List<T>() : container.Components.OfType<T>().ToList();
        }

        private static string columnName(int column)
        {
            string name = "";
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }
    }
}
