/*
 * Manages the add-in's Excel task panes through one shared instance wrapping an
 * ADXExcelTaskPanesManager, which is created lazily from the current add-in module. The last dock
 * position is cached in a static field and stored as a DWORD under the module's registry key.
 * ShowTaskPane applies that position, shows and activates the requested pane and hides the other
 * panes in its collection, disconnecting range-selection controllers through reflection before
 * hiding. Items are looked up by form type name and created on demand, and splitter moves and
 * stored widths are held between DPI-scaled default and maximum widths.
 */
using AddinExpress.Extensions;
using AddinExpress.MSO;
using AddinExpress.NativeMethods;
using AddinExpress.XL;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace AddinExpress.AddIns.Common
{
    /// <summary>
    /// The class contains logic for Task Panes managerment
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class XlTaskPanesManager
    {
        #region fields
        private const string TaskPanePositionRegistryValue = "TaskPanePosition";
        private const string SettingsRegistrySubKey = "ADXXLForm";

        /// <summary>
        /// Becomes true only in the getter; until then the getter reads the registry, and the
        /// setter writes every value, even an unchanged one.
        /// </summary>
        private static bool lastPositionInitialized = false;
        /// <summary>
        /// Default returned when the registry holds no stored position.
        /// </summary>
        private static ADXExcelTaskPanePosition lastPosition = ADXExcelTaskPanePosition.ADXTaskPanePosition_Right;

        /// <summary>
        /// Stores the last Taskpane position
        /// </summary>
        internal static ADXExcelTaskPanePosition LastItemPosition
        {
            get
            {
                // First read only: loads the stored value from HKCU under the settings key; a
                // missing key or value leaves the default Right.
                if (!lastPositionInitialized)
                {
                    RegistryKey key = null;
                    try
                    {
                        key = Registry.CurrentUser.OpenSubKey(getSettingsRegistryKey(), true);
                        if (key != null)
                        {
                            object value = key.GetValue(TaskPanePositionRegistryValue);
                            if (value != null)
                            {
                                // The stored DWORD comes back boxed as an int and is unboxed
                                // straight to the enum; if this throws, the flag stays false and
                                // the next read tries again.
                                lastPosition = (ADXExcelTaskPanePosition)value;
                            }
                        }
                    }
                    finally
                    {
                        if (key != null)
                        {
                            key.Close();
                            key.Dispose();
                            key = null;
                        }
                    }
                    // Set even when nothing was stored, so later reads return the cached field
                    // without touching the registry.
                    lastPositionInitialized = true;
                }
                return lastPosition;
            }
            set
            {
                // The registry write is skipped only when a read has already happened and the
                // value is unchanged.
                if (lastPositionInitialized && lastPosition == value)
                    return;
                // The field changes before the registry write, so the in-memory position is
                // updated even if writing fails.
                lastPosition = value;
                RegistryKey key = null;
                try
                {
                    key = Registry.CurrentUser.OpenSubKey(getSettingsRegistryKey(), true);
                    if (key == null)
                    {
                        // Creates the settings key the first time a position is saved.
                        key = Registry.CurrentUser.CreateSubKey(getSettingsRegistryKey());
                    }

                    // Saved as a DWORD integer, the form the getter unboxes back to the enum.
                    key.SetValue(TaskPanePositionRegistryValue, (int)lastPosition, RegistryValueKind.DWord);
                }
                finally
                {
                    if (key != null)
                    {
                        key.Close();
                        key.Dispose();
                        key = null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a Registry Key for storing form properties
        /// </summary>
        /// <returns></returns>
        private static string getSettingsRegistryKey()
        {
            // The path is the module's registry key, a backslash, then ADXXLForm.
            return string.Format(@"{0}\{1}", ADXAddinModule.CurrentInstance.RegistryKey, SettingsRegistrySubKey);
        }

        private ADXAddinModule module = null;
        private ADXAddinModule Module
        {
            get
            {
                if (module == null)
                {
                    // Cached on first access; while no current module exists it stays null and no
                    // forms manager can be created.
                    module = ADXAddinModule.CurrentInstance;
                }
                return module;
            }
        }

        private ADXExcelTaskPanesManager formsManager = null;
        /// <summary>
        /// Returns a ADXExcelTaskPanesManager instance
        /// which is used for taskpanes managerment
        /// </summary>
        internal ADXExcelTaskPanesManager FormsManager
        {
            get
            {
                // Creation is retried on each access until a module exists, so callers can get
                // null before that.
                initFormsManager();

                return formsManager;
            }
        }
        #endregion

        private void initFormsManager()
        {
            if (Module != null && this.formsManager == null)
            {
                this.formsManager = new ADXExcelTaskPanesManager(Module.GetContainer());
                this.formsManager.SetOwner(Module);

                this.formsManager.VisualStyle = ADXExcelVisualStyle.ADXExcelTaskPanesVisualStyle_Office2010_Word2013;

                //if we forgot to add the method call to the 
                //DoAddinInitialize method, we replace default (ADXExcelApp) ExcelHook
                if (this.formsManager.GetProperty("ExcelHook") == null)
                {
                    // When the manager has no ExcelHook yet, its DoAddinInitialize method is
                    // invoked by name with this object as the first argument.
                    this.formsManager.InvokeMethod("DoAddinInitialize", new object[] { this, null });
                }
            }
        }

        /// <summary>
        /// Initializes taskpane manager object
        /// </summary>
        internal static void Initialize()
        {
            // Returns early once any instance exists; if GetInstance created it, the forms manager
            // is still built on first FormsManager access.
            if (instance != null)
                return;

            instance = new XlTaskPanesManager();
            instance.initFormsManager();
        }

        private void disposeInternal()
        {
            if (formsManager != null)
            {
                try
                {
                    try
                    {
                        if (formsManager.Items != null)
                        {
                            // DeleteAllForms is non-public and reached by reflection; any failure
                            // there is swallowed so the manager is still disposed.
                            formsManager.GetType().InvokeMember("DeleteAllForms", BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance, null, formsManager, new object[] { });
                        }
                    }
                    catch { }
                    formsManager.Dispose();
                    // Only the forms manager is released; the static instance stays, and a later
                    // FormsManager access builds a new manager.
                    formsManager = null;
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Destroys taskpane manager instance
        /// </summary>
        public static void Dispose()
        {
            if (instance != null)
            {
                // Does nothing if no instance was ever created.
                instance.disposeInternal();
            }
        }

        internal static XlTaskPanesManager GetInstance()
        {
            if (instance == null)
            {
                // Creates the instance without its forms manager; FormsManager builds that on
                // first access.
                instance = new XlTaskPanesManager();
            }
            return instance;
        }

        /// <summary>
        /// Hides all of taskpanes
        /// </summary>
        internal static void HideAllPanes()
        {
            XlTaskPanesManager manager = GetInstance();
            if (manager == null)
                return;

            if (manager.FormsManager.Items == null)
                return;

            foreach (ADXExcelTaskPanesCollectionItem item in manager.FormsManager.Items)
            {
                foreach (ADXExcelTaskPane pane in item.TaskPaneInstances)
                {
                    if (pane != null && pane.Visible == true)
                    {
                        // Per visible pane, the order is: disconnect the range-selection
                        // controller through its non-public disconnect method, run the forced-hide
                        // hook, run the user-close handler, then hide the pane.
                        if (pane is Controllers.ISelectRangeController)
                        {
                            Controllers.SelectRangeController ctrl = (pane as Controllers.ISelectRangeController).SelectRangeController;
                            if (ctrl != null)
                            {
                                ctrl.GetType().InvokeMember("disconnect", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, ctrl, new object[] { });
                            }
                        }
                        if (pane is IForcedHideForm)
                        {
                            (pane as IForcedHideForm).BeforeForcedFormHiding();
                        }
                        if (pane is ICommonTaskPane)
                        {
                            (pane as ICommonTaskPane).ProcessUserClosesTaskPane();
                        }

                        pane.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Tag values marking an item shown from the ribbon, or one hidden because another item was
        /// shown.
        /// </summary>
        internal static string ShownFromRibbonTag = "ShownFromRibbon";
        internal static string RemoveShownForHostTag = "RemoveShownForHost";
        /// <summary>
        /// Unlike HideAllPanes, this hides only each item's TaskPaneInstance, skips initItem and
        /// ignored items, and runs neither the forced-hide nor the close hooks.
        /// </summary>
        private static void hideAllPanes(ADXExcelTaskPanesCollection collection, ADXExcelTaskPanesCollectionItem initItem, List<ADXExcelTaskPanesCollectionItem> ignoreItems)
        {
            if (collection == null)
                return;


            foreach (ADXExcelTaskPanesCollectionItem item in collection)
            {
                if (initItem != item)
                {
                    if (ignoreItems == null || !ignoreItems.Contains(item))
                    {
                        // The tag is set on every other non-ignored item, even one whose pane is
                        // already hidden.
                        item.Tag = RemoveShownForHostTag;
                        if (item.TaskPaneInstance != null && item.TaskPaneInstance.Visible == true)
                        {
                            if (item.TaskPaneInstance is Controllers.ISelectRangeController)
                            {
                                Controllers.SelectRangeController ctrl = (item.TaskPaneInstance as Controllers.ISelectRangeController).SelectRangeController;
                                if (ctrl != null)
                                {
                                    ctrl.GetType().InvokeMember("disconnect", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, ctrl, new object[] { });
                                }
                            }
                            item.TaskPaneInstance.Hide();
                        }
                    }
                }
            }
        }

        internal static void ShowTaskPane(ADXExcelTaskPanesCollectionItem item, bool visibility)
        {
            // Overload with no ignored items.
            ShowTaskPane(item, visibility, null);
        }

        internal static void ShowTaskPane(ADXExcelTaskPanesCollectionItem item, bool visibility, List<ADXExcelTaskPanesCollectionItem> ignoreItems)
        {
            if (item == null)
                return;

            ADXExcelTaskPane pane = item.TaskPaneInstance;
            // Ignored items keep their current dock position; all others take the remembered one.
            if (ignoreItems == null || !ignoreItems.Contains(item))
            {
                item.Position = LastItemPosition;
            }
            if (visibility == true)
            {
                if (pane != null)
                {
                    // An already active pane is not shown again and its Tag is left unchanged.
                    if (pane.Active == false)
                    {
                        item.Tag = ShownFromRibbonTag;

                        pane.Show();
                        pane.Activate();
                    }
                }
                else if (visibility == true)
                {
                    item.Tag = ShownFromRibbonTag;

                    // No instance exists yet, so the item creates and shows one; it is activated
                    // only if an instance was produced.
                    item.ShowTaskPane();

                    if (item.TaskPaneInstance != null)
                    {
                        item.TaskPaneInstance.Activate();
                    }
                }

                if (visibility == true)
                {
                    // Other panes are hidden after this one is shown, also when it was already
                    // active.
                    hideAllPanes(item.Collection, item, ignoreItems);
                }
            }
            else
            {
                // Hiding request: a missing or already hidden pane needs nothing.
                if (pane == null)
                    return;

                if (pane.Visible == false)
                    return;

                // For a visible pane only its range-selection controller is disconnected; the pane
                // itself is not hidden in this branch.
                if (pane is Controllers.ISelectRangeController)
                {
                    Controllers.SelectRangeController ctrl = (item.TaskPaneInstance as Controllers.ISelectRangeController).SelectRangeController;
                    if (ctrl != null)
                    {
                        ctrl.GetType().InvokeMember("disconnect", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, ctrl, new object[] { });
                    }
                }
            }
        }

        /// <summary>
        /// The single shared manager, created by Initialize or GetInstance and kept after Dispose.
        /// </summary>
        protected static XlTaskPanesManager instance = null;

        private ADXExcelTaskPanesCollectionItem getItemInternal(Type formType, Action<ADXExcelTaskPanesCollectionItem> InitItem)
        {
            #region Existing Item 
            try
            {
                ADXExcelTaskPanesCollectionItem result = null;
                // The first item whose TaskPaneClassName equals formType's full name is returned.
                foreach (ADXExcelTaskPanesCollectionItem existItem in this.FormsManager.Items)
                {
                    if (existItem.TaskPaneClassName == formType.FullName) 
                    {
                        result = existItem;
                        break;
                    }
                }

                if (result == null)
                {
                    // The module field is non-null here, because reading FormsManager already went
                    // through the Module property.
                    result = this.FormsManager.Items.Add(new ADXExcelTaskPanesCollectionItem(module.GetContainer()));
                    // The class name is written into the item's private field by name, so later
                    // lookups match this item by formType.
                    result.SetField("taskPaneClassName", formType.FullName);
                    // InitItem, e.g. SetDefaultItemProperties, runs only for newly created items;
                    // found items keep their settings.
                    if (InitItem != null)
                    {
                        InitItem(result);
                    }
                }
                return result;
            }
            catch (Exception) { }
            return null;

            #endregion
        }
        /// <summary>
        /// Creates a new collection item if it was UNAVAILABLE
        /// otherwise returns the found instance
        /// </summary>
        /// <param name="formType"></param>
        /// <param name="InitItem"></param>
        /// <returns></returns>
        public static ADXExcelTaskPanesCollectionItem GetItem(Type formType, Action<ADXExcelTaskPanesCollectionItem> InitItem)
        {
            try
            {
                return GetInstance().getItemInternal(formType, InitItem);
            }
            catch (Exception) { }
            return null;
        }

        public static void SetDefaultItemProperties(ADXExcelTaskPanesCollectionItem item)
        {
            // Defaults: docking left or right only, starting on the right, dragging allowed, no
            // hidden state, restore from minimized, a close button and a 6-pixel splitter.
            item.AllowedDropPositions = ADXExcelAllowedDropPositions.ADXExcelDropPositions_Left |
                                   ADXExcelAllowedDropPositions.ADXExcelDropPositions_Right;
            item.IsDragDropAllowed = true;
            item.IsHiddenStateAllowed = false;
            item.Position = ADXExcelTaskPanePosition.ADXTaskPanePosition_Right;
            item.RegionBorder = ADXRegionBorderStyle.ADXRegionBorder_Container;
            item.RestoreFromMinimizedState = true;
            item.CloseButton = true;
            item.SplitterSize = 6;
        }

        /// <summary>
        /// Common event realization for all taskpanes
        /// </summary>
        /// <param name="taskPane"></param>
        /// <param name="e"></param>
        public static void Common_on_ADXSplitterMove(ADXExcelTaskPane taskPane, ADXExcelTaskPane.ADXSplitterMoveEventArgs e)
        {
            // Blocks narrowing below the DPI default: with a default of 300, pane width 320 and
            // new width 290, 320 - 290 > 0 so the move is cancelled; widening a pane already below
            // the default is allowed.
            if (e.NewRegionSize.Width < DPIUtils.GetDefaultPanelWidth(taskPane.DPI))
            {
                if (taskPane.Width - e.NewRegionSize.Width > 0)
                {
                    e.Cancel = true;
                }
            }

            // Upper limit mirrors it: growing beyond the DPI maximum is cancelled, while shrinking
            // from above it is allowed.
            if (e.NewRegionSize.Width > DPIUtils.GetMaxPanelWidth(taskPane.DPI))
            {
                if (e.NewRegionSize.Width - taskPane.Width > 0)
                {
                    e.Cancel = true;
                }
            }
        }

        public static int GetTaskPaneUserSize(ADXExcelTaskPane taskPane)
        {
            // Reads the library's non-public UserWidth property by reflection.
            return (int)taskPane.GetType().InvokeMember("UserWidth", BindingFlags.NonPublic | BindingFlags.GetProperty | BindingFlags.Instance, null, taskPane, null);
        }

        public static void SetTaskPaneUserSize(ADXExcelTaskPane taskPane, int size = 0)
        {
            // A size of 0 means the DPI default width.
            if (size == 0)
            {
                size = DPIUtils.GetDefaultPanelWidth(taskPane.DPI);
            }
            // SetUserSize is non-public and called by reflection.
            taskPane.GetType().InvokeMember("SetUserSize", BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance, null, taskPane, new object[] { size });
        }

        public static void CheckTaskPaneUserSize(ADXExcelTaskPane taskPane, int size = 0)
        {
            if (size == 0)
            {
                size = DPIUtils.GetDefaultPanelWidth(taskPane.DPI);
            }

            // Keeps the width between size and the maximum: with size 300 and maximum 600, width
            // 450 is left alone, 250 becomes 300 and 700 becomes 600.
            int currentWidth = GetTaskPaneUserSize(taskPane);
            if (currentWidth >= size)
            {
                if (currentWidth > DPIUtils.GetMaxPanelWidth(taskPane.DPI))
                {
                    size = DPIUtils.GetMaxPanelWidth(taskPane.DPI);
                }
                else
                {
                    return;
                }
            }

            SetTaskPaneUserSize(taskPane, size);
        }
    }
}
