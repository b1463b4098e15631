using System.ComponentModel;
using AddinExpress.XL;

namespace AddinExpress.AddIns.Common
{
    /// <summary>
    /// Common parent for all taskpanes
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [DesignerCategory("Code")]
    public class CommonADXExcelTaskPane : ADXExcelTaskPane
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CommonADXExcelTaskPane()
        {
        }
    }
}
