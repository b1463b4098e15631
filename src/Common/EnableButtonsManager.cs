/*
 * Keeps one process-wide manager that listens to add-in module and Excel window, sheet and
 * workbook events. After each event it works out whether the add-in buttons should be enabled and
 * pushes that to every registered IModule. Each module receives !DisableAblebitsRibbon && Enable.
 * InitializeManager must run before Add, because Add and Remove do nothing while no instance
 * exists. FinalizeManager, which the add-in's finalize event also calls, unhooks every event and
 * drops the instance. TRACE is defined so that the Trace.WriteLine calls below are compiled in.
 */
#define TRACE

using AddinExpress.AddIns.XL;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace AddinExpress.AddIns.Common
{ 
	[System.Runtime.InteropServices.ComVisible(false)]
	public class EnableButtonsManager : IDisposable
	{
		/// <summary>
		/// When a manager exists, setting this pushes the new combined state to all modules at
		/// once. Otherwise the value is only stored and takes effect on the next update.
		/// </summary>
		public static bool DisableAblebitsRibbon
		{
			get { return _disableAblebitsRibbon; }
			set
			{
				_disableAblebitsRibbon = value;
				if (_instance != null)
				{
					_instance.UpdateButtons();
				}
			}
		}

		/// <summary>
		/// The last state worked out from Excel events, starting as true. It does not include
		/// DisableAblebitsRibbon.
		/// </summary>
		public static bool Enable
		{
			get { return _enable; }
		}

		/// <summary>
		/// Only the first call creates a manager, and later calls are ignored even if they pass a
		/// different module. The constructor itself stores the instance in _instance.
		/// </summary>
		public static void InitializeManager(IMainModule mainModule)
		{
			if (_instance == null)
				_instance = new EnableButtonsManager(mainModule);
		}

		/// <summary>
		/// Modules that receive EnableButtons, in the order they were added.
		/// </summary>
		private  List<IModule> items = new List<IModule>();

		/// <summary>
		/// Removing first keeps each module in the list at most once. Adding a module again moves
		/// it to the end, so it is updated last. Calls made before InitializeManager are not
		/// remembered.
		/// </summary>
		public static void Add(IModule item)
		{
			if (_instance != null)
			{
				_instance.items.Remove(item);
				_instance.items.Add(item);
			}
		}

		public static void Remove(IModule item)
		{
			if (_instance != null)
				_instance.items.Remove(item);
		}

		/// <summary>
		/// After this runs, Add and Remove are no-ops until InitializeManager runs again. The
		/// static _enable keeps its last value for the next manager.
		/// </summary>
		public static void FinalizeManager()
		{
			if (_instance != null)
			{
				_instance.items.Clear();
				_instance.Dispose();
				_instance = null;
			}
		}

		private static bool _enable = true;
		private static bool _disableAblebitsRibbon = false;
		private static EnableButtonsManager _instance = null;
		private AddinExpress.MSO.ADXAddinModule module;
		private AddinExpress.MSO.ADXExcelAppEvents events;
		/// <summary>
		/// Set by WorkbookBeforeClose, then read and reset by the next WindowDeactivate, so that a
		/// window lost to a close can be told apart from a plain window switch.
		/// </summary>
		private bool WorkbookBeforeCloseOccured = false;

		/// <summary>
		/// If mainModule or its members are null, nothing is subscribed. The manager then changes
		/// state only through the DisableAblebitsRibbon setter.
		/// </summary>
		private EnableButtonsManager(IMainModule mainModule)
		{
			_instance = this;

			if (mainModule != null)
			{
				events = mainModule.GetEvents();
				module = mainModule.Instance;
			}

			if (module != null)
			{
				module.AddinInitialize += module_AddinInitialize;
				module.AddinFinalize += module_AddinFinalize;
				module.AddinStartupComplete += module_AddinStartupComplete;
			}

			if (events != null)
			{
				events.WindowActivate += ExcelEvents_WindowActivate;
				events.WindowDeactivate += ExcelEvents_WindowDeactivate;
				events.SheetActivate += ExcelEvents_SheetActivate;
				events.SheetDeactivate += ExcelEvents_SheetDeactivate;
				events.NewWorkbook += ExcelEvents_WorkbookOpen;
				events.WorkbookOpen += ExcelEvents_WorkbookOpen;
				events.WorkbookActivate += ExcelEvents_WorkbookActivate;
				events.WindowResize += ExcelEvents_WindowResize;
				events.WorkbookBeforeClose += ExcelEvents_WorkbookBeforeClose;
				events.ProtectedViewWindowBeforeClose += ExcelEvents_ProtectedViewWindowBeforeClose;
				events.ProtectedViewWindowActivate += ExcelEvents_ProtectedViewWindowActivate;
				events.ProtectedViewWindowDeactivate += ExcelEvents_ProtectedViewWindowDeactivate;
			}
		}

		/// <summary>
		/// Buttons stay disabled while a protected view window is active, and come back when it
		/// deactivates or closes.
		/// </summary>
		void ExcelEvents_ProtectedViewWindowDeactivate(object sender, object protectedViewWindow)
		{
			SetEnableButtonsState(true);
		}

		void ExcelEvents_ProtectedViewWindowActivate(object sender, object protectedViewWindow)
		{
			SetEnableButtonsState(false);
		}


		void ExcelEvents_ProtectedViewWindowBeforeClose(object sender, AddinExpress.MSO.ADXExcelProtectedViewWindowBeforeCloseEventArgs e)
		{
			SetEnableButtonsState(true);
		}

		/// <summary>
		/// This only records the close; WindowDeactivate decides whether to disable.
		/// </summary>
		private void ExcelEvents_WorkbookBeforeClose(object sender, AddinExpress.MSO.ADXHostBeforeActionEventArgs e)
		{
			Trace.WriteLine("@@@ ExcelEvents_WorkbookBeforeClose");
			WorkbookBeforeCloseOccured = true;
		}

		/// <summary>
		/// Handlers return early when Excel's UserControl is false, meaning Excel was not started
		/// or made visible by the user. Exceptions from this handler are caught and dropped without
		/// a trace.
		/// </summary>
		private void ExcelEvents_WindowResize(object sender, object hostObj, object window)
		{
			try
			{
				if (window == null || hostObj == null || adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null || !adxExcelUtils.Application.excelApp.UserControl)
					return;

				object activeSheet = null;
				try
				{
					// If window is not an Excel Window, the as-cast yields null and the property
					// access throws, which the outer catch absorbs.
					activeSheet = (window as Microsoft.Office.Interop.Excel.Window).ActiveSheet;
					if (activeSheet != null)
					{
						SetEnableButtonsState(adxWorksheetUtils.IsWorksheet(activeSheet));
					}
				}
				finally
				{
					// The sheet's COM reference is released in finally, so it is freed even if
					// IsWorksheet throws.
					if (activeSheet != null)
					{
						adxUtils.ReleaseComObject(activeSheet);
						activeSheet = null;
					}
				}
			}
			catch (Exception)
			{
				;
			}

		}

		/// <summary>
		/// Activating any workbook enables the buttons, whatever kind of sheet is active in it.
		/// </summary>
		private void ExcelEvents_WorkbookActivate(object sender, object hostObj)
		{
			try
			{
				if (adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null || !adxExcelUtils.Application.excelApp.UserControl)
					return;

				SetEnableButtonsState(true);
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// This only unsubscribes; clearing items and resetting _instance are done by
		/// FinalizeManager.
		/// </summary>
		public void Dispose()
		{
			if (module != null)
			{
				module.AddinInitialize -= module_AddinInitialize;
				module.AddinFinalize -= module_AddinFinalize;
				module.AddinStartupComplete -= module_AddinStartupComplete;
			}

			if (events != null)
			{
				events.WindowActivate -= ExcelEvents_WindowActivate;
				events.WindowDeactivate -= ExcelEvents_WindowDeactivate;
				events.SheetActivate -= ExcelEvents_SheetActivate;
				events.SheetDeactivate -= ExcelEvents_SheetDeactivate;
				events.NewWorkbook -= ExcelEvents_WorkbookOpen;
				events.WorkbookOpen -= ExcelEvents_WorkbookOpen;
				events.WorkbookActivate -= ExcelEvents_WorkbookActivate;
				events.WindowResize -= ExcelEvents_WindowResize;
				events.WorkbookBeforeClose -= ExcelEvents_WorkbookBeforeClose;
				events.ProtectedViewWindowBeforeClose -= ExcelEvents_ProtectedViewWindowBeforeClose;
				events.ProtectedViewWindowActivate -= ExcelEvents_ProtectedViewWindowActivate;
				events.ProtectedViewWindowDeactivate -= ExcelEvents_ProtectedViewWindowDeactivate;
			}
		}

		/// <summary>
		/// _enable is static, so the new value survives FinalizeManager and a later
		/// InitializeManager.
		/// </summary>
		private void SetEnableButtonsState(bool enable)
		{
			_enable = enable;
			UpdateButtons();
		}

		/// <summary>
		/// Each module is updated inside its own try/catch, so one failing module does not stop the
		/// rest. Example: with DisableAblebitsRibbon true, every module gets false whatever _enable
		/// holds.
		/// </summary>
		private void UpdateButtons()
		{
			foreach (var item in items)
			{
				try
				{
					item.EnableButtons(!DisableAblebitsRibbon && _enable);
				}
				catch (Exception e)
				{
					Trace.WriteLine("@@@ EnableButtons.Error: " + e.Message);
				}
			}
		}

		void module_AddinInitialize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// At startup the buttons are enabled only if a workbook is open; for example, a Count of 0
		/// gives false and a Count of 2 gives true.
		/// </summary>
		void module_AddinStartupComplete(object sender, EventArgs e)
		{
			if (adxExcelUtils.Application == null)
				return;

			if (adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null || !adxExcelUtils.Application.excelApp.UserControl)
				return;
			Workbooks wbs = null;
			try
			{
				wbs = adxExcelUtils.Application.excelApp.Workbooks;
				SetEnableButtonsState(wbs.Count >= 1);
			}
			finally
			{
				if (wbs != null)
				{
					AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(wbs);
					wbs = null;
				}

			}
		}

		/// <summary>
		/// Buttons are re-enabled before teardown, then FinalizeManager unhooks every handler,
		/// including this one.
		/// </summary>
		void module_AddinFinalize(object sender, EventArgs e)
		{
			SetEnableButtonsState(true);
			EnableButtonsManager.FinalizeManager();
		}

		private void ExcelEvents_WindowActivate(object sender, object hostObj, object window)
		{
			try
			{
				if (window == null || hostObj == null || adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null || !adxExcelUtils.Application.excelApp.UserControl)
					return;

				object activeSheet = null;
				try
				{
					// Unlike WindowResize, IsWorksheet is called here even when ActiveSheet is
					// null.
					activeSheet = (window as Microsoft.Office.Interop.Excel.Window).ActiveSheet;
					SetEnableButtonsState(adxWorksheetUtils.IsWorksheet(activeSheet));
				}
				finally
				{
					if (activeSheet != null)
					{
						adxUtils.ReleaseComObject(activeSheet);
						activeSheet = null;
					}

				}

			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// Disables only when a workbook close came just before and at most one workbook remains.
		/// Example: flag true with Count 1 gives false; with the flag false, as on a plain window
		/// switch, the state stays as it was.
		/// </summary>
		private void ExcelEvents_WindowDeactivate(object sender, object hostObj, object window)
		{
			try
			{
				if (adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null || !adxExcelUtils.Application.excelApp.UserControl)
					return;
				Workbooks wbs = adxExcelUtils.Application.excelApp.Workbooks;
				if (wbs != null)
				{
					try
					{
						if ((wbs.Count <= 1) && WorkbookBeforeCloseOccured)
							SetEnableButtonsState(false);
					}
					finally
					{
						AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(wbs);
					}

				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
			finally
			{
				// Resetting in finally clears the flag even on an early return or an exception, so
				// it covers only the deactivate that directly follows a close.
				WorkbookBeforeCloseOccured = false;
			}
		}

		private void ExcelEvents_SheetActivate(object sender, object hostObj)
		{
			try
			{
				if (hostObj == null || adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null || !adxExcelUtils.Application.excelApp.UserControl)
					return;

				// Any non-worksheet sheet, such as a chart sheet, disables the buttons.
				SetEnableButtonsState(adxWorksheetUtils.IsWorksheet(hostObj));
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
		}

		private void ExcelEvents_SheetDeactivate(object sender, object hostObj)
		{
			try
			{
				if (adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null || !adxExcelUtils.Application.excelApp.UserControl)
					return;
				// This reads the sheet that is active after the switch, not the one deactivated.
				// When there is none, the buttons are enabled.
				object activeSheet = adxExcelUtils.Application.excelApp.ActiveSheet;
				if (activeSheet != null)
				{
					try
					{
						SetEnableButtonsState(adxWorksheetUtils.IsWorksheet(activeSheet));
					}
					finally
					{
						adxUtils.ReleaseComObject(activeSheet);
					}

				}
				else
				{
					SetEnableButtonsState(true);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
		}

		private void ExcelEvents_NewWorkbook(object sender, object hostObj)
		{
			if (adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null || !adxExcelUtils.Application.excelApp.UserControl)
				return;

			SetEnableButtonsState(true);
		}

		/// <summary>
		/// Subscribed to both NewWorkbook and WorkbookOpen, so a new or opened workbook always
		/// enables the buttons when the user controls Excel.
		/// </summary>
		private void ExcelEvents_WorkbookOpen(object sender, object hostObj)
		{
			if (adxExcelUtils.Application == null || adxExcelUtils.Application.excelApp == null || !adxExcelUtils.Application.excelApp.UserControl)
				return;

			SetEnableButtonsState(true);
		}
	}
}
