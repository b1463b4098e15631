// A stand-in for the add-in framework's Excel window-procedure hook: instead of watching Excel's
// window messages, it follows the in-memory Excel and reports each workbook it has closed.
using System;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Excel;

namespace AddinExpress.NativeMethods
{
    public delegate void ExcelCallWndProcHookEventHandler(object sender);

    /// <summary>
    /// Watches the Excel application of the current add-in module.
    /// </summary>
    public class ExcelCallWndProcHook : IDisposable
    {
        private ApplicationClass application;

        /// <summary>
        /// sdi is true for Excel 2013 and later, where each workbook has its own window; the
        /// in-memory Excel reports a closed workbook the same way in both cases.
        /// </summary>
        public ExcelCallWndProcHook(bool sdi)
        {
            ADXAddinModule module = ADXAddinModule.CurrentInstance;
            application = module == null ? null : module.HostApplication as ApplicationClass;
            if (application != null)
                application.WorkbookAfterClose += onWorkbookAfterClose;
        }

        /// <summary>
        /// Raised after a workbook has closed.
        /// </summary>
        public event ExcelCallWndProcHookEventHandler WorkbookClose;

        private void onWorkbookAfterClose(Workbook wb)
        {
            ADXAddinModule.Raise(WorkbookClose, this);
        }

        public void Dispose()
        {
            if (application != null)
            {
                application.WorkbookAfterClose -= onWorkbookAfterClose;
                application = null;
            }
        }
    }
}
