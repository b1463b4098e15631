// Stand-in for the maker's UI library (AddinExpress.AddIns.AdxControls.ComboBox): an editable Windows Forms combo
// box whose history is a List<object>; the drop-down list is filled from that list each time it opens.
using System;
using System.Collections.Generic;
using AddinExpress.AddIns.Templates.Localization;
using WF = System.Windows.Forms;

namespace AddinExpress.AddIns.AdxControls
{
    public class ComboBox : WF.ComboBox
    {
        private TextBoxErrorMode errorMode;

        public ComboBox()
        {
            Items = new List<object>();
        }

        /// <summary>The entries of the drop-down list, most recent first.</summary>
        public new List<object> Items { get; set; }

        public bool AllowOnlyNumbers { get; set; }
        public bool AllowPopupWhenTextChanged { get; set; }
        /// <summary>When set, editing the text clears the error mode.</summary>
        public bool AutoResetErrorMode { get; set; }
        public int DescriptionWidthPercent { get; set; }
        /// <summary>When set, the text can only be picked from the list, not typed.</summary>
        public bool IsDropDown { get; set; }
        /// <summary>When set, the text is a set of single symbols (see Symbols).</summary>
        public bool IsSymbolsTyping { get; set; }
        public int MaxPopupItemsCount { get; set; }
        public char PasswordChar { get; set; }
        /// <summary>Hint for an empty box; kept for the owner, not drawn.</summary>
        public string Placeholder { get; set; }
        public bool ShowDescription { get; set; }
        public bool ShowDropButton { get; set; }
        public bool UseDefaultStyle { get; set; }

        public event TextChangingEventHandler TextChanging;
        public event EventHandler ValueChanged;

        public TextBoxErrorMode ErrorMode
        {
            get { return errorMode; }
            set
            {
                errorMode = value;
                ErrorModeStyle.Apply(this, value);
            }
        }

        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Index of the text in Items; setting it shows that item, -1 empties the box.</summary>
        public new int SelectedIndex
        {
            get { return Items.IndexOf(Text); }
            set { Text = value >= 0 && value < Items.Count ? Convert.ToString(Items[value]) : string.Empty; }
        }

        /// <summary>
        /// The distinct symbols of the text, in order of first appearance: each character is one
        /// symbol, and the space and line-break placeholders stand for a space and a line break.
        /// </summary>
        public List<string> Symbols
        {
            get
            {
                List<string> symbols = new List<string>();
                string text = Text;
                int i = 0;
                while (i < text.Length)
                {
                    string symbol = text.Substring(i, 1);
                    string space = ui.SymbolSpace;
                    string newLine = ui.SymbolNewLine;
                    if (!string.IsNullOrEmpty(space) && string.CompareOrdinal(text, i, space, 0, space.Length) == 0)
                    {
                        symbol = " ";
                        i += space.Length;
                    }
                    else if (!string.IsNullOrEmpty(newLine) && string.CompareOrdinal(text, i, newLine, 0, newLine.Length) == 0)
                    {
                        symbol = "\n";
                        i += newLine.Length;
                    }
                    else
                    {
                        i++;
                    }
                    if (!symbols.Contains(symbol))
                    {
                        symbols.Add(symbol);
                    }
                }
                return symbols;
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            // The list is copied into the drop-down as it opens; the text stays as it was.
            string text = Text;
            base.Items.Clear();
            foreach (object item in Items)
            {
                base.Items.Add(item);
            }
            Text = text;
            base.OnDropDown(e);
        }

        protected override void OnKeyPress(WF.KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && (IsDropDown || (AllowOnlyNumbers && !char.IsDigit(e.KeyChar))))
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
            TextChanging?.Invoke(this, new TextChangingEventArgs(Text));
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
