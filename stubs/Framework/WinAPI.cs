// A stand-in for the add-in framework's native methods. Mono's Windows Forms has no user32, so a
// message sent to a handle is handed to the window that owns it, found in a map from handle to owner.
using System;
using System.Collections.Generic;

namespace AddinExpress.NativeMethods
{
    /// <summary>
    /// A window that receives the messages sent to its handle.
    /// </summary>
    internal interface IADXMessageTarget
    {
        IntPtr Deliver(int msg, IntPtr wParam, IntPtr lParam);
    }

    public static class WinAPI
    {
        private static readonly Dictionary<IntPtr, IADXMessageTarget> owners = new Dictionary<IntPtr, IADXMessageTarget>();

        internal static void Register(IntPtr handle, IADXMessageTarget owner)
        {
            lock (owners)
                owners[handle] = owner;
        }

        internal static void Unregister(IntPtr handle)
        {
            lock (owners)
                owners.Remove(handle);
        }

        /// <summary>
        /// Delivers the message at once to the window that owns hWnd and returns its result; a
        /// handle no window owns gives zero.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            IADXMessageTarget owner;
            lock (owners)
                owners.TryGetValue(hWnd, out owner);
            return owner == null ? IntPtr.Zero : owner.Deliver(msg, wParam, lParam);
        }
    }
}
