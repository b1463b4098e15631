/*
 * Enables or disables a fixed set of command bar and ribbon controls in response to Excel sheet
 * and window events. The constructor subscribes to the events. Each handler works out a state and
 * passes it to EnableButtons, which sets every non-null control and then raises EnabledChanged.
 * Controls are enabled only when the active sheet is a worksheet and, on window events, the window
 * is not minimized.
 */
using System;
using System.Collections.Generic;
using AddinExpress.AddIns.XL;
using Microsoft.Office.Interop.Excel;

namespace AddinExpress.AddIns.Common
{ 
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ExcelButtonEnabledStateHandler
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void EnabledChangedEventHandler(object sender, bool enabled);

        /// <summary>
        /// Either collection may be null, and null entries are skipped. Both are enumerated again
        /// on every update, so a lazy sequence is re-evaluated each time.
        /// </summary>
        private IEnumerable<AddinExpress.MSO.ADXCommandBarControl> commandbarControls;
        private IEnumerable<AddinExpress.MSO.IADXRibbonComponent> ribbonControls;

        public ExcelButtonEnabledStateHandler(AddinExpress.MSO.ADXExcelAppEvents excelAppEvents, IEnumerable<AddinExpress.MSO.ADXCommandBarControl> commandbarControls,
            IEnumerable<AddinExpress.MSO.IADXRibbonComponent> ribbonControls)
        {
            this.commandbarControls = commandbarControls;
            this.ribbonControls = ribbonControls;

            ConnectEvents(excelAppEvents);
        }

        /// <summary>
        /// With no controls, only EnabledChanged subscribers see the state changes.
        /// </summary>
        public ExcelButtonEnabledStateHandler(AddinExpress.MSO.ADXExcelAppEvents excelAppEvents) 
            : this (excelAppEvents, null, null)
        { 
        } 

        /// <summary>
        /// excelAppEvents must not be null, or the constructor throws here.
        /// </summary>
        private void ConnectEvents(AddinExpress.MSO.ADXExcelAppEvents excelAppEvents)
        {
            excelAppEvents.SheetActivate += adxExcelEvents_SheetActivate;
            excelAppEvents.SheetDeactivate += adxExcelEvents_SheetDeactivate;
            excelAppEvents.WindowActivate += adxExcelEvents_WindowActivate;
            excelAppEvents.WindowDeactivate += adxExcelEvents_WindowDeactivate;
	    excelAppEvents.WindowResize += adxExcelEvents_WindowResize;
        } 

	public event EnabledChangedEventHandler EnabledChanged;

	/// <summary>
	/// Controls are set first, then listeners are told. Listeners fire on every call, even when the
	/// value has not changed.
	/// </summary>
	public void EnableButtons(bool enabled)
	{
		EnableCommandbarControls(enabled);
		EnableRibbonControls(enabled);
		if (EnabledChanged != null)
			EnabledChanged(this, enabled);
	}

        #region Ribbon buttons management

        private void EnableRibbonControls(bool enabled)
        {
            if (ribbonControls != null)
            {
                foreach (var control in ribbonControls)
                {
                    if (control != null)
                        control.Enabled = enabled;
                }
            }
        }

        #endregion

        #region Commandbar buttons management

        private void EnableCommandbarControls(bool enabled)
        {
            if (commandbarControls != null)
            {
                foreach (var control in commandbarControls)
                {
                    if (control != null)
                        control.Enabled = enabled;
                }
            }
        }

        #endregion

        #region Excel Events

        private void adxExcelEvents_SheetActivate(object sender, object hostObj)
        {
            EnableButtons(adxWorksheetUtils.IsWorksheet(hostObj));
        }

        /// <summary>
        /// If Excel reports no active sheet, the state is left unchanged.
        /// </summary>
        private void adxExcelEvents_SheetDeactivate(object sender, object hostObj)
        {
            object hostWorkSheet = null;

            try
            {
                hostWorkSheet = adxExcelUtils.Application.ActiveSheet;

                if (hostWorkSheet != null)
                    EnableButtons(adxWorksheetUtils.IsWorksheet(hostWorkSheet));
            }
            finally
            {
                adxUtils.ReleaseComObject(hostWorkSheet);
            }
        }

        private void adxExcelEvents_WindowActivate(object sender, object hostObj, object window)
        {
            object hostWorkSheet = null;

            try
            {
                // WindowState is read late-bound with Excel's culture. Example: a minimized window
                // gives false even when a worksheet is active.
                XlWindowState state = (XlWindowState)window.GetType().InvokeMember("WindowState", System.Reflection.BindingFlags.GetProperty,
                   null, window, null, adxExcelUtils.Application.excelCulture);
                hostWorkSheet = (window as Window).ActiveSheet;
                EnableButtons(state != XlWindowState.xlMinimized && adxWorksheetUtils.IsWorksheet(hostWorkSheet));
            }
            finally
            {
                adxUtils.ReleaseComObject(hostWorkSheet);
            }
        }

        /// <summary>
        /// This handler can only disable: it does so when there is no active workbook or at most
        /// one workbook is open, and otherwise leaves the state alone.
        /// </summary>
        private void adxExcelEvents_WindowDeactivate(object sender, object hostObj, object window)
        {
            Workbooks workBooks = null;
            Workbook workBook = null;
            try
            {
                workBook = adxExcelUtils.Application.ActiveWorkbook;
                workBooks = adxExcelUtils.Application.Workbooks;

                if ((workBook == null) || (workBooks.Count <= 1))
                    EnableButtons(false);
            }
            finally
            {
                adxUtils.ReleaseComObject(workBook);
                adxUtils.ReleaseComObject(workBooks);
            }
        }

		/// <summary>
		/// Uses the same rule as WindowActivate, so restoring a minimized window onto a worksheet
		/// re-enables the controls.
		/// </summary>
		private void adxExcelEvents_WindowResize(object sender, object hostObj, object window)
		{
			object hostWorkSheet = null;

			try
			{
				XlWindowState state = (XlWindowState) window.GetType().InvokeMember("WindowState", System.Reflection.BindingFlags.GetProperty,
				   null, window, null, adxExcelUtils.Application.excelCulture);
				hostWorkSheet = (window as Window).ActiveSheet;
				EnableButtons(state != XlWindowState.xlMinimized && adxWorksheetUtils.IsWorksheet(hostWorkSheet));
			}
			finally
			{
				adxUtils.ReleaseComObject(hostWorkSheet);
			}
		}

		#endregion
	}


}
