/*
 * Adds a chosen text to the cells of a selected Excel range: at the start, at the end, before or
 * after a given substring, or at a character position counted from either end. A click on the
 * action button runs processData, which records combo history and settings, checks the selection,
 * optionally backs up the worksheet and runs processDataThread under a progress dialog. That
 * worker takes an AddTextOperation snapshot of the controls, splits the visible cells into
 * constant and blank sets and passes each area to fillRange, which cuts tall areas into row blocks
 * for fillAreaRange. fillAreaRange transforms values through processValue and writes them back,
 * counting changes in the shared changedCellsCount. Settings go to and from the registry options,
 * and loadSettingsInProgress keeps events raised during loading from saving half-restored values.
 */
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.Styles;
using AddinExpress.AddIns.Templates;
using AddinExpress.AddIns.XL;
using global::AddIns.Templates.Statistic;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProgressForm = AddinExpress.AddIns.Templates.ProgressForm;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Tab panel for the add-text action. The base class receives the owning DataManagerControl and
    /// ProcessAction.AddText. The constructor subscribes to the AutoBackup settings event, and
    /// Dispose removes that subscription.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	public class AddText : TabPanel
	{
        /// <summary>
        /// Maximum number of rows written to Excel in one call. fillRange slices taller areas into
        /// blocks of this height; for example, 25000 rows become blocks of 10000, 10000 and 5000.
        /// </summary>
        private const int maxProcessingRowsCount = 10000;
        internal override string HelpTopic { get { return Localization.strings.AddTextHelpTopic; } }
        /// <summary>
        /// Builds a new Icon on each read, at 16 pixels scaled for the current DPI.
        /// </summary>
        internal override Icon TabIcon
        {
            get
            {
                return new Icon(AddinImages.add_text_all_16_64,
                                DPIUtils.GetDPISize(16, DPI),
                                DPIUtils.GetDPISize(16, DPI));
            }
        }

        /// <summary>
        /// Snapshot of the control values, taken at the start of each run by processDataThread.
        /// processValue reads only this object, so cell processing does not touch the controls.
        /// </summary>
        AddTextOperation operation = null;

		/// <summary>
		/// Number of cells whose text changed in the current run. processDataThread resets it,
		/// fillAreaRange raises it, and processData reads it to pick the result message and to
		/// decide whether to delete the backup.
		/// </summary>
		private int changedCellsCount = 0;
	    /// <summary>
	    /// True while LoadSettings assigns control values. SaveSettings returns at once while it is
	    /// set, because those assignments raise CheckedChanged handlers that call SaveSettings.
	    /// </summary>
	    private bool loadSettingsInProgress;

        private System.ComponentModel.IContainer components = null;
        private AddinExpress.AddIns.AdxControls.Button buttonAddText;
        private AddinExpress.AddIns.AdxControls.Label lableText;
        private AddinExpress.AddIns.AdxControls.Label labelPosition;
        private AddinExpress.AddIns.AdxControls.RadioButton radioBeginning;
        private AddinExpress.AddIns.AdxControls.RadioButton radioEnd;
        private AddinExpress.AddIns.AdxControls.RadioButton radioBeforeText;
        private AddinExpress.AddIns.AdxControls.RadioButton radioAfterText;
        private AddinExpress.AddIns.AdxControls.RadioButton radioAfterChar;
        private AddinExpress.AddIns.AdxControls.CheckBoxBackup checkBoxBackup;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxTextOnly;
        private AddinExpress.AddIns.AdxControls.CheckBox checkBoxSkipBlanks;
        public AddinExpress.AddIns.AdxControls.Spinner spinnerAfterChar;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxText;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxBeforeText;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxAfterText;
        private AddinExpress.AddIns.AdxControls.ComboBox comboBoxAfterChar;
        private AddinExpress.AddIns.AdxControls.TableColumn tableColumnPreview;

		/// <summary>
		/// The steps run in a fixed order: the controls must exist before the backup flag, captions
		/// and DPI placement are set. LoadSettings runs after applyLanguage, so the saved direction
		/// choice replaces the default that applyLanguage sets.
		/// </summary>
		public AddText(DataManagerControl template)
			: base(template, ProcessAction.AddText)
		{
			this.InitializeComponent();
            
            // Workbook auto-backup is offered only when both the add-in manager and the
            // auto-backup settings allow it.
            this.checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && AutoBackup.Settings.Enabled;
            applyLanguage();
			DPIUtils.RelocateDPIManually(this, true);
			LoadSettings(base.owner.RegOptions);

            // Dispose removes this handler again.
            AutoBackup.OnAutoBackupSettingsChanged += OnAutoBackupSettingsChanged;
        }

        /// <summary>
        /// Re-reads the auto-backup state after its settings change and restores this tab's saved
        /// backup action.
        /// </summary>
        private void OnAutoBackupSettingsChanged()
        {
            checkBoxBackup.EnableWorkbookAutoBackup = AutoBackup.Enabled;
            checkBoxBackup.Action = owner.RegOptions.AddTextBackupAction;
        }

        /// <summary>
        /// Default panel size of 338 by 407, the designer size, scaled to the current DPI.
        /// </summary>
        internal override Size DpiDefaultSize
		{
			get
			{
				return new Size(DPIUtils.GetDPISize(DPI, 338),
								DPIUtils.GetDPISize(DPI, 407));
			}
		}

		/// <summary>
		/// Sets the captions from localized resources.
		/// </summary>
		private void applyLanguage()
		{
            checkBoxBackup.Text = AddinExpress.AddIns.Templates.Localization.ui.CheckBoxBackup;
			buttonAddText.Text = Localization.ui.bAddText; //Add text
			lableText.Text = Localization.ui.lText; //&Text
			
            labelPosition.Text = Localization.ui.lPosition; //Position
            radioBeginning.Text = Localization.ui.rBeginning; //At the beginning
            radioEnd.Text = Localization.ui.rEnd; //At the end;
		    radioBeforeText.Text = Localization.ui.rBefore; //Before text;
		    radioAfterText.Text = Localization.ui.rAfterText; //After text;
		    radioAfterChar.Text = Localization.ui.rAfterChar; //After character #;
			// The direction combo gets the two localized choices and starts on the first.
			// getOperation and SaveSettings compare its text against cbAfterCharBeginning, so
			// these items must stay in sync with that resource.
			comboBoxAfterChar.Value = Localization.ui.cbAfterCharBeginning;
	        comboBoxAfterChar.Items.Clear();
			comboBoxAfterChar.Items.AddRange(new object[] { Localization.ui.cbAfterCharBeginning, Localization.ui.cbAfterCharEnd });
			
            checkBoxTextOnly.Text = Localization.ui.cbCellsOnly; // Process only text cells;
            checkBoxSkipBlanks.Text = Localization.ui.cbSkipBlanks; // "Skip empty cells";

			tableColumnPreview.Caption = Localization.ui.panelPreviewCaption;
		}

		/// <summary>
		/// Stretches the four combos to the owner's content width minus the right indent. It then
		/// stacks the controls top to bottom, each placed yOffset below the one before, so every
		/// position depends on the control above being placed first.
		/// </summary>
		internal override void ChangeSizes()
		{
			try
			{
				SuspendLayout();
				int indentRight = DPIUtils.GetDefaultPanelRightIndent(DPI);
				var yOffset = DPIUtils.GetPanelControlsIndent(DPI);

				// Width equals content width minus the combo's X position minus the right indent;
				// for example, 338 - 132 - 15 gives 191.
				comboBoxText.Size = new Size(base.owner.ContentWidth - comboBoxText.Location.X - indentRight, comboBoxText.Height);
				comboBoxBeforeText.Size = new Size(base.owner.ContentWidth - comboBoxBeforeText.Location.X - indentRight, comboBoxBeforeText.Height);
				comboBoxAfterText.Size = new Size(base.owner.ContentWidth - comboBoxAfterText.Location.X - indentRight, comboBoxAfterText.Height);
				comboBoxAfterChar.Size = new Size(base.owner.ContentWidth - comboBoxAfterChar.Location.X - indentRight, comboBoxAfterChar.Height);

				comboBoxText.Location = new Point(comboBoxText.Location.X,
                                                  lableText.Bottom + DPIUtils.GetPanelTextToBoxIndent(DPI));
				labelPosition.Location = new Point(labelPosition.Location.X, comboBoxText.Bottom + yOffset);
				radioBeginning.Location = new Point(radioBeginning.Location.X, labelPosition.Bottom + yOffset);
				radioEnd.Location = new Point(radioEnd.Location.X, radioBeginning.Bottom + yOffset);
				radioBeforeText.Location = new Point(radioBeforeText.Location.X, radioEnd.Bottom + yOffset);
				// Centers the combo vertically on its radio button: radio top plus half the radio
				// height minus half the combo height. For example, top 169 with heights 19 and 24
				// gives 169 + 9 - 12 = 166.
				comboBoxBeforeText.Location = new Point(comboBoxBeforeText.Location.X, radioBeforeText.Top + radioBeforeText.Height / 2 - comboBoxBeforeText.Height / 2);

				radioAfterText.Location = new Point(radioAfterText.Location.X, radioBeforeText.Bottom + yOffset);
				comboBoxAfterText.Location = new Point(comboBoxAfterText.Location.X, radioAfterText.Top + radioAfterText.Height / 2 - comboBoxAfterText.Height / 2);
				radioAfterChar.Location = new Point(radioAfterChar.Location.X, radioAfterText.Bottom + yOffset);
				spinnerAfterChar.Location = new Point(spinnerAfterChar.Location.X, 
									radioAfterChar.Top + radioAfterChar.Height / 2 - spinnerAfterChar.Height / 2);
				// The direction combo shares the spinner's row, so both sit beside the
				// after-character radio.
				comboBoxAfterChar.Location = new Point(comboBoxAfterChar.Location.X, spinnerAfterChar.Location.Y);

				checkBoxSkipBlanks.Location = new Point(checkBoxSkipBlanks.Location.X, radioAfterChar.Bottom + yOffset);
				// The skip-blanks and text-only checkboxes share one row, side by side.
				checkBoxTextOnly.Location = new Point(checkBoxTextOnly.Location.X, checkBoxSkipBlanks.Location.Y);

                checkBoxBackup.Location = new Point(checkBoxBackup.Location.X, checkBoxTextOnly.Bottom + yOffset);
				// Lets the owner recompute its scroll area from the new control positions.
				if (base.owner != null)
					base.owner.UpdateAutoScrollSize();
			}
			finally
			{
				// ResumeLayout sits in finally, so layout is resumed even when a step above
				// throws.
				ResumeLayout();
			}
		}

		/// <summary>
		/// Focuses the action button when it can run; otherwise it focuses the text box, where the
		/// missing text is entered.
		/// </summary>
		internal override void ShownFocus()
		{
			if (this.buttonAddText.Enabled)
				this.buttonAddText.Focus();
			else
				this.comboBoxText.Focus();
		}

		/// <summary>
		/// Without an activated version and with no trial days left, the action button stays
		/// disabled. Otherwise the normal enablement rules in UpdateControls apply.
		/// </summary>
		internal override void ValidatePane(AdxThreadInfo thr)
		{
			if (!thr.ActivatedVersion && thr.TrialDays <= 0)
			{
				this.buttonAddText.Enabled = false;
				return;
			}

			this.UpdateControls(1);
		}
		/// <summary>
		/// Enables each option editor only while its radio is checked. The action button is enabled
		/// only when there is text to add and, for the before-text and after-text options, a search
		/// text as well. The after-character option needs no check because the spinner's minimum is
		/// 1.
		/// </summary>
		internal override void UpdateControls(int value)
		{
			comboBoxBeforeText.Enabled = radioBeforeText.Checked;
			comboBoxAfterText.Enabled = radioAfterText.Checked;
			spinnerAfterChar.Enabled = radioAfterChar.Checked;
			comboBoxAfterChar.Enabled = radioAfterChar.Checked;

			if (string.IsNullOrEmpty(comboBoxText.Text))
			{
				this.buttonAddText.Enabled = false;
				return;
			}
            if (radioBeforeText.Checked && string.IsNullOrEmpty(comboBoxBeforeText.Text))
            {
                this.buttonAddText.Enabled = false;
                return;
            }
            if (radioAfterText.Checked && string.IsNullOrEmpty(comboBoxAfterText.Text))
            {
                this.buttonAddText.Enabled = false;
                return;
            }
			buttonAddText.Enabled = true;
		}
		/// <summary>
		/// Hands the action button and backup checkbox to the owner, which shows them in its shared
		/// button area with the checkbox to the left. A layout pass runs first so the positions are
		/// current.
		/// </summary>
		internal override void SetActionButton()
		{
			if (base.owner == null)
				return;
			on_SizeChanged(this, System.EventArgs.Empty);
			base.owner.ActionButton = this.buttonAddText;
			base.owner.ActionButtonParent = this;
			base.owner.ControlBeforeActionButtonOnLeft = true;
			base.owner.ControlBeforeActionButton = this.checkBoxBackup;
			this.buttonAddText.Focus();
		}

		/// <summary>
		/// Runs one add-text pass on the UI thread. The finally block releases dataManager, clears
		/// its backup sheet name and re-enables the range selector on every path, including an
		/// early return after a failed backup.
		/// </summary>
		private void processData()
		{
			// If dataManager is null, the automation-running warning is shown and nothing is
			// changed.
			if (dataManager == null)
			{
				AddinExpress.AddIns.Common.Messages.ShowWarning(AddinImages.add_text_all_16_64, AddinExpress.AddIns.Templates.Localization.messages.IsRunAutomation, Localization.ui.AddTextTabName);
				return;
			}

			// Typed values are added to the combo histories; a search-text combo is updated only
			// when its option is the one in use.
			if (!String.IsNullOrEmpty(comboBoxText.Text))
				Common.AddValueToComboboxItems(comboBoxText, comboBoxText.Text);

            if (radioBeforeText.Checked && !String.IsNullOrEmpty(comboBoxBeforeText.Text))
                Common.AddValueToComboboxItems(comboBoxBeforeText, comboBoxBeforeText.Text);

            if (radioAfterText.Checked && !String.IsNullOrEmpty(comboBoxAfterText.Text))
                Common.AddValueToComboboxItems(comboBoxAfterText, comboBoxAfterText.Text);

			// Settings are saved before the run, so the updated histories are kept even if the run
			// fails.
			SaveSettings(base.owner.RegOptions);

            try
            {
                owner.selectRangeController.Enabled = false;

                // When this check returns false, no cell is touched and only the cleanup in
                // finally runs.
                if (dataManager.CheckConditionBeforeRun(owner.selectRangeControllerItem, Localization.ui.AddTextTabName, AddinImages.add_text_all_16_64, true, true, true))
                {
                    // Holds Excel's screen-updating state so the inner finally restores the exact
                    // value rather than just switching it on.
                    bool screenUpdating = true;

                    try
                    {
                        screenUpdating = owner.ExcelApp.ScreenUpdating;
                        owner.ExcelApp.ScreenUpdating = false;

                        // A false result from the backup call ends the run before any cell is
                        // written; both finally blocks still run.
                        if (!owner.BackupWorksheetCall(ProcessAction.AddText, checkBoxBackup))
                            return;

                        // The second argument is true only when the source has more than 5000
                        // cells; for example, 6000 cells pass true and 5000 pass false.
                        ProgressForm.DialogExecuteThread(processDataThread, dataManager.SourceCellsCount > 5000, null, Localization.ui.AddTextTabName);

                        // A run that changed no cell does not keep its backup.
                        if (changedCellsCount == 0)
                            dataManager.TryDeleteBackup();

                        Statistic.Increase(Addin.Add_Text, IncreaseType.Use);
                    }
                    finally
                    {
                        owner.ExcelApp.ScreenUpdating = screenUpdating;
                    }

                    // Any warning collected by dataManager is appended after a blank line.
                    string warningString = (dataManager.Warning != string.Empty) ? "\n\n" + dataManager.Warning : string.Empty;
                    // The format gets the count plus singular or plural word forms. For example, 1
                    // cell uses an empty suffix with the has form, and 3 cells use the s suffix
                    // with the have form. With zero changes, the literal No stands in for the
                    // count.
                    if (changedCellsCount > 0)
                        AddinExpress.AddIns.Common.Messages.ShowInformation(AddinImages.add_text_all_16_64,
                                                                           string.Format(Localization.messages.CellsWereProcessedFormat,
                                                                           changedCellsCount,
                                                                           changedCellsCount == 1 ? "" : Localization.messages.ProcessS,
                                                                           changedCellsCount == 1 ? Localization.messages.ProcessedHas : Localization.messages.ProcessedHave) + warningString,
                                                                           Localization.ui.AddTextTabName);
                    else
                        AddinExpress.AddIns.Common.Messages.ShowInformation(AddinImages.add_text_all_16_64,
                                                                            string.Format(Localization.messages.CellsWereProcessedFormat,
                                                                            "No",
                                                                            Localization.messages.ProcessS,
                                                                            Localization.messages.ProcessedHave) + warningString,
                                                                            Localization.ui.AddTextTabName);

                    new AdxThreadInfoCheck(true).Execute(Consts.GetThreadInfoProperties(), AdxThreadInfoCheck.DialogueMode.AfterExecution, DisplayModeParameters.Instance, true);
                }
            }
            finally
            {
                dataManager.Release();
                dataManager.BackupSheetName = string.Empty;
                owner.selectRangeController.Enabled = true;
            }
        }

		/// <summary>
		/// Worker run by the progress dialog. It narrows the selection to visible cells, collects
		/// the constant cells of the chosen types and, unless blanks are skipped, the blank cells,
		/// then fills each set area by area. Every Range and Areas object it obtains is released in
		/// finally, which also runs after an early return.
		/// </summary>
		private void processDataThread(ProgressValueArgs e)
		{
            operation = getOperation();
			Range rangeTarget = null;
			Range rangeVisible = null;
			Range rangeBlanks = null;
			Range rangeNonBlank = null;
			Range rangeNonBlankOrigin = null;
			Range rangeBlanksOrigin = null;
			Areas areasNonBlank = null;
			Areas areasBlanks = null;
			// Reset here so the count covers only this run.
			changedCellsCount = 0;
			
			try
			{
                e.Text = Localization.messages.CellProcessing;// Processing cells...

				rangeTarget = owner.selectRangeControllerItem.GetDataRange();
				if (rangeTarget == null)
				    return;
				   
				// Only visible cells are processed, so hidden or filtered-out rows and columns
				// stay unchanged.
				rangeVisible = rangeTarget.SpecialCells(XlCellType.xlCellTypeVisible, Type.Missing);
				if (rangeVisible == null)
					return;

				// Constant cells holding text, logical or error values always qualify; numbers are
				// included only when text-only processing is off. Formula cells are not part of
				// xlCellTypeConstants.
				XlSpecialCellsValue type = (XlSpecialCellsValue.xlLogical | XlSpecialCellsValue.xlErrors | XlSpecialCellsValue.xlTextValues);
				if (!operation.ProcessTextCellsOnly)
				    type |= XlSpecialCellsValue.xlNumbers;

				// SpecialCells throws when no cell matches. The exception is logged and the range
				// is left null; the run ends further down when both ranges are null.
				try
				{
					rangeNonBlank = rangeVisible.SpecialCells(XlCellType.xlCellTypeConstants, type);
				}
				catch (Exception x)
				{
					AddinManager.Logger.AddException("processDataThread()", x);
				}
				try
				{
                    // Blank cells are collected only when blanks are not skipped; otherwise the
                    // blank set stays null.
                    if (!operation.SkipBlanks)
                        rangeBlanks = rangeVisible.SpecialCells(XlCellType.xlCellTypeBlanks, Type.Missing);
				}
				catch (Exception x)
				{
					AddinManager.Logger.AddException("processDataThread()", x);
				}

				if (rangeNonBlank == null && rangeBlanks == null)
				    return;

                // For a one-cell selection, SpecialCells works on the sheet's used range, so both
                // results are intersected with the target cell. Without this step, cells outside
                // the selection could be changed.
                if (adxRangeUtils.CellsCount(rangeTarget) == 1)
                {
                    // The ranges from before the intersection are kept so finally can release them
                    // as well.
                    rangeNonBlankOrigin = rangeNonBlank;
                    rangeBlanksOrigin = rangeBlanks;
                    try
                    {
                        // An empty overlap yields null, and a failing call is treated as an empty
                        // set too.
                        rangeNonBlank = adxExcelUtils.Application.Intersect(rangeNonBlank, rangeTarget);
                    }
                    catch
                    {
                        rangeNonBlank = null;
                    }
                    try
                    {
                        rangeBlanks = adxExcelUtils.Application.Intersect(rangeBlanks, rangeTarget);
                    }
                    catch
                    {
                        rangeBlanks = null;
                    }
                }

                if (rangeNonBlank == null && rangeBlanks == null)
                    return;

                if (rangeNonBlank != null)
					areasNonBlank = rangeNonBlank.Areas;
				if (!operation.SkipBlanks)
                    if(rangeBlanks !=null)
                        areasBlanks = rangeBlanks.Areas;


                e.Text = Localization.messages.CellProcessing; // "Processing cells...";

				// The same counter is filled first from the non-blank areas and then from the
				// blank areas.
				int areasCount = 0;
				if (areasNonBlank != null)
				{
					areasCount = areasNonBlank.Count;
					fillRange(e, areasNonBlank, areasCount);
				}

                if (!operation.SkipBlanks)
                    if (areasBlanks != null)
					{
						areasCount = areasBlanks.Count;
						fillRange(e, areasBlanks, areasCount);
					}

                // Selects the original target range again once all areas are processed.
                adxRangeUtils.RangeSelect(rangeTarget);
			}
			finally
            {
                // Each object is released if it was obtained and then set to null.
                if (rangeTarget != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(rangeTarget);
                rangeTarget = null;

                if (rangeVisible != null)
					AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(rangeVisible);
                rangeVisible = null;

                if (rangeNonBlank != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(rangeNonBlank);
                rangeNonBlank = null;

                if (areasNonBlank != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areasNonBlank);
                areasNonBlank = null;

                if (rangeBlanks != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(rangeBlanks);
                rangeBlanks = null;

                if (areasBlanks != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areasBlanks);
                areasBlanks = null;

                if (rangeNonBlankOrigin != null)
					AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(rangeNonBlankOrigin);
                rangeNonBlankOrigin = null;

                if (rangeBlanksOrigin != null)
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(rangeBlanksOrigin);
                rangeBlanksOrigin = null;
            }
		}

		/// <summary>
		/// Processes one block with a single read and a single write. The value read may be null, a
		/// 1-based two-dimensional array for a multi-cell block, or a single value, and each shape
		/// is handled on its own path.
		/// </summary>
		private void fillAreaRange(ProgressValueArgs e, Range range)
		{
			// A block that cannot be written takes its cells back out of the count.
			int changedBefore = changedCellsCount;
			try
            {
                object value = CellValue.GetValue(range);
				// With SkipBlanks on, processValue returns the null unchanged and nothing is
				// counted; otherwise the added text yields a new string and the cell counts as
				// changed.
				if (value == null)
				{
					object newVal = processValue(value);
					if (newVal != value)
					{
						changedCellsCount++;
						value = newVal;
					}
				}
				else if (value is Array)
				{
					Array values = (Array)value;
					int rows = values.GetLength(0);
					int cols = values.GetLength(1);
					
					for (int i = 1; i <= rows; i++)
					{
						for (int j = 1; j <= cols; j++)
						{
							object val = values.GetValue(i, j);
							object newVal = processValue(val);
							// Values are compared as strings, so a value that processValue returns
							// with the same text is not counted; for example, with before-text x,
							// a cell holding 5 stays 5.
							if (Convert.ToString(newVal) != Convert.ToString(val))
							{
								changedCellsCount++;
								// A changed value starting with = gets a leading apostrophe so
								// Excel stores it as text. For example, adding = at the beginning
								// of 1+2 gives =1+2, which is written as '=1+2.
								if (newVal.ToString().StartsWith("="))
									newVal = "'" + newVal;
								values.SetValue(newVal, i, j);
							}
							else if (val != null && val.ToString().StartsWith("="))
							{
								values.SetValue("'" + val, i, j);
							}
						}
					}
				}
				else
				{
					// A single cell whose formula starts with = is left alone, so its formula is
					// not replaced by a computed value.
					object formula = range.Formula;
					if (formula != null && formula.ToString().StartsWith("="))
						return;
					object newVal = processValue(value);
					if (Convert.ToString(newVal) != Convert.ToString(value))
					{
						changedCellsCount++;
						value = newVal;
					}
				}

				// The test uses the run-wide counter, so once any cell in the run has changed,
				// every later block is written back.
				if (changedCellsCount > 0)
                {
                    // For a block with a table style, the formats are copied, the values written,
                    // and the formats pasted back. Copy mode is then cleared so the copy marquee
                    // does not remain.
                    if (adxRangeUtils.HasTableStyle(range))
                    {
                        range.Copy();
                        range.Value = value;
                        range.PasteSpecial(XlPasteType.xlPasteFormats, XlPasteSpecialOperation.xlPasteSpecialOperationNone);
                        adxExcelUtils.Application.CutCopyMode = false;
                    }
                    else
                        range.Value = value;
                }
			}
			catch (Exception x)
			{
				changedCellsCount = changedBefore;
				AddinManager.Logger.AddException("fillAreaRange()", x);
			}
		}
		/// <summary>
		/// Walks the 1-based Areas collection and cuts each area into row blocks of
		/// maxProcessingRowsCount for fillAreaRange. Cancellation from the progress dialog is
		/// checked after every block and after every area.
		/// </summary>
		private void fillRange(ProgressValueArgs e, Areas rangeAreas, int areasCount)
		{
			for (int areaIndex = 1; areaIndex <= areasCount; areaIndex++)
			{
				Range area = null;
				try
				{
					area = rangeAreas[areaIndex];
					int rowCount = adxRangeUtils.RowsCount(area);
					int colCount = adxRangeUtils.ColumnsCount(area);
					// For example, 25000 rows give 2 full blocks and a remainder of 5000, so 3
					// blocks, the last holding 5000. Exactly 20000 rows give 2 blocks, and the
					// last is a full 10000.
					int portionsCount = rowCount / maxProcessingRowsCount;
					int lastPortionRowCount = rowCount % maxProcessingRowsCount;
					if (lastPortionRowCount == 0)
					    lastPortionRowCount = maxProcessingRowsCount;
					else
					    portionsCount++;

                    // An area under the block size yields 0 full blocks plus a remainder, so
                    // portionsCount is 1 and the area is processed whole.
                    if (portionsCount == 1)
                    {
                        fillAreaRange(e, area);
                    }
                    else
                    {
                        for (int part = 0; part < portionsCount; part++)
                        {
                            Range subRange = null;
                            Range subRangeOrigin = null;
                            try
                            {
                                int subrowCount = maxProcessingRowsCount;
                                if (part == portionsCount - 1)
                                    subrowCount = lastPortionRowCount;
                                // Resize sets the block's size from the area's top-left cell, and
                                // Offset moves it down by part times 10000 rows. For example, part
                                // 2 of a 25000-row area starts 20000 rows down and is 5000 rows
                                // tall.
                                subRangeOrigin = area.Resize[subrowCount, colCount];
                                subRange = subRangeOrigin.Offset[part*maxProcessingRowsCount];
                                fillAreaRange(e, subRange);
                            }
                            finally
                            {
                                // The resized range and the offset range are separate COM objects,
                                // so each is released.
                                if (subRange != null)
                                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(subRange);
                                subRange = null;
                                if (subRangeOrigin != null)
                                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(subRangeOrigin);
                                subRangeOrigin = null;
                            }
                            if (e.Cancel)
                                break;
                        }
                    }
				}
				finally
				{
                    if (area != null)
						AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(area);
					area = null;
				}
				if (e.Cancel)
					break;
			}
		}
			
		/// <summary>
		/// Returns the value with the operation's text added, or the input value when no change
		/// applies. Callers compare the result with the input to detect a change. Empty text to add
		/// leaves every value as it is.
		/// </summary>
		private object processValue(object value)
		{
			if (String.IsNullOrEmpty(operation.Text))
				return value;
			if (operation.SkipBlanks)
				if (value == null || String.IsNullOrEmpty(value.ToString()))
					return value;
			// isNumber parses with the invariant culture, so a text cell such as 12.5 also counts
			// as a number and is skipped.
			if (operation.ProcessTextCellsOnly)
				if (isNumber(value))
					return value;
			switch (operation.Position)
			{
				case AddTextOperation.AddPosition.AtTheBeggining:
					if (value == null)
						value = String.Empty;
					// For example, text Mr. with the value Smith gives Mr.Smith; a null value
					// becomes the added text alone.
					value = operation.Text + value.ToString();
					break;
				case AddTextOperation.AddPosition.AtTheEnd:
					if (value == null)
						value = String.Empty;
					value = value.ToString() + operation.Text;
					break;
				case AddTextOperation.AddPosition.BeforeText:
					if (value != null && !String.IsNullOrEmpty(operation.BeforeText))
					{
						// Every occurrence gets the prefix; for example, before-text b with text X
						// turns abcab into aXbcaXb. A value without the search text comes back as
						// an equal string and is not counted.
						value = value.ToString().Replace(operation.BeforeText, operation.Text + operation.BeforeText);
					}
					break;
				case AddTextOperation.AddPosition.AfterText:
					if (value != null && !String.IsNullOrEmpty(operation.AfterText))
					{
						// For example, after-text a with text X turns banana into baXnaXnaX.
						value = value.ToString().Replace(operation.AfterText, operation.AfterText + operation.Text);
					}
					break;
				case AddTextOperation.AddPosition.AfterChar:
					if (value != null)
					{
						string valueString = value.ToString();
						// A position beyond the value's length leaves the value unchanged. With
						// text X and number 2, abcde becomes abXcde when counted from the
						// beginning, and abcXde when counted from the end (insert at 5 - 2 = 3).
						if (operation.AfterCharNumber <= valueString.Length)
						{
							if (operation.AfterCharDirection == AddTextOperation.AddCharDirection.Beggining)
							{
								value = valueString.Insert(operation.AfterCharNumber, operation.Text);
							}
							else
							{
								value = valueString.Insert(valueString.Length - operation.AfterCharNumber, operation.Text);
							}
						}
					}
					break;
			}
			return value;
		}
		/// <summary>
		/// A value counts as a number when its string form parses as a double with any number style
		/// in the invariant culture; for example, 1,000 and 1e3 count, and abc does not.
		/// </summary>
		private bool isNumber(object value)
		{
			if (value == null)
				return false;
			double dValue;
			return double.TryParse(Convert.ToString(value), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dValue);
		}

		/// <summary>
		/// Copies the control state into a new AddTextOperation. Each checked radio overwrites
		/// Position in turn, so the single checked radio wins. The search text, character number
		/// and direction are filled only for the option that uses them, and any direction text
		/// other than the localized beginning choice means counting from the end.
		/// </summary>
		private AddTextOperation getOperation()
		{
            AddTextOperation op = new AddTextOperation();
			op.Text = comboBoxText.Text;

			if (radioBeginning.Checked)
				op.Position = AddTextOperation.AddPosition.AtTheBeggining;
			if (radioEnd.Checked)
				op.Position = AddTextOperation.AddPosition.AtTheEnd;
			if (radioBeforeText.Checked)
			{
				op.Position = AddTextOperation.AddPosition.BeforeText;
				op.BeforeText = comboBoxBeforeText.Text;
			}
			if (radioAfterText.Checked)
			{
				op.Position = AddTextOperation.AddPosition.AfterText;
				op.AfterText = comboBoxAfterText.Text;
			}
			if (radioAfterChar.Checked)
			{
				op.Position = AddTextOperation.AddPosition.AfterChar;
				// The designer limits the spinner to 1 through 255.
				op.AfterCharNumber = Convert.ToInt32(spinnerAfterChar.Value);
				op.AfterCharDirection = comboBoxAfterChar.Text == Localization.ui.cbAfterCharBeginning
					? AddTextOperation.AddCharDirection.Beggining
					: AddTextOperation.AddCharDirection.End;
			}
			op.ProcessTextCellsOnly = checkBoxTextOnly.Checked;
			op.SkipBlanks = checkBoxSkipBlanks.Checked;

			return op;
		}

		/// <summary>
		/// Writes the control values to the registry options. Position is stored as an index: 0 for
		/// the beginning, 1 for the end, 2 for before text, 3 for after text and 4 for after
		/// character, with 0 also used when no radio is checked. The direction is stored as 0 for
		/// the beginning choice and 1 otherwise.
		/// </summary>
		internal override void SaveSettings(adxRegistry regOptions)
		{
		    if (loadSettingsInProgress)
		        return;

			//AddText
			regOptions.cbAddText = comboBoxText.Text;
			regOptions.cbAddTextItems = Common.ComboboxItemsToArray(comboBoxText);
            //Position
			int iChecked = 0;
			if (radioBeginning.Checked)
				iChecked = 0;
			else
				if (radioEnd.Checked)
					iChecked = 1;
				else
					if (radioBeforeText.Checked)
						iChecked = 2;
					else
						if (radioAfterText.Checked)
							iChecked = 3;
						else
							if (radioAfterChar.Checked)
								iChecked = 4;
			regOptions.addTextPosition = iChecked;

			regOptions.cbBeforeText = comboBoxBeforeText.Text;
            regOptions.cbBeforeTextItems = Common.ComboboxItemsToArray(comboBoxBeforeText);
			regOptions.cbAfterText = comboBoxAfterText.Text;
            regOptions.cbAfterTextItems = Common.ComboboxItemsToArray(comboBoxAfterText);

			regOptions.edAfterChar = Convert.ToInt32(spinnerAfterChar.Value);
	        regOptions.cbAfterChar = comboBoxAfterChar.Text == Localization.ui.cbAfterCharBeginning ? 0 : 1;
			regOptions.cbCellsOnly = checkBoxTextOnly.Checked;
			regOptions.cbSkipBlanks = checkBoxSkipBlanks.Checked;

            regOptions.AddTextBackupChecked = checkBoxBackup.Checked;
            regOptions.AddTextBackupAction = checkBoxBackup.Action;
		}
		/// <summary>
		/// Restores the controls from the registry options. A combo's item list is replaced only
		/// when a saved list exists; otherwise the designer items stay.
		/// </summary>
		internal override void LoadSettings(adxRegistry regOptions)
		{
		    loadSettingsInProgress = true;
			comboBoxText.Text = regOptions.cbAddText;
			if (regOptions.cbAddTextItems != null)
			{
			    this.comboBoxText.Items.Clear();
			    this.comboBoxText.Items.AddRange(regOptions.cbAddTextItems);
			}
			int iChecked = regOptions.addTextPosition;
			radioBeginning.Checked = (iChecked == 0);
			radioEnd.Checked = (iChecked == 1);
			radioBeforeText.Checked = (iChecked == 2);
			radioAfterText.Checked = (iChecked == 3);
			radioAfterChar.Checked = (iChecked == 4);

			comboBoxBeforeText.Text = regOptions.cbBeforeText;
            if (regOptions.cbBeforeTextItems != null)
            {
                this.comboBoxBeforeText.Items.Clear();
                this.comboBoxBeforeText.Items.AddRange(regOptions.cbBeforeTextItems);
            }
            comboBoxAfterText.Text = regOptions.cbAfterText;
            if (regOptions.cbAfterTextItems != null)
            {
                this.comboBoxAfterText.Items.Clear();
                this.comboBoxAfterText.Items.AddRange(regOptions.cbAfterTextItems);
            }
			spinnerAfterChar.Value = regOptions.edAfterChar;
			comboBoxAfterChar.Value = regOptions.cbAfterChar == 0
				? Localization.ui.cbAfterCharBeginning
				: Localization.ui.cbAfterCharEnd;
			checkBoxTextOnly.Checked = regOptions.cbCellsOnly;
			checkBoxSkipBlanks.Checked = regOptions.cbSkipBlanks;

            checkBoxBackup.Checked = regOptions.AddTextBackupChecked;
            checkBoxBackup.Action = regOptions.AddTextBackupAction;

			// Refreshes enablement once all values are in place; the loading flag is cleared only
			// after that.
			UpdateControls(0);
		    loadSettingsInProgress = false;
		}

		/// <summary>
		/// Shared by the text combos and the spinner: any edit re-evaluates which controls and the
		/// action button are enabled.
		/// </summary>
		private void onComboBox_TextChanged(object sender, EventArgs e)
		{
			this.UpdateControls(1);
		}
        /// <summary>
        /// Re-evaluates enablement as the main text changes, passing the new text's length.
        /// </summary>
        void comboBoxText_TextChanging(object sender, TextChangingEventArgs e)
        {
            this.UpdateControls(e.NewText.Length);
        }
		private void on_SizeChanged(object sender, EventArgs e)
		{
			ChangeSizes();
		}
		/// <summary>
		/// Shared by the radios, the checkboxes, the direction combo and the backup control: each
		/// change is saved at once and enablement is refreshed.
		/// </summary>
		private void onCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			SaveSettings(base.owner.RegOptions);
			UpdateControls(0);
		}
		private void onButtonAddText_Click(object sender, EventArgs e)
		{
			processData();
		}

		/// <summary>
		/// The AutoBackup subscription is removed on every call, whatever the disposing flag,
		/// before the base class finishes disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			AutoBackup.OnAutoBackupSettingsChanged -= OnAutoBackupSettingsChanged;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built controls and event wiring. ChangeSizes later recomputes the combo widths
		/// and all vertical positions from these values at runtime.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddText));
			this.checkBoxBackup = new AddinExpress.AddIns.AdxControls.CheckBoxBackup();
			this.buttonAddText = new AddinExpress.AddIns.AdxControls.Button();
			this.lableText = new AddinExpress.AddIns.AdxControls.Label();
			this.labelPosition = new AddinExpress.AddIns.AdxControls.Label();
			this.radioBeginning = new AddinExpress.AddIns.AdxControls.RadioButton();
			this.radioEnd = new AddinExpress.AddIns.AdxControls.RadioButton();
			this.radioBeforeText = new AddinExpress.AddIns.AdxControls.RadioButton();
			this.radioAfterText = new AddinExpress.AddIns.AdxControls.RadioButton();
			this.radioAfterChar = new AddinExpress.AddIns.AdxControls.RadioButton();
			this.comboBoxText = new AddinExpress.AddIns.AdxControls.ComboBox();
			this.comboBoxBeforeText = new AddinExpress.AddIns.AdxControls.ComboBox();
			this.comboBoxAfterText = new AddinExpress.AddIns.AdxControls.ComboBox();
			this.comboBoxAfterChar = new AddinExpress.AddIns.AdxControls.ComboBox();
			this.spinnerAfterChar = new AddinExpress.AddIns.AdxControls.Spinner();
			this.checkBoxTextOnly = new AddinExpress.AddIns.AdxControls.CheckBox();
			this.checkBoxSkipBlanks = new AddinExpress.AddIns.AdxControls.CheckBox();
			this.tableColumnPreview = new AddinExpress.AddIns.AdxControls.TableColumn();
			this.SuspendLayout();
			// 
			// checkBoxBackup
			// 
			this.checkBoxBackup.Action = AddinExpress.AddIns.AdxControls.AutoBackupActions.BackupWorksheet;
			this.checkBoxBackup.Checked = false;
			this.checkBoxBackup.EnableWorkbookAutoBackup = true;
			this.checkBoxBackup.Location = new System.Drawing.Point(12, 330);
			this.checkBoxBackup.Name = "checkBoxBackup";
			this.checkBoxBackup.Size = new System.Drawing.Size(164, 19);
			this.checkBoxBackup.TabIndex = 12;
			this.checkBoxBackup.Text = "Back up worksheet";
			this.checkBoxBackup.SettingsChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
			// 
			// buttonAddText
			// 
			this.buttonAddText.Badge = -1;
			this.buttonAddText.BadgeImage = null;
			this.buttonAddText.BadgePaddings = new System.Windows.Forms.Padding(0);
			this.buttonAddText.ButtonType = AddinExpress.AddIns.AdxControls.ButtonType.Action;
			this.buttonAddText.DisabledBadgeImage = null;
			this.buttonAddText.DisabledImage = null;
			this.buttonAddText.DisabledImageSprite = null;
			this.buttonAddText.DisableTableStyle = false;
			this.buttonAddText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonAddText.Image = null;
			this.buttonAddText.ImageSprite = null;
			this.buttonAddText.Location = new System.Drawing.Point(245, 330);
			this.buttonAddText.Name = "buttonAddText";
			this.buttonAddText.Size = new System.Drawing.Size(78, 24);
			this.buttonAddText.TabIndex = 13;
			this.buttonAddText.Tag = "1";
			this.buttonAddText.Text = "Add text";
			this.buttonAddText.WithArrow = false;
			this.buttonAddText.Click += new System.EventHandler(this.onButtonAddText_Click);
			// 
			// lableText
			// 
			this.lableText.AutoSize = true;
			this.lableText.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.lableText.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Header;
			this.lableText.Location = new System.Drawing.Point(12, 3);
			this.lableText.Name = "lableText";
			this.lableText.Size = new System.Drawing.Size(225, 15);
			this.lableText.TabIndex = 153;
			this.lableText.Text = "Add the following text in the selected cells:";
			// 
			// labelPosition
			// 
			this.labelPosition.AutoSize = true;
			this.labelPosition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.labelPosition.LabelType = AddinExpress.AddIns.AdxControls.LabelType.Header;
			this.labelPosition.Location = new System.Drawing.Point(12, 69);
			this.labelPosition.Name = "labelPosition";
			this.labelPosition.Size = new System.Drawing.Size(139, 15);
			this.labelPosition.TabIndex = 154;
			this.labelPosition.Text = "Select position in the cells:";
			// 
			// radioBeginning
			// 
			this.radioBeginning.AutoSize = true;
			this.radioBeginning.Checked = true;
			this.radioBeginning.Location = new System.Drawing.Point(12, 97);
			this.radioBeginning.Name = "radioBeginning";
			this.radioBeginning.Size = new System.Drawing.Size(110, 19);
			this.radioBeginning.TabIndex = 1;
			this.radioBeginning.TabStop = true;
			this.radioBeginning.Text = "At the beginning";
			this.radioBeginning.UseDefaultStyle = true;
			this.radioBeginning.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
			// 
			// radioEnd
			// 
			this.radioEnd.AutoSize = true;
			this.radioEnd.Location = new System.Drawing.Point(12, 133);
			this.radioEnd.Name = "radioEnd";
			this.radioEnd.Size = new System.Drawing.Size(76, 19);
			this.radioEnd.TabIndex = 2;
			this.radioEnd.Text = "At the end";
			this.radioEnd.UseDefaultStyle = true;
			this.radioEnd.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
			// 
			// radioBeforeText
			// 
			this.radioBeforeText.AutoSize = true;
			this.radioBeforeText.Location = new System.Drawing.Point(12, 169);
			this.radioBeforeText.Name = "radioBeforeText";
			this.radioBeforeText.Size = new System.Drawing.Size(80, 19);
			this.radioBeforeText.TabIndex = 3;
			this.radioBeforeText.Text = "Before text:";
			this.radioBeforeText.UseDefaultStyle = true;
			this.radioBeforeText.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
			// 
			// radioAfterText
			// 
			this.radioAfterText.AutoSize = true;
			this.radioAfterText.Location = new System.Drawing.Point(12, 205);
			this.radioAfterText.Name = "radioAfterText";
			this.radioAfterText.Size = new System.Drawing.Size(72, 19);
			this.radioAfterText.TabIndex = 5;
			this.radioAfterText.Text = "After text:";
			this.radioAfterText.UseDefaultStyle = true;
			this.radioAfterText.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
			// 
			// radioAfterChar
			// 
			this.radioAfterChar.AutoSize = true;
			this.radioAfterChar.Location = new System.Drawing.Point(12, 241);
			this.radioAfterChar.Name = "radioAfterChar";
			this.radioAfterChar.Size = new System.Drawing.Size(112, 19);
			this.radioAfterChar.TabIndex = 7;
			this.radioAfterChar.Text = "After character #:";
			this.radioAfterChar.UseDefaultStyle = true;
			this.radioAfterChar.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
			// 
			// comboBoxText
			// 
			this.comboBoxText.AllowOnlyNumbers = false;
			this.comboBoxText.AllowPopupWhenTextChanged = true;
			this.comboBoxText.AutoResetErrorMode = true;
			this.comboBoxText.DescriptionWidthPercent = 65;
			this.comboBoxText.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
			this.comboBoxText.IsDropDown = false;
			this.comboBoxText.IsSymbolsTyping = false;
			this.comboBoxText.Items = ((List<object>)(resources.GetObject("comboBoxText.Items")));
			this.comboBoxText.Location = new System.Drawing.Point(12, 25);
			this.comboBoxText.MaxLength = 16000;
			this.comboBoxText.MaxPopupItemsCount = 10;
			this.comboBoxText.Name = "comboBoxText";
			this.comboBoxText.PasswordChar = '\0';
			this.comboBoxText.Placeholder = null;
			this.comboBoxText.SelectedIndex = -1;
			this.comboBoxText.ShowDescription = false;
			this.comboBoxText.ShowDropButton = true;
			this.comboBoxText.Size = new System.Drawing.Size(311, 24);
			this.comboBoxText.TabIndex = 0;
			this.comboBoxText.UseDefaultStyle = true;
			this.comboBoxText.Value = "";
			this.comboBoxText.TextChanging += new AddinExpress.AddIns.AdxControls.TextChangingEventHandler(this.comboBoxText_TextChanging);
			this.comboBoxText.TextChanged += new System.EventHandler(this.onComboBox_TextChanged);
			// 
			// comboBoxBeforeText
			// 
			this.comboBoxBeforeText.AllowOnlyNumbers = false;
			this.comboBoxBeforeText.AllowPopupWhenTextChanged = true;
			this.comboBoxBeforeText.AutoResetErrorMode = true;
			this.comboBoxBeforeText.DescriptionWidthPercent = 65;
			this.comboBoxBeforeText.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
			this.comboBoxBeforeText.IsDropDown = false;
			this.comboBoxBeforeText.IsSymbolsTyping = false;
			this.comboBoxBeforeText.Items = ((List<object>)(resources.GetObject("comboBoxBeforeText.Items")));
			this.comboBoxBeforeText.Location = new System.Drawing.Point(132, 167);
			this.comboBoxBeforeText.MaxLength = 255;
			this.comboBoxBeforeText.MaxPopupItemsCount = 10;
			this.comboBoxBeforeText.Name = "comboBoxBeforeText";
			this.comboBoxBeforeText.PasswordChar = '\0';
			this.comboBoxBeforeText.Placeholder = null;
			this.comboBoxBeforeText.SelectedIndex = -1;
			this.comboBoxBeforeText.ShowDescription = false;
			this.comboBoxBeforeText.ShowDropButton = true;
			this.comboBoxBeforeText.Size = new System.Drawing.Size(191, 24);
			this.comboBoxBeforeText.TabIndex = 4;
			this.comboBoxBeforeText.UseDefaultStyle = true;
			this.comboBoxBeforeText.Value = "";
			this.comboBoxBeforeText.TextChanged += new System.EventHandler(this.onComboBox_TextChanged);
			// 
			// comboBoxAfterText
			// 
			this.comboBoxAfterText.AllowOnlyNumbers = false;
			this.comboBoxAfterText.AllowPopupWhenTextChanged = true;
			this.comboBoxAfterText.AutoResetErrorMode = true;
			this.comboBoxAfterText.DescriptionWidthPercent = 65;
			this.comboBoxAfterText.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
			this.comboBoxAfterText.IsDropDown = false;
			this.comboBoxAfterText.IsSymbolsTyping = false;
			this.comboBoxAfterText.Items = ((List<object>)(resources.GetObject("comboBoxAfterText.Items")));
			this.comboBoxAfterText.Location = new System.Drawing.Point(132, 203);
			this.comboBoxAfterText.MaxLength = 255;
			this.comboBoxAfterText.MaxPopupItemsCount = 10;
			this.comboBoxAfterText.Name = "comboBoxAfterText";
			this.comboBoxAfterText.PasswordChar = '\0';
			this.comboBoxAfterText.Placeholder = null;
			this.comboBoxAfterText.SelectedIndex = -1;
			this.comboBoxAfterText.ShowDescription = false;
			this.comboBoxAfterText.ShowDropButton = true;
			this.comboBoxAfterText.Size = new System.Drawing.Size(191, 24);
			this.comboBoxAfterText.TabIndex = 6;
			this.comboBoxAfterText.UseDefaultStyle = true;
			this.comboBoxAfterText.Value = "";
			this.comboBoxAfterText.TextChanged += new System.EventHandler(this.onComboBox_TextChanged);
			// 
			// comboBoxAfterChar
			// 
			this.comboBoxAfterChar.AllowOnlyNumbers = false;
			this.comboBoxAfterChar.AllowPopupWhenTextChanged = true;
			this.comboBoxAfterChar.AutoResetErrorMode = true;
			this.comboBoxAfterChar.DescriptionWidthPercent = 65;
			this.comboBoxAfterChar.ErrorMode = AddinExpress.AddIns.AdxControls.TextBoxErrorMode.None;
			this.comboBoxAfterChar.IsDropDown = true;
			this.comboBoxAfterChar.IsSymbolsTyping = false;
			this.comboBoxAfterChar.Items = ((List<object>)(resources.GetObject("comboBoxAfterChar.Items")));
			this.comboBoxAfterChar.Location = new System.Drawing.Point(189, 239);
			this.comboBoxAfterChar.MaxLength = 32767;
			this.comboBoxAfterChar.MaxPopupItemsCount = 10;
			this.comboBoxAfterChar.Name = "comboBoxAfterChar";
			this.comboBoxAfterChar.PasswordChar = '\0';
			this.comboBoxAfterChar.Placeholder = null;
			this.comboBoxAfterChar.SelectedIndex = 0;
			this.comboBoxAfterChar.ShowDescription = false;
			this.comboBoxAfterChar.ShowDropButton = true;
			this.comboBoxAfterChar.Size = new System.Drawing.Size(134, 24);
			this.comboBoxAfterChar.TabIndex = 9;
			this.comboBoxAfterChar.Text = "from the beginning";
			this.comboBoxAfterChar.UseDefaultStyle = true;
			this.comboBoxAfterChar.Value = "from the beginning";
			this.comboBoxAfterChar.ValueChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
			// 
			// spinnerAfterChar
			// 
			this.spinnerAfterChar.AllowDecimalValues = false;
			this.spinnerAfterChar.DecimalPlaces = 0;
			this.spinnerAfterChar.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinnerAfterChar.Location = new System.Drawing.Point(132, 239);
			this.spinnerAfterChar.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.spinnerAfterChar.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinnerAfterChar.Name = "spinnerAfterChar";
			this.spinnerAfterChar.SelectAllOnFocus = false;
			this.spinnerAfterChar.Size = new System.Drawing.Size(51, 24);
			this.spinnerAfterChar.TabIndex = 8;
			this.spinnerAfterChar.Text = "1";
			this.spinnerAfterChar.ThousandsSeparator = false;
			this.spinnerAfterChar.UseDefaultStyle = true;
			this.spinnerAfterChar.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinnerAfterChar.ValueChanged += new System.EventHandler(this.onComboBox_TextChanged);
			// 
			// checkBoxTextOnly
			// 
			this.checkBoxTextOnly.AutoSize = true;
			this.checkBoxTextOnly.Location = new System.Drawing.Point(132, 289);
			this.checkBoxTextOnly.Name = "checkBoxTextOnly";
			this.checkBoxTextOnly.Size = new System.Drawing.Size(135, 19);
			this.checkBoxTextOnly.TabIndex = 10;
			this.checkBoxTextOnly.Text = "Process only text cells";
			this.checkBoxTextOnly.UseDefaultStyle = true;
			this.checkBoxTextOnly.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
			// 
			// checkBoxSkipBlanks
			// 
			this.checkBoxSkipBlanks.AutoSize = true;
			this.checkBoxSkipBlanks.Location = new System.Drawing.Point(12, 289);
			this.checkBoxSkipBlanks.Name = "checkBoxSkipBlanks";
			this.checkBoxSkipBlanks.Size = new System.Drawing.Size(106, 19);
			this.checkBoxSkipBlanks.TabIndex = 11;
			this.checkBoxSkipBlanks.Text = "Skip empty cells";
			this.checkBoxSkipBlanks.UseDefaultStyle = true;
			this.checkBoxSkipBlanks.CheckedChanged += new System.EventHandler(this.onCheckBox_CheckedChanged);
			// 
			// tableColumnPreview
			// 
			this.tableColumnPreview.AllowHighlightText = true;
			this.tableColumnPreview.AllowSort = false;
			this.tableColumnPreview.Caption = "Preview";
			this.tableColumnPreview.Checked = false;
			this.tableColumnPreview.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.tableColumnPreview.ColumnType = AddinExpress.AddIns.AdxControls.TableColumnType.Text;
			this.tableColumnPreview.FieldName = "Preview";
			this.tableColumnPreview.Fixed = false;
			this.tableColumnPreview.FullSizeButtons = false;
			this.tableColumnPreview.Image = null;
			this.tableColumnPreview.ImageSprite = null;
			this.tableColumnPreview.Items = ((List<object>)(resources.GetObject("tableColumnPreview.Items")));
			this.tableColumnPreview.MaxPopupItemsCount = 10;
			this.tableColumnPreview.MinimumWidth = 5;
			this.tableColumnPreview.NullValue = "";
			this.tableColumnPreview.ShowHeaderCheckBox = false;
			this.tableColumnPreview.SortOrder = System.Windows.Forms.SortOrder.None;
			this.tableColumnPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tableColumnPreview.Visible = true;
			this.tableColumnPreview.Width = 75;
			// 
			// AddText
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.checkBoxSkipBlanks);
			this.Controls.Add(this.checkBoxTextOnly);
			this.Controls.Add(this.spinnerAfterChar);
			this.Controls.Add(this.comboBoxAfterChar);
			this.Controls.Add(this.comboBoxAfterText);
			this.Controls.Add(this.comboBoxBeforeText);
			this.Controls.Add(this.comboBoxText);
			this.Controls.Add(this.radioAfterChar);
			this.Controls.Add(this.radioAfterText);
			this.Controls.Add(this.radioBeforeText);
			this.Controls.Add(this.radioEnd);
			this.Controls.Add(this.radioBeginning);
			this.Controls.Add(this.labelPosition);
			this.Controls.Add(this.lableText);
			this.Controls.Add(this.checkBoxBackup);
			this.Controls.Add(this.buttonAddText);
			this.Name = "AddText";
			this.Size = new System.Drawing.Size(338, 407);
			this.SizeChanged += new System.EventHandler(this.on_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
