// Stand-in for the maker's UI library (AddinExpress.AddIns.Templates.TaskPaneTemplate): the body of a task pane,
// a Windows Forms user control with a scrolling main panel (a header panel above an inner panel that holds the
// active tool panel) and a help bar at the bottom. It sizes the tool panel to the pane, places the tool's action
// button and keeps the scroll range in step with the content.
using System;
using System.Drawing;
using AddinExpress.AddIns.Common;
using WF = System.Windows.Forms;

namespace AddinExpress.AddIns.Templates
{
    public class TaskPaneTemplate : WF.UserControl
    {
        protected WF.Panel mainPanel;
        protected WF.Panel innerPanel;
        protected WF.Panel headerPanel;
        private readonly AdxControls.BottomPanel bottomPanel;
        private int dpi;
        private bool updatingAutoScroll;
        private AdxControls.Button actionButton;
        private WF.Control actionButtonParent;
        private WF.Control controlBeforeActionButton;
        private bool controlBeforeActionButtonOnLeft;

        public TaskPaneTemplate()
        {
            dpi = screenDpi();
            SuspendLayout();
            innerPanel = new WF.Panel { Dock = WF.DockStyle.Top, Name = "innerPanel" };
            headerPanel = new WF.Panel { Dock = WF.DockStyle.Top, Name = "headerPanel" };
            mainPanel = new WF.Panel { Dock = WF.DockStyle.Fill, AutoScroll = true, Name = "mainPanel" };
            bottomPanel = new AdxControls.BottomPanel { Dock = WF.DockStyle.Bottom, Height = 44, Name = "bottomPanel" };
            // Docking goes from the last added control to the first: header above inner, help bar
            // at the bottom and the main panel filling the rest.
            mainPanel.Controls.Add(innerPanel);
            mainPanel.Controls.Add(headerPanel);
            Controls.Add(mainPanel);
            Controls.Add(bottomPanel);
            mainPanel.ClientSizeChanged += (sender, e) => UpdateAutoScrollSize();
            ResumeLayout(false);
        }

        /// <summary>The panel that holds the active tool panel.</summary>
        public WF.Panel InnerPanel
        {
            get { return innerPanel; }
        }

        public AdxControls.BottomPanel BottomPanel
        {
            get { return bottomPanel; }
        }

        public int HeaderPanelHeight
        {
            get { return headerPanel.Height; }
            set { headerPanel.Height = value; }
        }

        /// <summary>DPI of the screen the pane is shown on.</summary>
        public int DPI
        {
            get { return dpi; }
        }

        /// <summary>DPI relative to the 96 DPI the panels are designed at.</summary>
        public float DPIFactor
        {
            get { return dpi / 96f; }
        }

        /// <summary>Width available to the tool panel: the main panel less its scroll bar.</summary>
        public int ContentWidth
        {
            get { return mainPanel.ClientSize.Width; }
        }

        /// <summary>What the licence check is told about the add-in.</summary>
        public AdxThreadInfoProperties ThreadInfoProperties { get; set; }

        /// <summary>Raised each time the scroll range has been brought up to date.</summary>
        public event EventHandler AutoScrollUpdated;

        /// <summary>The tool's run button, placed beside or below ControlBeforeActionButton.</summary>
        public AdxControls.Button ActionButton
        {
            get { return actionButton; }
            set { actionButton = value; UpdateAutoScrollSize(); }
        }

        /// <summary>The control whose coordinates the action button is placed in.</summary>
        public WF.Control ActionButtonParent
        {
            get { return actionButtonParent; }
            set { actionButtonParent = value; UpdateAutoScrollSize(); }
        }

        public WF.Control ControlBeforeActionButton
        {
            get { return controlBeforeActionButton; }
            set { controlBeforeActionButton = value; UpdateAutoScrollSize(); }
        }

        /// <summary>True: the control is on the left of the button, on its row. False: the button goes below it.</summary>
        public bool ControlBeforeActionButtonOnLeft
        {
            get { return controlBeforeActionButtonOnLeft; }
            set { controlBeforeActionButtonOnLeft = value; UpdateAutoScrollSize(); }
        }

        /// <summary>Called when the pane moves to a screen of another DPI; lays the content out again.</summary>
        public virtual void OnDPIChanged()
        {
            dpi = screenDpi();
            UpdateAutoScrollSize();
        }

        /// <summary>
        /// Fits the tool panel in the inner panel to the content width, places the action button,
        /// sizes the tool panel and the inner panel to their content and sets the scroll range.
        /// </summary>
        public void UpdateAutoScrollSize()
        {
            if (updatingAutoScroll)
            {
                return;
            }
            updatingAutoScroll = true;
            try
            {
                foreach (WF.Control tab in innerPanel.Controls)
                {
                    tab.Width = ContentWidth;
                }
                placeActionButton();
                int contentHeight = 0;
                foreach (WF.Control tab in innerPanel.Controls)
                {
                    // The action button is the tool panel's last control; without one, the lowest
                    // control ends the content.
                    int bottom = 0;
                    Point button;
                    if (actionButton != null && tryGetLocation(actionButton, tab, out button))
                    {
                        bottom = button.Y + actionButton.Height;
                    }
                    else
                    {
                        foreach (WF.Control control in tab.Controls)
                        {
                            bottom = Math.Max(bottom, control.Bottom);
                        }
                    }
                    tab.Height = bottom + DPIUtils.GetPanelLastControlIndent(dpi);
                    contentHeight = Math.Max(contentHeight, tab.Bottom);
                }
                innerPanel.Height = contentHeight;
                mainPanel.AutoScrollMinSize = new Size(0, headerPanel.Height + innerPanel.Height);
            }
            finally
            {
                updatingAutoScroll = false;
            }
            AutoScrollUpdated?.Invoke(this, EventArgs.Empty);
        }

        private void placeActionButton()
        {
            if (actionButton == null || actionButtonParent == null || controlBeforeActionButton == null)
            {
                return;
            }
            Point location;
            tryGetLocation(controlBeforeActionButton, actionButtonParent, out location);
            if (controlBeforeActionButtonOnLeft)
            {
                actionButton.Location = new Point(
                    actionButtonParent.ClientSize.Width - DPIUtils.GetDefaultPanelRightIndent(dpi) - actionButton.Width,
                    location.Y + (controlBeforeActionButton.Height - actionButton.Height) / 2);
            }
            else
            {
                actionButton.Location = new Point(location.X,
                    location.Y + controlBeforeActionButton.Height + DPIUtils.GetPanelControlsIndent(dpi));
            }
        }

        private static int screenDpi()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return (int)g.DpiX;
            }
        }

        /// <summary>
        /// The position of a control in the coordinates of one of its ancestors. False when the
        /// ancestor is not above the control; the position is then relative to the topmost parent.
        /// </summary>
        private static bool tryGetLocation(WF.Control control, WF.Control ancestor, out Point location)
        {
            location = control.Location;
            for (WF.Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (parent == ancestor)
                {
                    return true;
                }
                location.Offset(parent.Location);
            }
            return false;
        }
    }
}
