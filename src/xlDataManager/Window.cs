using System;
using System.Windows.Forms;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Window interface helper class.
    /// </summary>

    internal class Window : IWin32Window
    {
        /// <summary>
        /// The window handle.
        /// </summary>

        private IntPtr _windowHandle = IntPtr.Zero;

        /// <summary>
        /// Constructor.
        /// </summary>

        public Window(IntPtr hwnd)
        {
            // The handle is stored without validation; IntPtr.Zero is accepted and gives a window
            // with no owner when passed to ShowDialog or Show.
            this._windowHandle = hwnd;
        }

        /// <summary>
        /// Gets the window handle.
        /// </summary>

        public IntPtr Handle
        {
            get
            {
                // Returns the constructor's handle unchanged, since the field is never reassigned.
                return this._windowHandle;
            }
        }
    }
}
