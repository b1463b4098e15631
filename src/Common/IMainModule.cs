/*
 * Gives access to the add-in module instance and its Excel application events.
 */
using AddinExpress.MSO;

namespace AddinExpress.AddIns.Common
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IMainModule
    {
        ADXExcelAppEvents GetEvents();
        ADXAddinModule Instance { get; }
    }
}
