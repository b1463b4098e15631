/*
 * Hosts the forms placed in one Excel task-pane region and lets one of them ask its siblings to
 * refresh. UpdateForms first records the owning pane's dock position as the remembered position,
 * then sends a custom window message to each other form's handle. The Padding override shifts
 * content one pixel to the right.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AddinExpress.Extensions;
using AddinExpress.MSO;
using AddinExpress.NativeMethods;
using AddinExpress.XL;

namespace AddinExpress.AddIns.Common
{
    /// <summary>
    /// Contains forms association inside fone taskpane's control collection
    /// </summary>
    public class ExcelPaneContainer : ADXContainerControlXL
    {
        /// <summary>
        /// WM_USER is the Win32 base for private message ids, 0x0400 = 1024.
        /// </summary>
        public const Int32 WM_USER = 0x0400;
        /// <summary>
        /// Private message id 1024 + 136 = 1160, which the sibling forms receive as the update
        /// request.
        /// </summary>
        public const Int32 MSG_UPDATE_FORM = WM_USER + 136;

        /// <summary>
        /// Returns the count of container items
        /// </summary>
        public Int32 ItemsCount
        {
            get
            {
                return (ContainerItems == null) ? 0 : ContainerItems.Count;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ExcelPaneContainer()
            : base()
        { }

        /// <summary>
        /// Forces taskpanes children updated
        /// </summary>
        public void UpdateForms(IntPtr senderHandle)
        {
            if (ContainerItems == null)
                return;

            // Handles are gathered first and messages sent afterwards, so the enumeration of
            // ContainerItems has finished before any receiving form runs its handler.
            List<IntPtr> handles = new List<IntPtr>();
            if (this.Owner != null)
            {
                // Owner is used as an ADXExcelTaskPane here; assigning the position goes through
                // the LastItemPosition setter, which also stores it in the registry.
                XlTaskPanesManager.LastItemPosition = (this.Owner as ADXExcelTaskPane).Item.Position;
            }
            foreach (ADXContainerItem item in ContainerItems)
            {
                // Forms without a window handle and the sending form are skipped, so the sender
                // never refreshes itself.
                if ( item.FormHandle == IntPtr.Zero|| item.FormHandle == senderHandle)
                    continue;
                handles.Add(item.FormHandle);

            }
            foreach (IntPtr h in handles)
            {               
                WinAPI.SendMessage(h, MSG_UPDATE_FORM, IntPtr.Zero, IntPtr.Zero);
            }
        }

        public override Padding Padding
        {
            get
            {
                Padding result = base.Padding;
                // Left grows by one and Right shrinks by one, e.g. a base padding of (2,0,2,0)
                // becomes (3,0,1,0).
                result.Left += 1;
                result.Right -= 1;
                return result;
            }
        }
    }
}
