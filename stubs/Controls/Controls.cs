// Stand-in for the maker's UI library (AddinExpress.AddIns.AdxControls): plain Windows Forms controls with the
// extra properties the add-in's designer code sets. Style settings are kept but change nothing; the controls
// draw as their standard base controls do.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using WF = System.Windows.Forms;

namespace AddinExpress.AddIns.AdxControls
{
    /// <summary>Colours a box by its error mode: RedFrame and Required mark the input as wrong.</summary>
    internal static class ErrorModeStyle
    {
        internal static void Apply(WF.Control box, TextBoxErrorMode mode)
        {
            box.BackColor = mode == TextBoxErrorMode.RedFrame || mode == TextBoxErrorMode.Required
                ? Color.MistyRose
                : SystemColors.Window;
        }
    }

    /// <summary>Text box with a placeholder, an error mode and a digits-only option.</summary>
    public class TextBox : WF.TextBox
    {
        private TextBoxErrorMode errorMode;

        public bool AllowOnlyNumbers { get; set; }
        /// <summary>When set, editing the text clears the error mode.</summary>
        public bool AutoResetErrorMode { get; set; }
        public bool AutoScroll { get; set; }
        public object NullValue { get; set; }
        /// <summary>Hint for an empty box; kept for the owner, not drawn.</summary>
        public string Placeholder { get; set; }
        public bool ShowButtonsOnlyFocused { get; set; }
        public bool UseDefaultStyle { get; set; }

        public TextBoxErrorMode ErrorMode
        {
            get { return errorMode; }
            set
            {
                errorMode = value;
                ErrorModeStyle.Apply(this, value);
            }
        }

        protected override void OnKeyPress(WF.KeyPressEventArgs e)
        {
            if (AllowOnlyNumbers && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (AutoResetErrorMode && errorMode != TextBoxErrorMode.None)
            {
                ErrorMode = TextBoxErrorMode.None;
            }
            base.OnTextChanged(e);
        }
    }

    public class Label : WF.Label
    {
        public LabelType LabelType { get; set; }
        public WF.AutoSizeMode AutoSizeMode { get; set; }
    }

    public class CheckBox : WF.CheckBox
    {
        public bool UseDefaultStyle { get; set; }
    }

    public class RadioButton : WF.RadioButton
    {
        public bool UseDefaultStyle { get; set; }
    }

    /// <summary>Push button; badges, sprites and the disabled images are kept but not drawn.</summary>
    public class Button : WF.Button
    {
        public int Badge { get; set; }
        public Image BadgeImage { get; set; }
        public WF.Padding BadgePaddings { get; set; }
        public ButtonType ButtonType { get; set; }
        public Image DisabledBadgeImage { get; set; }
        public Image DisabledImage { get; set; }
        public Styles.SpriteSet DisabledImageSprite { get; set; }
        public bool DisableTableStyle { get; set; }
        public Styles.SpriteSet ImageSprite { get; set; }
        public bool WithArrow { get; set; }
    }

    public class ListBox : WF.ListBox
    {
    }

    public class Panel : WF.Panel
    {
        public PanelType PanelType { get; set; }
    }

    /// <summary>Horizontal rule between groups of options.</summary>
    public class LineSeparator : WF.Control
    {
        public bool UseDefaultStyle { get; set; }
    }

    /// <summary>Numeric up/down box.</summary>
    public class Spinner : WF.NumericUpDown
    {
        public bool AllowDecimalValues { get; set; }
        /// <summary>When set, entering the box selects its whole text.</summary>
        public bool SelectAllOnFocus { get; set; }
        public bool UseDefaultStyle { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (SelectAllOnFocus)
            {
                Select(0, Text.Length);
            }
        }
    }

    /// <summary>Info icon beside a label; its super-tip settings are kept but not shown.</summary>
    public class InfoTip : WF.Control
    {
        public WF.Control BindControl { get; set; }
        public InfoTipType InfoTipType { get; set; }
        public bool ShowTopLeft { get; set; }
        public Image SuperTipImage { get; set; }
        public Styles.SpriteSet SuperTipImageSprite { get; set; }
    }

    /// <summary>Column settings of a preview table (non-visual).</summary>
    public class TableColumn : Component
    {
        public bool AllowHighlightText { get; set; }
        public bool AllowSort { get; set; }
        public string Caption { get; set; }
        public WF.CheckState CheckState { get; set; }
        public bool Checked { get; set; }
        public TableColumnType ColumnType { get; set; }
        public string FieldName { get; set; }
        public bool Fixed { get; set; }
        public bool FullSizeButtons { get; set; }
        public Image Image { get; set; }
        public Styles.SpriteSet ImageSprite { get; set; }
        public List<object> Items { get; set; }
        public int MaxPopupItemsCount { get; set; }
        public int MinimumWidth { get; set; }
        public string NullValue { get; set; }
        public bool ShowHeaderCheckBox { get; set; }
        public WF.SortOrder SortOrder { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }
}
