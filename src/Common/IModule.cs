using System;
using AddinExpress.MSO;
using AddinExpress.XL;

namespace AddinExpress.AddIns.Common
{
    /// <summary>
    /// Describes basic object properties of Add-in module
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IModule
    {
        /// <summary>
        /// Gets ribbon tab properties
        /// </summary>
        /// <param name="tab"></param>
        void GetRibbonTab(ADXRibbonTab tab);
        /// <summary>
        /// Gets ribbon group properties
        /// </summary>
        /// <param name="group"></param>
        void GetRibbonGroup(ADXRibbonGroup group);
        /// <summary>
        /// Gets ribbon box properties
        /// </summary>
        /// <param name="box"></param>
        void GetRibbonBox(ADXRibbonBox box);
        /// <summary>
        /// Enables/disables the AddIn buttons
        /// </summary>
        void EnableButtons(Boolean enable);
        /// <summary>
        /// Performs undo action for specified operation id
        /// </summary>
        /// <param name="operationId"></param>
        void Undo(String operationId);
    }
}
