/*
 * Returns the folder that holds the running add-in assembly, worked out from the assembly's code
 * base URI.
 */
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
            UriBuilder uriBuilder = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            // A '#' in the path goes into UriBuilder's Fragment, so it is appended back before
            // unescaping and taking the directory.
            return Path.GetDirectoryName(Uri.UnescapeDataString(uriBuilder.Path.Replace("/", "\\") + uriBuilder.Fragment.Replace("/", "\\")));
        }
    }
}
