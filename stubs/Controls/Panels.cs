// Stand-in for the maker's UI library (AddinExpress.AddIns.AdxControls): the collapsible group panel of the tool
// panels and the help bar at the bottom of the task pane, built from plain Windows Forms controls.
using System;
using System.Diagnostics;
using WF = System.Windows.Forms;

namespace AddinExpress.AddIns.AdxControls
{
    /// <summary>
    /// A group with a check-box header: checking the header expands the group to show PanelControls,
    /// clearing it collapses the group to the header.
    /// </summary>
    public class ExpandablePanel : WF.Panel
    {
        private readonly WF.CheckBox header;
        private readonly Panel panelControls;
        private bool expanded = true;
        private int expandedHeight;

        public ExpandablePanel()
        {
            panelControls = new Panel { Dock = WF.DockStyle.Fill };
            header = new WF.CheckBox { Dock = WF.DockStyle.Top, Height = 42, Checked = true };
            header.CheckedChanged += (sender, e) => Expanded = header.Checked;
            // The header is added last so that it docks first, at the top.
            Controls.Add(panelControls);
            Controls.Add(header);
        }

        /// <summary>The panel that holds the group's controls.</summary>
        public Panel PanelControls
        {
            get { return panelControls; }
        }

        public string Caption
        {
            get { return header.Text; }
            set { header.Text = value; }
        }

        public string Description { get; set; }
        public bool ShowDescription { get; set; }
        public bool BottomLineVisible { get; set; }
        public bool HeaderLineVisible { get; set; }
        public bool UseDefaultStyle { get; set; }

        /// <summary>The height of the expanded group until the user has resized it.</summary>
        public int DefaultHeight { get; set; }

        public event EventHandler ExpandedChanged;

        /// <summary>Changing it resizes the group and raises ExpandedChanged.</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                {
                    return;
                }
                expanded = value;
                header.Checked = value;
                if (value)
                {
                    Height = expandedHeight > 0 ? expandedHeight : DefaultHeight;
                }
                else
                {
                    expandedHeight = Height;
                    Height = header.Height;
                }
                panelControls.Visible = value;
                ExpandedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// The help bar at the bottom of a task pane. Its link asks the owner for the page through
    /// AdxHelpLinkNeeded and opens it.
    /// </summary>
    public class BottomPanel : WF.Panel
    {
        private readonly WF.LinkLabel helpLink;

        public BottomPanel()
        {
            helpLink = new WF.LinkLabel { Text = "Help", AutoSize = true, Location = new System.Drawing.Point(12, 14) };
            helpLink.LinkClicked += onHelpLink_LinkClicked;
            Controls.Add(helpLink);
        }

        public event EventHandler<HelpLinkNeededEventArgs> AdxHelpLinkNeeded;

        private void onHelpLink_LinkClicked(object sender, WF.LinkLabelLinkClickedEventArgs e)
        {
            HelpLinkNeededEventArgs args = new HelpLinkNeededEventArgs(null);
            AdxHelpLinkNeeded?.Invoke(this, args);
            if (!string.IsNullOrEmpty(args.Link))
            {
                Process.Start(args.Link);
            }
        }
    }
}
