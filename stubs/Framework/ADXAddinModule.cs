// A stand-in for the add-in framework: the add-in module, its lifecycle events and the messages sent
// to its hidden window. The host (ADXExcelHost) connects the module to the in-memory Excel and raises
// the events in the framework's order.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXSendMessage_EventHandler(object sender, ADXSendMessageEventArgs e);
    public delegate void ADXRibbonBeforeCreate_EventHandler(object sender, string ribbonId);

    public class ADXSendMessageEventArgs : EventArgs
    {
        public ADXSendMessageEventArgs(int message, IntPtr wParam, IntPtr lParam)
        {
            Message = message;
            WParam = wParam;
            LParam = lParam;
        }

        public int Message { get; private set; }
        public IntPtr WParam { get; private set; }
        public IntPtr LParam { get; private set; }
    }

    [Flags]
    public enum ADXOfficeHostApp
    {
        ohaExcel = 2
    }

    /// <summary>
    /// The base of the add-in module. The last module constructed is CurrentInstance.
    /// </summary>
    public class ADXAddinModule : Component
    {
        private const string AddinsRegistryKey = @"Software\Microsoft\Office\Excel\Addins\";

        private ADXModuleWindow window;

        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        public static ADXAddinModule CurrentInstance { get; private set; }

        /// <summary>
        /// The host's application object; set by the host before AddinInitialize.
        /// </summary>
        public object HostApplication { get; internal set; }

        public bool RegisterForAllUsers { get; set; }
        public string AddinName { get; set; }
        public string Description { get; set; }
        public bool HandleShortcuts { get; set; }
        public string Namespace { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        /// <summary>
        /// The add-in's key under HKEY_CURRENT_USER, named after its ProgId.
        /// </summary>
        public string RegistryKey
        {
            get { return registryKeyFor(GetType()); }
        }

        /// <summary>
        /// The handle of the module's hidden window, which receives the messages given to SendMessage.
        /// </summary>
        public IntPtr NativeWindowHandle
        {
            get
            {
                if (window == null)
                    window = new ADXModuleWindow(this);
                return window.Handle;
            }
        }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinBeginShutdown;
        public event ADXEvents_EventHandler AddinFinalize;
        public event ADXSendMessage_EventHandler OnSendMessage;
        public event ADXRibbonBeforeCreate_EventHandler OnRibbonBeforeCreate;

        public virtual IContainer GetContainer()
        {
            return Container;
        }

        /// <summary>
        /// Removes the add-in's controls from the host; the ribbon of this stand-in lives only in
        /// memory, so it is left to the components' own disposal.
        /// </summary>
        public virtual void UninstallControls()
        {
        }

        /// <summary>
        /// Sends the message to the module's window; it comes back as OnSendMessage.
        /// </summary>
        public void SendMessage(int message)
        {
            SendMessage(message, IntPtr.Zero, IntPtr.Zero);
        }

        public void SendMessage(int message, IntPtr wParam, IntPtr lParam)
        {
            NativeMethods.WinAPI.SendMessage(NativeWindowHandle, message, wParam, lParam);
        }

        /// <summary>
        /// Registers the add-in with Excel for the current user (LoadBehavior 3: load at startup).
        /// </summary>
        public static void ADXRegister(Type t)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKeyFor(t)))
            {
                key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
            }
        }

        public static void ADXUnregister(Type t)
        {
            Registry.CurrentUser.DeleteSubKeyTree(registryKeyFor(t), false);
        }

        private static string registryKeyFor(Type t)
        {
            object[] attrs = t.GetCustomAttributes(typeof(ProgIdAttribute), false);
            string progId = attrs.Length > 0 ? ((ProgIdAttribute)attrs[0]).Value : t.FullName;
            return AddinsRegistryKey + progId;
        }

        internal void RaiseAddinInitialize() { Raise(AddinInitialize, this, EventArgs.Empty); }
        internal void RaiseAddinStartupComplete() { Raise(AddinStartupComplete, this, EventArgs.Empty); }
        internal void RaiseAddinBeginShutdown() { Raise(AddinBeginShutdown, this, EventArgs.Empty); }
        internal void RaiseAddinFinalize() { Raise(AddinFinalize, this, EventArgs.Empty); }
        internal void RaiseRibbonBeforeCreate(string ribbonId) { Raise(OnRibbonBeforeCreate, this, ribbonId); }

        /// <summary>
        /// Calls the handlers as the framework does: an exception thrown by a handler is traced and
        /// ends this event, not the host.
        /// </summary>
        internal static void Raise(Delegate handlers, params object[] args)
        {
            if (handlers == null)
                return;
            try
            {
                handlers.DynamicInvoke(args);
            }
            catch (Exception e)
            {
                Exception error = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Trace.WriteLine("ADX: " + handlers.Method.Name + " failed: " + error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && window != null)
            {
                window.Dispose();
                window = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The hidden window; WinAPI.SendMessage hands it the messages for its handle.
        /// </summary>
        private sealed class ADXModuleWindow : Control, NativeMethods.IADXMessageTarget
        {
            private readonly ADXAddinModule module;

            public ADXModuleWindow(ADXAddinModule module)
            {
                this.module = module;
                Visible = false;
                CreateHandle();
            }

            protected override void OnHandleCreated(EventArgs e)
            {
                NativeMethods.WinAPI.Register(Handle, this);
                base.OnHandleCreated(e);
            }

            protected override void OnHandleDestroyed(EventArgs e)
            {
                NativeMethods.WinAPI.Unregister(Handle);
                base.OnHandleDestroyed(e);
            }

            public IntPtr Deliver(int msg, IntPtr wParam, IntPtr lParam)
            {
                Raise(module.OnSendMessage, module, new ADXSendMessageEventArgs(msg, wParam, lParam));
                return IntPtr.Zero;
            }
        }
    }
}

namespace AddinExpress.MSO.Localization
{
    /// <summary>
    /// The framework's localization namespace; the add-in imports it but uses nothing from it.
    /// </summary>
    public static class ADXLocalizationPlaceholder { }
}

namespace AddinExpress.MSO.MSOVC
{
    /// <summary>
    /// The framework's MSO control namespace; the add-in imports it but uses nothing from it.
    /// </summary>
    public static class ADXMSOVCPlaceholder { }
}

namespace AddinExpress.Extensions
{
    /// <summary>
    /// The framework's extensions namespace; the add-in imports it but uses nothing from it.
    /// </summary>
    public static class ADXExtensionsPlaceholder { }
}
