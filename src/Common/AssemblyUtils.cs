using System;
using System.IO;
using System.Reflection;

namespace AddinExpress.AddIns.Common
{
    [System.Runtime.InteropServices.ComVisible(false)]
    static class AssemblyUtils
    {
        public static string GetAddinDirectory()
        {
            string val = string.Empty;
            UriBuilder uriBuilder = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            val = Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path.Replace("/", "\\") + uriBuilder.Fragment.Replace("/", "\\")));
            return val;
        }
    }
}
