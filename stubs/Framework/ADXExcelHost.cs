// A stand-in for the add-in framework's host side: it plays Excel's part for the start and the
// tests, connecting a module to an in-memory Excel, raising its lifecycle in the framework's order,
// clicking ribbon controls and shutting the add-in down.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using AddinExpress.XL;
using Microsoft.Office.Interop.Excel;

namespace AddinExpress.MSO
{
    public static class ADXExcelHost
    {
        /// <summary>
        /// The ribbon the framework asks the add-in for.
        /// </summary>
        public const string ExcelWorkbookRibbonId = "Microsoft.Excel.Workbook";

        /// <summary>
        /// Raised before a task pane is shown, so that the host can place it in its window where the
        /// item's Position says, as Excel does.
        /// </summary>
        public static event Action<ADXExcelTaskPanesCollectionItem, ADXExcelTaskPane> TaskPaneShowing;

        internal static void RaiseTaskPaneShowing(ADXExcelTaskPanesCollectionItem item, ADXExcelTaskPane pane)
        {
            TaskPaneShowing?.Invoke(item, pane);
        }

        /// <summary>
        /// Loads the add-in into Excel: sets HostApplication, connects the module's Excel event
        /// components, then raises AddinInitialize, OnRibbonBeforeCreate and AddinStartupComplete.
        /// </summary>
        public static void Connect(ADXAddinModule module, ApplicationClass application)
        {
            module.HostApplication = application;
            foreach (ADXExcelAppEvents events in componentsOf<ADXExcelAppEvents>(module))
                events.Connect(application);
            module.RaiseAddinInitialize();
            module.RaiseRibbonBeforeCreate(ExcelWorkbookRibbonId);
            module.RaiseAddinStartupComplete();
        }

        /// <summary>
        /// Clicks the ribbon control with this Id, as a user can: only a visible, enabled control in
        /// a tab's tree, reached through visible, enabled parents. Returns false when there is no
        /// such control with a click handler.
        /// </summary>
        public static bool ClickRibbonControl(ADXAddinModule module, string id)
        {
            foreach (ADXRibbonTab tab in componentsOf<ADXRibbonTab>(module))
            {
                if (click(tab, id))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Closes the workbook the way the user does; Excel reports it to the add-in.
        /// </summary>
        public static void CloseWorkbook(Workbook workbook)
        {
            workbook.Close();
        }

        /// <summary>
        /// Unloads the add-in: raises AddinBeginShutdown and AddinFinalize, then disconnects the
        /// module from Excel.
        /// </summary>
        public static void Shutdown(ADXAddinModule module)
        {
            module.RaiseAddinBeginShutdown();
            module.RaiseAddinFinalize();
            foreach (ADXExcelAppEvents events in componentsOf<ADXExcelAppEvents>(module))
                events.Disconnect();
            module.HostApplication = null;
        }

        private static bool click(ADXRibbonComponent parent, string id)
        {
            if (!parent.Visible || !parent.Enabled)
                return false;
            foreach (ADXRibbonComponent child in parent.Controls)
            {
                if (child.Id == id && child.Visible && child.Enabled && child.Click())
                    return true;
                if (click(child, id))
                    return true;
            }
            return false;
        }

        private static List<T> componentsOf<T>(ADXAddinModule module) where T : class
        {
            List<T> result = new List<T>();
            IContainer container = module.GetContainer();
            if (container != null)
                foreach (IComponent component in container.Components)
                    if (component is T)
                        result.Add((T)component);
            return result;
        }
    }
}
