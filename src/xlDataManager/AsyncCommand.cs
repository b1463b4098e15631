/*
 * Names the two deferred commands: validating a pane and setting the selected range.
 */
using AddinExpress.Extensions;
using AddinExpress.MSO;
using AddinExpress.NativeMethods;
using AddinExpress.XL;

namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal enum AsyncCommand
    {
        cmdValidatePane = 0,
        cmdSetSelectedRange = 1
    }
}
