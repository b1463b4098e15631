// Stand-in for the maker's shared library, namespace AddinExpress.AddIns.Common: DPI sizes, message
// boxes, settings in the registry, the add-in culture and the error log. That library cannot be had;
// this is a small working replacement written from the add-in's calls.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AddinExpress.AddIns.Common
{
    /// <summary>
    /// Sizes for the task pane and its panels, designed at 96 DPI and scaled to the DPI given.
    /// </summary>
    public static class DPIUtils
    {
        private const int DesignDpi = 96;

        /// <summary>
        /// A design size scaled to a DPI. The product is symmetric, so callers may pass the size
        /// and the DPI in either order.
        /// </summary>
        public static int GetDPISize(int a, int b)
        {
            return (int)Math.Round(a * (double)b / DesignDpi);
        }

        public static int GetDefaultPanelRightIndent(int dpi)
        {
            return GetDPISize(dpi, 12);
        }

        public static int GetDefaultPanelWidth(int dpi)
        {
            return GetDPISize(dpi, 360);
        }

        public static int GetMaxPanelWidth(int dpi)
        {
            return GetDPISize(dpi, 720);
        }

        public static int GetPanelControlsIndent(int dpi)
        {
            return GetDPISize(dpi, 8);
        }

        public static int GetPanelLastControlIndent(int dpi)
        {
            return GetDPISize(dpi, 16);
        }

        public static int GetPanelTextToBoxIndent(int dpi)
        {
            return GetDPISize(dpi, 4);
        }

        /// <summary>Height of the screen that shows the window.</summary>
        public static int GetScreenHeight(IntPtr hwnd)
        {
            return Screen.FromHandle(hwnd).Bounds.Height;
        }

        /// <summary>Short ribbon tab names are used on screens narrower than 1280 design pixels.</summary>
        public static bool IsShortRibbonTabNames(IntPtr hwnd)
        {
            return Screen.FromHandle(hwnd).Bounds.Width < GetDPISize(screenDpi(), 1280);
        }

        /// <summary>
        /// Moves and resizes the children of a control laid out at 96 DPI to the DPI of the screen,
        /// and their children too when recursive. At 96 DPI nothing changes.
        /// </summary>
        public static void RelocateDPIManually(Control control, bool recursive)
        {
            int dpi = screenDpi();
            if (dpi == DesignDpi)
                return;
            relocate(control, dpi, recursive);
        }

        private static int screenDpi()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return (int)g.DpiX;
            }
        }

        private static void relocate(Control control, int dpi, bool recursive)
        {
            foreach (Control child in control.Controls)
            {
                child.Bounds = new Rectangle(GetDPISize(child.Left, dpi), GetDPISize(child.Top, dpi),
                    GetDPISize(child.Width, dpi), GetDPISize(child.Height, dpi));
                if (recursive)
                    relocate(child, dpi, true);
            }
        }
    }

    /// <summary>
    /// Message boxes of the add-ins: information, warning and question. The icon is the caller's
    /// task icon; a standard message box shows the standard icon of its kind instead.
    /// </summary>
    public static class Messages
    {
        public static void ShowInformation(Icon icon, string text, string title)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(Icon icon, string text, string title)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowQuestion(Icon icon, string text, string title, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, title, buttons, MessageBoxIcon.Question);
        }
    }

    /// <summary>
    /// Settings of an add-in under HKEY_CURRENT_USER. Booleans and integers are DWORD values,
    /// strings REG_SZ and string lists REG_MULTI_SZ. A missing key or value gives the default.
    /// </summary>
    public static class adxRegSettings
    {
        /// <summary>The options key of a product, or of one of its parts when subKey is given.</summary>
        public static string GetOptionsRegistryKey(string productName, string subKey)
        {
            string key = @"Software\" + productName + @"\Options";
            return string.IsNullOrEmpty(subKey) ? key : key + @"\" + subKey;
        }

        public static bool RegGetBoolValue(string key, string name, bool defaultValue)
        {
            return Convert.ToInt32(getValue(key, name, defaultValue ? 1 : 0)) != 0;
        }

        public static void RegSetBoolValue(string key, string name, bool value)
        {
            setValue(key, name, value ? 1 : 0, RegistryValueKind.DWord);
        }

        public static int RegGetIntValue(string key, string name, int defaultValue)
        {
            return Convert.ToInt32(getValue(key, name, defaultValue));
        }

        public static void RegSetIntValue(string key, string name, int value)
        {
            setValue(key, name, value, RegistryValueKind.DWord);
        }

        public static string RegGetStringValue(string key, string name, string defaultValue)
        {
            return (string)getValue(key, name, defaultValue);
        }

        public static void RegSetStringValue(string key, string name, string value)
        {
            setValue(key, name, value ?? string.Empty, RegistryValueKind.String);
        }

        public static string[] RegGetStringsValue(string key, string name, string[] defaultValue)
        {
            return (string[])getValue(key, name, defaultValue);
        }

        public static void RegSetStringsValue(string key, string name, string[] value)
        {
            setValue(key, name, value ?? new string[0], RegistryValueKind.MultiString);
        }

        private static object getValue(string key, string name, object defaultValue)
        {
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key))
            {
                return regKey == null ? defaultValue : regKey.GetValue(name, defaultValue);
            }
        }

        private static void setValue(string key, string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key))
            {
                regKey.SetValue(name, value, kind);
            }
        }
    }

    /// <summary>The culture of the add-in's texts: the user interface culture it starts with.</summary>
    public static class adxAddinUtils
    {
        private static readonly CultureInfo addinCulture = CultureInfo.CurrentUICulture;

        public static CultureInfo AddinCulture
        {
            get { return addinCulture; }
        }
    }

    /// <summary>
    /// Error log of an add-in. Entries go to System.Diagnostics.Trace; nothing is sent anywhere.
    /// </summary>
    public class Logger
    {
        private readonly string productName;
        private readonly string version;
        private readonly bool enabled;

        public Logger(string productName, string version, bool isCollection, bool enabled)
        {
            this.productName = productName;
            this.version = version;
            this.enabled = enabled;
        }

        /// <summary>Logs an exception with the place where it was caught.</summary>
        public void AddException(string where, Exception ex)
        {
            if (!enabled)
                return;
            Trace.WriteLine(string.Format("{0} {1}: {2}: {3}", productName, version, where, ex));
        }
    }
}

namespace AddinExpress.AddIns
{
    /// <summary>
    /// The add-in calls Messages.ShowX unqualified inside AddinExpress.AddIns.xlDataManager, where
    /// the namespace AddinExpress.Messages would otherwise be found first; this class is found
    /// before it and forwards to AddinExpress.AddIns.Common.Messages.
    /// </summary>
    public static class Messages
    {
        public static void ShowInformation(Icon icon, string text, string title)
        {
            Common.Messages.ShowInformation(icon, text, title);
        }

        public static void ShowWarning(Icon icon, string text, string title)
        {
            Common.Messages.ShowWarning(icon, text, title);
        }

        public static DialogResult ShowQuestion(Icon icon, string text, string title, MessageBoxButtons buttons)
        {
            return Common.Messages.ShowQuestion(icon, text, title, buttons);
        }
    }
}
