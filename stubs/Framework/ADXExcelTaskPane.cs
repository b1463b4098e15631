// A stand-in for the add-in framework's Excel task panes. A pane is a Windows Forms form shown beside
// the in-memory Excel (which has no window of its own); one instance per collection item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AddinExpress.MSO;

namespace AddinExpress.XL
{
    public enum ADXExcelTaskPanePosition
    {
        ADXTaskPanePosition_Right = 2,
        msoCTPDockPositionBottom = 3
    }

    [Flags]
    public enum ADXExcelAllowedDropPositions
    {
        ADXExcelDropPositions_Left = 1,
        msoCTPDockPositionTop = 2,
        ADXExcelDropPositions_Right = 4,
        msoCTPDockPositionBottom = 8
    }

    public enum ADXRegionBorderStyle
    {
        ADXRegionBorder_Container,
        msoxlRegionBorderStyleSolid
    }

    public enum ADXExcelVisualStyle
    {
        ADXExcelTaskPanesVisualStyle_Office2010_Word2013
    }

    /// <summary>
    /// The base of the add-in's task panes.
    /// </summary>
    public class ADXExcelTaskPane : Form, NativeMethods.IADXMessageTarget
    {
        public delegate void ADXSplitterMove_EventHandler(object sender, ADXSplitterMoveEventArgs e);

        public class ADXSplitterMoveEventArgs : EventArgs
        {
            public ADXSplitterMoveEventArgs(Size newRegionSize)
            {
                NewRegionSize = newRegionSize;
            }

            public Size NewRegionSize { get; private set; }
            public bool Cancel { get; set; }
        }

        private Size sizeBeforeResize;

        /// <summary>
        /// The collection item that created this pane.
        /// </summary>
        public ADXExcelTaskPanesCollectionItem Item { get; internal set; }

        /// <summary>
        /// True while the pane is shown in its region.
        /// </summary>
        public bool Active
        {
            get { return Visible; }
        }

        /// <summary>
        /// The pane's dots per inch.
        /// </summary>
        public int DPI
        {
            get
            {
                using (Graphics g = CreateGraphics())
                    return (int)g.DpiX;
            }
        }

        /// <summary>
        /// Raised when the user has resized the pane; Cancel restores the size it had before.
        /// </summary>
        public event ADXSplitterMove_EventHandler ADXSplitterMove;

        /// <summary>
        /// The width the pane has been given.
        /// </summary>
        protected int UserWidth
        {
            get { return Width; }
        }

        /// <summary>
        /// Gives the pane a width in code.
        /// </summary>
        protected void SetUserSize(int size)
        {
            Width = size;
        }

        protected override void OnResizeBegin(EventArgs e)
        {
            sizeBeforeResize = Size;
            base.OnResizeBegin(e);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            if (ADXSplitterMove != null && Size != sizeBeforeResize)
            {
                ADXSplitterMoveEventArgs args = new ADXSplitterMoveEventArgs(Size);
                ADXSplitterMove(this, args);
                if (args.Cancel)
                    Size = sizeBeforeResize;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            NativeMethods.WinAPI.Register(Handle, this);
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            NativeMethods.WinAPI.Unregister(Handle);
            base.OnHandleDestroyed(e);
        }

        IntPtr NativeMethods.IADXMessageTarget.Deliver(int msg, IntPtr wParam, IntPtr lParam)
        {
            Message m = Message.Create(Handle, msg, wParam, lParam);
            WndProc(ref m);
            return m.Result;
        }
    }

    /// <summary>
    /// Holds the task pane items of the add-in.
    /// </summary>
    public class ADXExcelTaskPanesManager : Component
    {
        private ADXAddinModule owner;
        private object excelHook;

        public ADXExcelTaskPanesManager(IContainer container)
        {
            if (container != null)
                container.Add(this);
            Items = new ADXExcelTaskPanesCollection();
        }

        public ADXExcelTaskPanesCollection Items { get; private set; }
        public ADXExcelVisualStyle VisualStyle { get; set; }

        public void SetOwner(ADXAddinModule owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The Excel application the panes are attached to; null until DoAddinInitialize.
        /// </summary>
        private object ExcelHook
        {
            get { return excelHook; }
        }

        /// <summary>
        /// Attaches the manager to its module's Excel when the add-in initializes.
        /// </summary>
        private void DoAddinInitialize(object sender, EventArgs e)
        {
            ADXAddinModule module = owner ?? ADXAddinModule.CurrentInstance;
            if (module != null)
                excelHook = module.HostApplication;
        }

        /// <summary>
        /// Closes every pane instance the items have created.
        /// </summary>
        private void DeleteAllForms()
        {
            foreach (ADXExcelTaskPanesCollectionItem item in Items)
                item.DeleteTaskPane();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DeleteAllForms();
                excelHook = null;
            }
            base.Dispose(disposing);
        }
    }

    public class ADXExcelTaskPanesCollection : IEnumerable<ADXExcelTaskPanesCollectionItem>
    {
        private readonly List<ADXExcelTaskPanesCollectionItem> items = new List<ADXExcelTaskPanesCollectionItem>();

        public int Count
        {
            get { return items.Count; }
        }

        public ADXExcelTaskPanesCollectionItem Add(ADXExcelTaskPanesCollectionItem item)
        {
            items.Add(item);
            item.Collection = this;
            return item;
        }

        public IEnumerator<ADXExcelTaskPanesCollectionItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A task pane the add-in shows: the pane class and its settings. ShowTaskPane creates the pane
    /// from TaskPaneClassName.
    /// </summary>
    public class ADXExcelTaskPanesCollectionItem : Component
    {
        private string taskPaneClassName;
        private ADXExcelTaskPane instance;

        public ADXExcelTaskPanesCollectionItem(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// The full name of the pane class, without the assembly.
        /// </summary>
        public string TaskPaneClassName
        {
            get { return taskPaneClassName; }
        }

        public ADXExcelTaskPanesCollection Collection { get; internal set; }

        /// <summary>
        /// The pane instance, or null when none has been created or it has been closed.
        /// </summary>
        public ADXExcelTaskPane TaskPaneInstance
        {
            get { return instance != null && !instance.IsDisposed ? instance : null; }
        }

        public List<ADXExcelTaskPane> TaskPaneInstances
        {
            get
            {
                List<ADXExcelTaskPane> result = new List<ADXExcelTaskPane>();
                if (TaskPaneInstance != null)
                    result.Add(TaskPaneInstance);
                return result;
            }
        }

        public object Tag { get; set; }
        public ADXExcelTaskPanePosition Position { get; set; } = ADXExcelTaskPanePosition.ADXTaskPanePosition_Right;
        public ADXExcelAllowedDropPositions AllowedDropPositions { get; set; }
        public bool IsDragDropAllowed { get; set; }
        public bool IsHiddenStateAllowed { get; set; }
        public ADXRegionBorderStyle RegionBorder { get; set; }
        public bool RestoreFromMinimizedState { get; set; }
        public bool CloseButton { get; set; }
        public int SplitterSize { get; set; }

        /// <summary>
        /// Shows the pane, creating it first if needed.
        /// </summary>
        public void ShowTaskPane()
        {
            if (TaskPaneInstance == null)
            {
                Type type = findType(taskPaneClassName);
                if (type == null)
                    throw new TypeLoadException("Task pane class not found: " + taskPaneClassName);
                instance = (ADXExcelTaskPane)Activator.CreateInstance(type);
                instance.Item = this;
            }
            AddinExpress.MSO.ADXExcelHost.RaiseTaskPaneShowing(this, instance);
            instance.Show();
        }

        internal void DeleteTaskPane()
        {
            if (instance != null)
            {
                instance.Dispose();
                instance = null;
            }
        }

        private static Type findType(string fullName)
        {
            if (string.IsNullOrEmpty(fullName))
                return null;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(fullName, false);
                if (type != null)
                    return type;
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DeleteTaskPane();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A control that hosts several forms of one pane region.
    /// </summary>
    public class ADXContainerControlXL : UserControl
    {
        public ADXContainerControlXL()
        {
            ContainerItems = new List<ADXContainerItem>();
        }

        public List<ADXContainerItem> ContainerItems { get; private set; }

        /// <summary>
        /// The pane that holds the control.
        /// </summary>
        public Form Owner
        {
            get { return FindForm(); }
        }

        public new virtual Padding Padding
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }
    }

    /// <summary>
    /// A form hosted by an ADXContainerControlXL.
    /// </summary>
    public class ADXContainerItem
    {
        private readonly Form form;

        public ADXContainerItem(Form form)
        {
            this.form = form;
        }

        public IntPtr FormHandle
        {
            get { return form != null && form.IsHandleCreated ? form.Handle : IntPtr.Zero; }
        }
    }
}
