// A stand-in for the add-in framework's Excel application events: the component subscribes to the
// in-memory Excel's events when the host connects the module, and raises them to the add-in.
using System;
using System.ComponentModel;
using Microsoft.Office.Interop.Excel;

namespace AddinExpress.MSO
{
    public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);
    public delegate void ADXHostWindow_EventHandler(object sender, object hostObj, object window);
    public delegate void ADXHostBeforeAction_EventHandler(object sender, ADXHostBeforeActionEventArgs e);
    public delegate void ADXExcelProtectedViewWindowBeforeClose_EventHandler(object sender, ADXExcelProtectedViewWindowBeforeCloseEventArgs e);

    /// <summary>
    /// Unlike the framework's ADXHostBeforeActionEventArgs, which also has a Cancel flag that a
    /// handler can set to stop the action, this stub holds only the host object, so a
    /// WorkbookBeforeClose handler here cannot keep the workbook open.
    /// </summary>
    public class ADXHostBeforeActionEventArgs : EventArgs
    {
        public ADXHostBeforeActionEventArgs(object hostObject)
        {
            HostObject = hostObject;
        }

        public object HostObject { get; private set; }
    }

    public class ADXExcelProtectedViewWindowBeforeCloseEventArgs : EventArgs
    {
        public ADXExcelProtectedViewWindowBeforeCloseEventArgs(object protectedViewWindow)
        {
            ProtectedViewWindow = protectedViewWindow;
        }

        public object ProtectedViewWindow { get; private set; }
    }

    /// <summary>
    /// The Excel application events, raised with this component as the sender.
    /// </summary>
    public class ADXExcelAppEvents : Component
    {
        private ApplicationClass application;

        public ADXExcelAppEvents(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public event ADXHostActiveObject_EventHandler SheetActivate;
        public event ADXHostActiveObject_EventHandler SheetDeactivate;
        public event ADXHostActiveObject_EventHandler NewWorkbook;
        public event ADXHostActiveObject_EventHandler WorkbookOpen;
        public event ADXHostActiveObject_EventHandler WorkbookActivate;
        public event ADXHostBeforeAction_EventHandler WorkbookBeforeClose;
        public event ADXHostWindow_EventHandler WindowActivate;
        public event ADXHostWindow_EventHandler WindowDeactivate;
        public event ADXHostWindow_EventHandler WindowResize;
        public event ADXHostActiveObject_EventHandler ProtectedViewWindowActivate;
        public event ADXHostActiveObject_EventHandler ProtectedViewWindowDeactivate;
        public event ADXExcelProtectedViewWindowBeforeClose_EventHandler ProtectedViewWindowBeforeClose;

        internal void Connect(ApplicationClass app)
        {
            Disconnect();
            application = app;
            app.SheetActivate += onSheetActivate;
            app.SheetDeactivate += onSheetDeactivate;
            app.NewWorkbook += onNewWorkbook;
            app.WorkbookOpen += onWorkbookOpen;
            app.WorkbookActivate += onWorkbookActivate;
            app.WorkbookBeforeClose += onWorkbookBeforeClose;
            app.WindowActivate += onWindowActivate;
            app.WindowDeactivate += onWindowDeactivate;
            app.WindowResize += onWindowResize;
            app.ProtectedViewWindowActivate += onProtectedViewWindowActivate;
            app.ProtectedViewWindowDeactivate += onProtectedViewWindowDeactivate;
            app.ProtectedViewWindowBeforeClose += onProtectedViewWindowBeforeClose;
        }

        internal void Disconnect()
        {
            ApplicationClass app = application;
            if (app == null)
                return;
            application = null;
            app.SheetActivate -= onSheetActivate;
            app.SheetDeactivate -= onSheetDeactivate;
            app.NewWorkbook -= onNewWorkbook;
            app.WorkbookOpen -= onWorkbookOpen;
            app.WorkbookActivate -= onWorkbookActivate;
            app.WorkbookBeforeClose -= onWorkbookBeforeClose;
            app.WindowActivate -= onWindowActivate;
            app.WindowDeactivate -= onWindowDeactivate;
            app.WindowResize -= onWindowResize;
            app.ProtectedViewWindowActivate -= onProtectedViewWindowActivate;
            app.ProtectedViewWindowDeactivate -= onProtectedViewWindowDeactivate;
            app.ProtectedViewWindowBeforeClose -= onProtectedViewWindowBeforeClose;
        }

        private void onSheetActivate(object sheet) { ADXAddinModule.Raise(SheetActivate, this, sheet); }
        private void onSheetDeactivate(object sheet) { ADXAddinModule.Raise(SheetDeactivate, this, sheet); }
        private void onNewWorkbook(Workbook wb) { ADXAddinModule.Raise(NewWorkbook, this, wb); }
        private void onWorkbookOpen(Workbook wb) { ADXAddinModule.Raise(WorkbookOpen, this, wb); }
        private void onWorkbookActivate(Workbook wb) { ADXAddinModule.Raise(WorkbookActivate, this, wb); }
        private void onWorkbookBeforeClose(Workbook wb) { ADXAddinModule.Raise(WorkbookBeforeClose, this, new ADXHostBeforeActionEventArgs(wb)); }
        private void onWindowActivate(Workbook wb, Window window) { ADXAddinModule.Raise(WindowActivate, this, wb, window); }
        private void onWindowDeactivate(Workbook wb, Window window) { ADXAddinModule.Raise(WindowDeactivate, this, wb, window); }
        private void onWindowResize(Workbook wb, Window window) { ADXAddinModule.Raise(WindowResize, this, wb, window); }
        private void onProtectedViewWindowActivate(object pvWindow) { ADXAddinModule.Raise(ProtectedViewWindowActivate, this, pvWindow); }
        private void onProtectedViewWindowDeactivate(object pvWindow) { ADXAddinModule.Raise(ProtectedViewWindowDeactivate, this, pvWindow); }
        private void onProtectedViewWindowBeforeClose(object pvWindow) { ADXAddinModule.Raise(ProtectedViewWindowBeforeClose, this, new ADXExcelProtectedViewWindowBeforeCloseEventArgs(pvWindow)); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Disconnect();
            base.Dispose(disposing);
        }
    }
}
