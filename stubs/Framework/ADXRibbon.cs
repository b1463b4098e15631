// A stand-in for the add-in framework's ribbon components: an in-memory ribbon tree whose buttons
// the host clicks by Id (ADXExcelHost.ClickRibbonControl).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace AddinExpress.MSO
{
    /// <summary>
    /// Builds an in-memory ribbon tree of components, each added to the container it is given and
    /// holding its child controls in Controls. A click reaches a component through Click: a button,
    /// split button or check box with an OnClick handler raises it through ADXAddinModule.Raise
    /// with a control carrying its Id and returns true, and a check box first flips Pressed and
    /// passes the new state. Click returns false on every other component, and on those three when
    /// no handler is attached.
    /// </summary>
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

    /// <summary>
    /// The control passed to a ribbon callback.
    /// </summary>
    public interface IRibbonControl
    {
        string Id { get; }
    }

    public interface IADXRibbonComponent
    {
        bool Enabled { get; set; }
    }

    /// <summary>
    /// A command bar control (the pre-ribbon UI); the add-in creates none.
    /// </summary>
    public abstract class ADXCommandBarControl : Component
    {
        public bool Enabled { get; set; } = true;
    }

    [Flags]
    public enum ADXRibbons
    {
        msrExcelWorkbook = 0x100
    }

    public enum ADXRibbonXControlSize
    {
        Regular,
        Large
    }

    public enum ADXRibbonXItemSize
    {
        Normal,
        Large
    }

    /// <summary>
    /// The traits every ribbon component shares.
    /// </summary>
    public abstract class ADXRibbonComponent : Component, IADXRibbonComponent
    {
        protected ADXRibbonComponent(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public string Id { get; set; }
        public string Caption { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Icon Glyph { get; set; }
        public Color ImageTransparentColor { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public string KeyTip { get; set; }

        /// <summary>
        /// The child controls of a tab, group, box, menu or split button; empty for the others.
        /// </summary>
        public Collection<ADXRibbonComponent> Controls { get; } = new Collection<ADXRibbonComponent>();

        /// <summary>
        /// Raises the click callback; false when the component has none.
        /// </summary>
        internal virtual bool Click()
        {
            return false;
        }
    }

    public class ADXRibbonTab : ADXRibbonComponent
    {
        public ADXRibbonTab(IContainer container) : base(container) { }

        public bool Shared { get; set; }
    }

    public class ADXRibbonGroup : ADXRibbonComponent
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }

        public bool Shared { get; set; }
    }

    public class ADXRibbonBox : ADXRibbonComponent
    {
        public ADXRibbonBox(IContainer container) : base(container) { }
    }

    public class ADXRibbonMenu : ADXRibbonComponent
    {
        public ADXRibbonMenu(IContainer container) : base(container) { }

        public ADXRibbonXControlSize Size { get; set; }
        public ADXRibbonXItemSize ItemSize { get; set; }
    }

    public class ADXRibbonMenuSeparator : ADXRibbonComponent
    {
        public ADXRibbonMenuSeparator(IContainer container) : base(container) { }
    }

    public class ADXRibbonButton : ADXRibbonComponent
    {
        public ADXRibbonButton(IContainer container) : base(container) { }

        public ADXRibbonXControlSize Size { get; set; }

        public event ADXRibbonOnAction_EventHandler OnClick;

        internal override bool Click()
        {
            if (OnClick == null)
                return false;
            ADXAddinModule.Raise(OnClick, this, new ADXRibbonControl(Id), false);
            return true;
        }
    }

    public class ADXRibbonSplitButton : ADXRibbonComponent
    {
        public ADXRibbonSplitButton(IContainer container) : base(container) { }

        public ADXRibbonXControlSize Size { get; set; }

        public event ADXRibbonOnAction_EventHandler OnClick;

        internal override bool Click()
        {
            if (OnClick == null)
                return false;
            ADXAddinModule.Raise(OnClick, this, new ADXRibbonControl(Id), false);
            return true;
        }
    }

    /// <summary>
    /// A click toggles Pressed and passes the new state.
    /// </summary>
    public class ADXRibbonCheckBox : ADXRibbonComponent
    {
        public ADXRibbonCheckBox(IContainer container) : base(container) { }

        public bool Pressed { get; set; }

        public event ADXRibbonOnAction_EventHandler OnClick;

        internal override bool Click()
        {
            if (OnClick == null)
                return false;
            Pressed = !Pressed;
            ADXAddinModule.Raise(OnClick, this, new ADXRibbonControl(Id), Pressed);
            return true;
        }
    }

    internal sealed class ADXRibbonControl : IRibbonControl
    {
        public ADXRibbonControl(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }
}
