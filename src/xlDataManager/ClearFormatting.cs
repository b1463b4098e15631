/*
 * Resets the chosen kinds of cell formatting (number format, alignment, font, fill, text colour,
 * conditional rules, borders) on the selected Excel range, working through the visible cells when
 * the range has more than one cell. Checkbox states are restored from and written back to
 * owner.RegOptions by LoadSettings and SaveSettings, and loadSettingsInProgress blocks the saves
 * that the Checked assignments would trigger during loading. Clicking Clear runs processData,
 * which checks preconditions, makes the optional backup and runs processDataThread under a
 * progress dialog. That thread fills the shared changedCellsCount field, which processData then
 * reads to word its report and to decide whether to delete the backup. SelectedRangeChanged shows
 * a warning panel for table-styled ranges, and ChangeSizes restacks every control whenever that
 * panel appears or disappears or the panel is resized.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using xlDataManager;
using AddinExpress.XL;
using AddinExpress.MSO;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.Templates;
using Microsoft.Office.Interop.Excel;
using AddinExpress.AddIns.XL;
using Point = System.Drawing.Point;

namespace AddinExpress.AddIns.xlDataManager {
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ClearFormatting : TabPanel {

        /// <summary>
        /// Order matters: the controls must exist before anything sets them. LoadSettings runs
        /// after InitializeComponent, and because it sets loadSettingsInProgress, the
        /// CheckedChanged events raised while restoring the boxes do not write back to the
        /// registry.
        /// </summary>
        public ClearFormatting(DataManagerControl template)
            : base(template, ProcessAction.ClearFormatting) {
            InitializeComponent();

            // Workbook-level backup is offered only when both the add-in flag and the shared
            // auto-backup settings say it is enabled.
            checkBoxBackup.EnableWorkbookAutoBackup = (AddinManager.IsAutoBackupEnabled && AddinExpress.AddIns.Common.AutoBackup.Settings.Enabled);

            applyLanguage();
            AddinExpress.AddIns.Common.DPIUtils.RelocateDPIManually(this, true);

            LoadSettings(owner.RegOptions);

            // The designer leaves panelWarning visible, so this call differs from the current
            // state. It hides the panel and runs ChangeSizes, which moves the first checkbox up to
            // one indent below the top.
            showWarning(false);

            // This is a static event, so the handler keeps this panel referenced. The Dispose
            // override in the designer part removes it again.
            AddinExpress.AddIns.Common.AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }
        /// <summary>
        /// Runs on the shared AutoBackup event subscribed in the constructor. Only enablement and
        /// the action are refreshed; the backup box keeps its checked state.
        /// </summary>
        void OnAutoBackupSettingsChanged() {
            // When auto-backup settings change, the backup action is taken from the one saved for
            // this panel.
            checkBoxBackup.EnableWorkbookAutoBackup = AddinExpress.AddIns.Common.AutoBackup.Enabled;
            checkBoxBackup.Action = owner.RegOptions.ClearFormattingBackupAction;
        }

        internal override string HelpTopic {
            get { return Localization.strings.ClearFormattingHelpTopic; }
        }
        internal override System.Drawing.Icon TabIcon {
            // A new Icon is built on every read, cut from the 16-pixel image at a size scaled for
            // the current DPI.
            get { return new System.Drawing.Icon(AddinImages.clear_format_all_16_64, AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI), AddinExpress.AddIns.Common.DPIUtils.GetDPISize(16, DPI)); }
        }
        internal override Size DpiDefaultSize {
            // The designer size of 338 by 627 is scaled to the current DPI.
            get { return new Size(AddinExpress.AddIns.Common.DPIUtils.GetDPISize(DPI, 338), AddinExpress.AddIns.Common.DPIUtils.GetDPISize(DPI, 627)); }
        }
        /// <summary>
        /// Replaces every caption the designer sets, including the warning texts. The backup
        /// caption comes from the shared Templates resources and the rest from this add-in's
        /// resources.
        /// </summary>
        private void applyLanguage() {
            checkBoxBackup.Text = AddinExpress.AddIns.Templates.Localization.ui.CheckBoxBackup;

            checkBoxNumberFormat.Text = Localization.ui.cbNumberFormat;
            labelNumberFormat.Text = Localization.ui.lNumberFormat;

            checkBoxAligment.Text = Localization.ui.cbAligment;
            labelAligment.Text = Localization.ui.lAligment;

            checkBoxFont.Text = Localization.ui.cbFont;
            labelFont.Text = Localization.ui.lFont;

            checkBoxBackgroundColor.Text = Localization.ui.cbBackgroundColor;
            labelBackgroundColor.Text = Localization.ui.lBackgroundColor;

            checkBoxTextColor.Text = Localization.ui.cbTextColor;
            labelTextColor.Text = Localization.ui.lTextColor;

            checkBoxBorders.Text = Localization.ui.cbBorders;
            labelBorders.Text = Localization.ui.lBorders;

            checkBoxConditional.Text = Localization.ui.cbConditional;
            labelConditional.Text = Localization.ui.lConditional;

            buttonClear.Text = Localization.ui.bClear;

            labelWarningDescription.Text = Localization.ui.lWarningDescription;
            labelWarning.Text = Localization.ui.lWarning;
        }

        /// <summary>
        /// Lays the controls out as a vertical stack: each checkbox sits one indent below the
        /// previous description label, and each label sits 1 pixel below its checkbox. For example,
        /// with the warning hidden, an indent of 10, a checkbox height of 19 and a label height of
        /// 15, Number format starts at 10, its label at 30, and Aligment at 45 + 10 = 55.
        /// </summary>
        internal override void ChangeSizes() {
            // The try/finally ensures ResumeLayout always runs, even if a size computation throws,
            // so the panel never stays with its layout suspended.
            try {
                SuspendLayout();
                int indent = AddinExpress.AddIns.Common.DPIUtils.GetPanelControlsIndent(DPI);
                int rightIndent = AddinExpress.AddIns.Common.DPIUtils.GetDefaultPanelRightIndent(DPI);

                // The warning panel spans the full width and ends one indent below its description
                // label. With the designer values (top 32, height 30), that is 62 plus the indent.
                panelWarning.Size = new Size(Width, labelWarningDescription.Bottom + indent);

                // Widths are set before any positions, so the Bottom values read by the
                // positioning steps below come from the already resized labels. Each label
                // stretches to the owner's content width, less its own X position and the right
                // indent.
                this.labelNumberFormat.Size = new Size(owner.ContentWidth - labelNumberFormat.Location.X - rightIndent, labelNumberFormat.Height);
                this.labelAligment.Size = new Size(owner.ContentWidth - labelAligment.Location.X - rightIndent, labelAligment.Height);
                this.labelFont.Size = new Size(owner.ContentWidth - labelFont.Location.X - rightIndent, labelFont.Height);
                this.labelBackgroundColor.Size = new Size(owner.ContentWidth - labelBackgroundColor.Location.X - rightIndent, labelBackgroundColor.Height);
                this.labelTextColor.Size = new Size(owner.ContentWidth - labelTextColor.Location.X - rightIndent, labelTextColor.Height);
                this.labelConditional.Size = new Size(owner.ContentWidth - labelConditional.Location.X - rightIndent, labelConditional.Height);

                this.labelBorders.Size = new Size(owner.ContentWidth - labelBorders.Location.X - rightIndent, labelBorders.Height);

                // The stack starts just under the warning panel when it is shown, and otherwise at
                // the very top, in both cases offset by one indent.
                this.checkBoxNumberFormat.Location = new Point(checkBoxNumberFormat.Location.X, (panelWarning.Visible ? panelWarning.Bottom : 0) + indent);
                this.labelNumberFormat.Location = new Point(labelNumberFormat.Location.X, checkBoxNumberFormat.Bottom + 1);

                this.checkBoxAligment.Location = new Point(checkBoxAligment.Location.X, labelNumberFormat.Bottom + indent);
                this.labelAligment.Location = new Point(labelAligment.Location.X, checkBoxAligment.Bottom + 1);

                this.checkBoxFont.Location = new Point(checkBoxFont.Location.X, labelAligment.Bottom + indent);
                this.labelFont.Location = new Point(labelFont.Location.X, checkBoxFont.Bottom + 1);

                this.checkBoxBackgroundColor.Location = new Point(checkBoxBackgroundColor.Location.X, labelFont.Bottom + indent);
                this.labelBackgroundColor.Location = new Point(labelBackgroundColor.Location.X, checkBoxBackgroundColor.Bottom + 1);

                this.checkBoxTextColor.Location = new Point(checkBoxTextColor.Location.X, labelBackgroundColor.Bottom + indent);
                this.labelTextColor.Location = new Point(labelTextColor.Location.X, checkBoxTextColor.Bottom + 1);
                
                this.checkBoxConditional.Location = new Point(checkBoxConditional.Location.X, labelTextColor.Bottom + indent);
                this.labelConditional.Location = new Point(labelConditional.Location.X, checkBoxConditional.Bottom + 1);

                this.checkBoxBorders.Location = new Point(checkBoxBorders.Location.X, labelConditional.Bottom + indent);
                this.labelBorders.Location = new Point(labelBorders.Location.X, checkBoxBorders.Bottom + 1);

                // The backup box is centred on a point one last-control indent below the Borders
                // label. For example, with a bottom of 441, an indent of 26 and a height of 19, it
                // is placed at 441 + 26 - 9 = 458.
                this.checkBoxBackup.Location = new Point(checkBoxBackup.Location.X, labelBorders.Bottom + AddinExpress.AddIns.Common.DPIUtils.GetPanelLastControlIndent(DPI) - checkBoxBackup.Height / 2);

                // The scroll extent is refreshed after the controls move, so the owner can scroll
                // to the new bottom of the stack.
                if (owner != null) {
                    owner.UpdateAutoScrollSize();
                }
            } finally {
                ResumeLayout();
            }
        }
        internal override void ShownFocus() {
            buttonClear.Focus();
        }
        /// <summary>
        /// When the version is not activated and no trial days remain (TrialDays 0 or less), Clear
        /// is disabled whatever the checkboxes say. Otherwise its state follows the checkboxes.
        /// </summary>
        internal override void ValidatePane(AddinExpress.AddIns.Common.AdxThreadInfo thr) {
            if (!thr.ActivatedVersion && thr.TrialDays <= 0) {
                this.buttonClear.Enabled = false;
            } else {
                UpdateControls(1);
            }
        }

        /// <summary>
        /// Clear is enabled when at least one of the seven formatting checkboxes is ticked. The
        /// backup box does not count.
        /// </summary>
        internal override void UpdateControls(int value) {
            if (checkBoxNumberFormat.Checked || checkBoxAligment.Checked || checkBoxFont.Checked || checkBoxBackgroundColor.Checked || checkBoxTextColor.Checked || checkBoxBorders.Checked || checkBoxConditional.Checked) {
                buttonClear.Enabled = true;
            } else {
                buttonClear.Enabled = false;
            }
        }
        /// <summary>
        /// Relays out the panel first, then hands the Clear button and the backup box to the owner.
        /// The owner places them as the action row, with the backup box to the left of the button.
        /// Nothing happens without an owner.
        /// </summary>
        internal override void SetActionButton() {
            if (owner == null) return;

            on_SizeChanged(this, EventArgs.Empty);
            owner.ActionButton = buttonClear;
            owner.ActionButtonParent = this;
            owner.ControlBeforeActionButtonOnLeft = true;
            owner.ControlBeforeActionButton = checkBoxBackup;
            buttonClear.Focus();
        }

        /// <summary>
        /// Resolves the address to a COM Range only long enough to test for a table style, and
        /// releases it in the finally block. Any exception is logged and treated as no table style,
        /// so the warning is hidden.
        /// </summary>
        internal void SelectedRangeChanged(string address) {
            bool showWarningBool = false;
            Range range = null;
            try {
                range = adxRangeUtils.RangeByAddressLocal(address);
                if (range != null && adxRangeUtils.HasTableStyle(range))
                    showWarningBool = true;
            } catch (Exception ex) {
                AddinManager.Logger.AddException("SelectedRangeChanged()", ex);
            } finally {
                if (range != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(range);
                range = null;
            }

            showWarning(showWarningBool);
        }
        /// <summary>
        /// Refuses to run while dataManager is null. Otherwise, when the preconditions pass, it
        /// turns off screen updating, makes the backup, runs the worker under a progress dialog and
        /// reports the result. In every case except the null check, it ends by releasing
        /// dataManager and clearing the backup sheet name.
        /// </summary>
        private void processData() {
            if (dataManager == null) {
                Messages.ShowWarning(AddinImages.clear_format_all_16_64, AddinExpress.AddIns.Templates.Localization.messages.IsRunAutomation, Localization.ui.ClearFormattingTabName);
                return;
            }

            if (dataManager.CheckConditionBeforeRun(owner.selectRangeControllerItem, Localization.ui.ClearFormattingTabName, AddinImages.clear_format_all_16_64, true)) {
                bool screenUpdating = true;
                try {
                    // The previous ScreenUpdating value is saved first so the finally block can
                    // restore it. The block also runs on the early return taken when the backup
                    // fails.
                    screenUpdating = owner.ExcelApp.ScreenUpdating;
                    owner.ExcelApp.ScreenUpdating = false;

                    // A failed or declined backup stops the run before any cell is touched. The
                    // same release and reset as at the end of the method are done here because
                    // this path returns early.
                    if (!owner.BackupWorksheetCall(ProcessAction.ClearFormatting, checkBoxBackup)) {
                        dataManager.Release();
                        dataManager.BackupSheetName = String.Empty;
                        return;
                    }

                    // The flag passed to the dialog is true only above 5000 source cells. For
                    // example, 5000 cells give false and 5001 give true.
                    ProgressForm.DialogExecuteThread(processDataThread, dataManager.SourceCellsCount > 5000, null, Localization.ui.ClearFormattingTabName);

                    // A run that counted no cells leaves nothing to restore, so the backup just
                    // made is deleted.
                    if (changedCellsCount == 0) dataManager.TryDeleteBackup();

                    global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.DataManager_ClearFormattingTab, global::AddIns.Templates.Statistic.IncreaseType.Use);
                } finally {
                    owner.ExcelApp.ScreenUpdating = screenUpdating;
                }

                // A non-empty dataManager warning is appended after a blank line to whichever
                // message is shown.
                String warnText = dataManager.Warning != String.Empty ? ("\n\n" + dataManager.Warning) : String.Empty;
                // Picks the wording by count. A count of 1 uses no plural suffix and the singular
                // verb, 3 uses ProcessS and ProcessedHave, and 0 takes the else branch, which
                // shows "No" with the plural forms.
                if (changedCellsCount > 0) {
                    Messages.ShowInformation(AddinImages.clear_format_all_16_64, String.Format(Localization.messages.CellsWereProcessedFormat, changedCellsCount, changedCellsCount == 1 ? "" : Localization.messages.ProcessS, changedCellsCount == 1 ? Localization.messages.ProcessedHas : Localization.messages.ProcessedHave) + warnText, Localization.ui.ClearFormattingTabName);
                } else {
                    Messages.ShowInformation(AddinImages.clear_format_all_16_64, string.Format(Localization.messages.CellsWereProcessedFormat, "No", Localization.messages.ProcessS, Localization.messages.ProcessedHave) + warnText, Localization.ui.ClearFormattingTabName);
                }

                // Runs the thread-info check in TrialDays dialogue mode after each run that passed
                // the preconditions.
                new AdxThreadInfoCheck(true).Execute(Consts.GetThreadInfoProperties(), AdxThreadInfoCheck.DialogueMode.TrialDays, DisplayModeParameters.Instance, true);
            }

            dataManager.Release();
            dataManager.BackupSheetName = String.Empty;
        }

        /// <summary>
        /// Runs under ProgressForm. It reads the checkbox states once, at the start, through
        /// getOperation, and adds every cell of each processed area to changedCellsCount, whether
        /// or not that cell's formatting actually differed.
        /// </summary>
        private void processDataThread(ProgressValueArgs e) {
            ClearFormattingOperation formattingOperation = getOperation();
            Range range = null;
            Range destrangeCells = null;
            Areas clearCellsAreas = null;

            // The counter is reset before any early return, so a null range leaves 0. processData
            // then deletes the backup and reports that no cells were processed.
            changedCellsCount = 0;
            try {
                range = adxRangeUtils.RangeByAddressLocal(owner.selectRangeControllerItem.SelectedRange.FullAddress);
                if (range == null) return;

                // A single cell is used as it is, because SpecialCells called on one cell acts on
                // the sheet's used range instead of that cell.
                if (adxRangeUtils.CellsCount(range) == 1)             
                    destrangeCells = range;
                else
                    destrangeCells = range.SpecialCells(XlCellType.xlCellTypeVisible, Type.Missing);

                if (destrangeCells == null) return;

                // A filtered or multi-selection range breaks into several rectangular areas. For
                // example, A1:B2 plus D1:D3 gives 2 areas and 4 + 3 = 7 counted cells.
                clearCellsAreas = destrangeCells.Areas;

                int areasCount = clearCellsAreas.Count;
                e.Text = Localization.messages.CellProcessing;
                // COM collections are 1-based, so the loop runs from 1 to Count inclusive.
                for (int i = 1; i <= areasCount; i++) {
                    Range area = null;
                    Range areaCells = null;
                    Microsoft.Office.Interop.Excel.Font areaFont = null;
                    Interior areaInterior = null;
                    Object formatConditions = null;
                    Borders areaBorders = null;
                    Border borderDiagonalDown = null;
                    Border borderDiagonalUp = null;
                    Border borderEdgeLeft = null;
                    Border borderEdgeTop = null;
                    Border borderEdgeBottom = null;
                    Border borderEdgeRight = null;
                    Border borderInsideVertical = null;
                    Border borderInsideHorizontal = null;
                    try {
                        area = clearCellsAreas[i];
                        if (area != null) {
                            // With every option ticked, a single ClearFormats call replaces the
                            // individual steps. The continue skips the count further down, but the
                            // finally block still releases that area's objects.
                            if (formattingOperation.IsAllChecked()) {
                                area.ClearFormats();

                                areaCells = area.Cells;

                                changedCellsCount = changedCellsCount + areaCells.Count;
                                if (e.Cancel)
                                    return;
                                continue;
                            }

                            if (formattingOperation.NumberFormat) area.NumberFormat = "General";

                            if (formattingOperation.Aligment) {
                                area.HorizontalAlignment = XlHAlign.xlHAlignGeneral;
                                area.VerticalAlignment = XlVAlign.xlVAlignBottom;
                            }

                            // The font is reset to a fixed face at size 11, with bold, italic,
                            // underline and every effect switched off.
                            if (formattingOperation.Font) {
                                areaFont = area.Font;
                                areaFont.Name = "Calibri";
                                areaFont.Size = 11;
                                areaFont.Strikethrough = false;
                                areaFont.Superscript = false;
                                areaFont.Subscript = false;
                                areaFont.OutlineFont = false;
                                areaFont.Shadow = false;
                                areaFont.Underline = XlUnderlineStyle.xlUnderlineStyleNone;
                                areaFont.Bold = false;
                                areaFont.Italic = false;
                                areaFont.Underline = false;
                            }

                            if (formattingOperation.BackgroundColor) {
                                areaInterior = area.Interior;
                                // Setting the pattern to none removes the cell fill.
                                areaInterior.Pattern = XlPattern.xlPatternNone;
                            }

                            if (formattingOperation.TextColor) {
                                // The Font object fetched by the Font step is reused, so each area
                                // holds at most one Font wrapper, and it is released once.
                                if (areaFont == null) areaFont = area.Font;

                                areaFont.ColorIndex = XlColorIndex.xlColorIndexAutomatic;
                            }

                            if (formattingOperation.ConditionalFormatting) {
                                formatConditions = area.FormatConditions;
                                if (formatConditions != null) {
                                    // FormatConditions is held as object, so Count, Item and
                                    // Delete are called late-bound. The loop counts down so that
                                    // deleting item j never shifts the items still to visit. For
                                    // example, with 3 rules it deletes 3, then 2, then 1.
                                    for (int j = (int)formatConditions.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, formatConditions, new object[] { }); j >= 1; j--) {
                                        object formatCondition = null;
                                        try {
                                            formatCondition = formatConditions.GetType().InvokeMember("Item", BindingFlags.InvokeMethod, null, formatConditions, new object[] { j });
                                            formatCondition.GetType().InvokeMember("Delete", BindingFlags.InvokeMethod, null, formatCondition, new object[] { });
                                        } finally {
                                            if (formatCondition != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(formatCondition);
                                            formatCondition = null;
                                        }
                                    }
                                }
                            }

                            if (formattingOperation.Borders) {
                                areaBorders = area.Borders;

                                // All four edges, both diagonals and both inside lines are set
                                // to no line.
                                borderDiagonalDown = areaBorders[XlBordersIndex.xlDiagonalDown];
                                if (borderDiagonalDown != null) borderDiagonalDown.LineStyle = XlLineStyle.xlLineStyleNone;

                                borderDiagonalUp = areaBorders[XlBordersIndex.xlDiagonalUp];
                                if (borderDiagonalUp != null) borderDiagonalUp.LineStyle = XlLineStyle.xlLineStyleNone;

                                borderEdgeLeft = areaBorders[XlBordersIndex.xlEdgeLeft];
                                if (borderEdgeLeft != null) borderEdgeLeft.LineStyle = XlLineStyle.xlLineStyleNone;

                                borderEdgeTop = areaBorders[XlBordersIndex.xlEdgeTop];
                                if (borderEdgeTop != null) borderEdgeTop.LineStyle = XlLineStyle.xlLineStyleNone;

                                borderEdgeBottom = areaBorders[XlBordersIndex.xlEdgeBottom];
                                if (borderEdgeBottom != null) borderEdgeBottom.LineStyle = XlLineStyle.xlLineStyleNone;

                                borderEdgeRight = areaBorders[XlBordersIndex.xlEdgeRight];
                                if (borderEdgeRight != null) borderEdgeRight.LineStyle = XlLineStyle.xlLineStyleNone;

                                borderInsideVertical = areaBorders[XlBordersIndex.xlInsideVertical];
                                if (borderInsideVertical != null) borderInsideVertical.LineStyle = XlLineStyle.xlLineStyleNone;

                                borderInsideHorizontal = areaBorders[XlBordersIndex.xlInsideHorizontal];
                                if (borderInsideHorizontal != null) borderInsideHorizontal.LineStyle = XlLineStyle.xlLineStyleNone;
                            }
                        }
                        // Reached for partial operations: every cell of the area is counted,
                        // whichever options were applied.
                        areaCells = area.Cells;
                        changedCellsCount = changedCellsCount + areaCells.Count;
                    } finally {
                        // Each area's COM wrappers are released at the end of its own iteration,
                        // so they do not pile up across many areas.
                        if (area != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(area);
                        area = null;

                        if (areaCells != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areaCells);
                        areaCells = null;

                        if (areaFont != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areaFont);
                        areaFont = null;

                        if (areaInterior != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areaInterior);
                        areaInterior = null;

                        if (formatConditions != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(formatConditions);
                        formatConditions = null;

                        if (areaBorders != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areaBorders);
                        areaBorders = null;

                        if (borderDiagonalDown != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(borderDiagonalDown);
                        borderDiagonalDown = null;

                        if (borderDiagonalUp != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(borderDiagonalUp);
                        borderDiagonalUp = null;

                        if (borderEdgeLeft != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(borderEdgeLeft);
                        borderEdgeLeft = null;

                        if (borderEdgeTop != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(borderEdgeTop);
                        borderEdgeTop = null;

                        if (borderEdgeBottom != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(borderEdgeBottom);
                        borderEdgeBottom = null;

                        if (borderEdgeRight != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(borderEdgeRight);
                        borderEdgeRight = null;

                        if (borderInsideVertical != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(borderInsideVertical);
                        borderInsideVertical = null;

                        if (borderInsideHorizontal != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(borderInsideHorizontal);
                        borderInsideHorizontal = null;
                    }
                    // Cancellation is checked only between areas, so an area already started is
                    // always finished.
                    if (e.Cancel)
                        return;
                }
            } finally {
                // For a single cell, range and destrangeCells are the same object, so it is
                // released only once, through destrangeCells.
                if (range != null && range != destrangeCells) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(range);
                range = null;

                if (destrangeCells != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(destrangeCells);
                destrangeCells = null;

                if (clearCellsAreas != null) AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(clearCellsAreas);
                clearCellsAreas = null;

            }
        }
        /// <summary>
        /// Returns when the visibility is unchanged, so repeated selection changes on the same kind
        /// of range do not relay out the panel.
        /// </summary>
        private void showWarning(bool show) {
            if (panelWarning.Visible == show) return;

            panelWarning.Visible = show;
            ChangeSizes();
        }
        /// <summary>
        /// Takes a snapshot of the seven checkboxes for the worker, so it does not read the
        /// controls from the worker thread during the run.
        /// </summary>
        private ClearFormattingOperation getOperation() {
            ClearFormattingOperation formattingOperation = new ClearFormattingOperation();
            formattingOperation.NumberFormat = this.checkBoxNumberFormat.Checked;
            formattingOperation.Aligment = this.checkBoxAligment.Checked;
            formattingOperation.Font = this.checkBoxFont.Checked;
            formattingOperation.BackgroundColor = this.checkBoxBackgroundColor.Checked;
            formattingOperation.TextColor = this.checkBoxTextColor.Checked;
            formattingOperation.ConditionalFormatting = this.checkBoxConditional.Checked;
            formattingOperation.Borders = this.checkBoxBorders.Checked;
            return formattingOperation;
        }

        /// <summary>
        /// The guard matters because each Checked assignment in LoadSettings fires CheckedChanged,
        /// which calls this method. Without it, restoring Number format first would save the other
        /// six boxes' old UI states over their stored values before they were loaded.
        /// </summary>
        internal override void SaveSettings(adxRegistry regOptions) {
            if (loadSettingsInProgress) return;

            regOptions.cbNumberFormat = this.checkBoxNumberFormat.Checked;
            regOptions.cbAligment = this.checkBoxAligment.Checked;
            regOptions.cbFont = this.checkBoxFont.Checked;
            regOptions.cbBackgroundColor = this.checkBoxBackgroundColor.Checked;
            regOptions.cbTextColor = this.checkBoxTextColor.Checked;
            regOptions.cbConditional= this.checkBoxConditional.Checked;
            regOptions.cbBorders = this.checkBoxBorders.Checked;

            regOptions.ClearFormattingBackupChecked = this.checkBoxBackup.Checked;
            regOptions.ClearFormattingBackupAction = this.checkBoxBackup.Action;
        }
        /// <summary>
        /// The flag is raised before any box changes and lowered only after every box, the backup
        /// settings and the button state are restored.
        /// </summary>
        internal override void LoadSettings(adxRegistry regOptions) {
            loadSettingsInProgress = true;
            this.checkBoxNumberFormat.Checked = regOptions.cbNumberFormat;
            this.checkBoxAligment.Checked = regOptions.cbAligment;
            this.checkBoxFont.Checked = regOptions.cbFont;
            this.checkBoxBackgroundColor.Checked = regOptions.cbBackgroundColor;
            this.checkBoxTextColor.Checked = regOptions.cbTextColor;
            this.checkBoxConditional.Checked = regOptions.cbConditional;
            this.checkBoxBorders.Checked = regOptions.cbBorders;

            this.checkBoxBackup.Checked = regOptions.ClearFormattingBackupChecked;
            this.checkBoxBackup.Action = regOptions.ClearFormattingBackupAction;

            // Runs once after all boxes are restored, so the Clear button reflects the full
            // restored set.
            UpdateControls(0);
            loadSettingsInProgress = false;
        }
        
        #region events
        private void on_SizeChanged(object sender, EventArgs e) {
            ChangeSizes();
        }
        /// <summary>
        /// Maps each description label to the checkbox beside it. Clicks from any other sender
        /// change nothing, but they still save and refresh the button.
        /// </summary>
        private void onLabelDescription_Clicked(object sender, EventArgs e) {
            if (sender == labelNumberFormat) {
                this.checkBoxNumberFormat.Checked = !this.checkBoxNumberFormat.Checked;
            } else if (sender == labelAligment) {
                this.checkBoxAligment.Checked = !this.checkBoxAligment.Checked;
            } else if (sender == labelFont) {
                this.checkBoxFont.Checked = !this.checkBoxFont.Checked;
            } else if (sender == labelBackgroundColor) {
                this.checkBoxBackgroundColor.Checked = !this.checkBoxBackgroundColor.Checked;
            } else if (sender == labelTextColor) {
                this.checkBoxTextColor.Checked = !this.checkBoxTextColor.Checked;
            } else if (sender == labelBorders) {
                this.checkBoxBorders.Checked = !this.checkBoxBorders.Checked;
            } else if (sender == labelConditional) {
                this.checkBoxConditional.Checked = !this.checkBoxConditional.Checked;
            }
            // Labels toggle their checkbox, which already saves through CheckedChanged.
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }
        /// <summary>
        /// Shared by all seven formatting checkboxes and by the backup box's SettingsChanged event,
        /// so any change is saved at once and the Clear button is refreshed.
        /// </summary>
        private void onCheckBox_CheckedChanged(object sender, EventArgs e) {
            SaveSettings(owner.RegOptions);
            UpdateControls(0);
        }
        private void onButtonClear_Click(object sender, EventArgs e) {
            processData();
        }
        #endregion
        //data
        int changedCellsCount;
        /// <summary>
        /// True only while LoadSettings runs; SaveSettings returns immediately while it is set.
        /// </summary>
        bool loadSettingsInProgress;
    }
}
