using System;
using System.Drawing;
using System.Windows.Forms;
using AddinExpress.AddIns.Common;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Base of the tool panels that DataManagerControl shows one at a time in its InnerPanel. A
    /// panel is built for one action and keeps the control that hosts it; the virtual members are
    /// what the host calls on the active panel.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TabPanel : UserControl
    {
        /// <summary>
        /// The control that hosts the panel. It gives the registry options, the content width,
        /// the range selector and the action button placement.
        /// </summary>
        protected DataManagerControl owner;

        /// <summary>
        /// The panel starts at the host's DPI, so a panel built for a pane that is already scaled
        /// lays out its controls for that DPI.
        /// </summary>
        public TabPanel(DataManagerControl template, ProcessAction action)
        {
            this.owner = template;
            this.ProcessAction = action;
            this.DPI = template != null ? template.DPI : 96;
        }

        /// <summary>
        /// Read through the host every time, so it is null while the add-in runs under automation
        /// without a data manager.
        /// </summary>
        internal DataManager dataManager
        {
            get { return this.owner != null ? this.owner.DataManager : null; }
        }

        internal ProcessAction ProcessAction { get; private protected set; }

        /// <summary>
        /// The DPI the panel's controls are laid out for.
        /// </summary>
        public int DPI { get; private set; }

        /// <summary>
        /// The pane title for the panel. The ribbon's backup check boxes find an open pane by this
        /// text, so it is the tool's TabName text.
        /// </summary>
        internal virtual string TabName
        {
            get
            {
                switch (this.ProcessAction)
                {
                    case ProcessAction.TrimSpaces:
                        return Localization.ui.TrimSpacesTabName;
                    case ProcessAction.RemoveUnwantedCharacters:
                        return Localization.ui.RemoveCharactersTabName;
                    case ProcessAction.RemoveCharactersAndSubstrings:
                        return Localization.ui.RemoveCharactersAndSubstringsTabName;
                    case ProcessAction.RemoveCharactersByPositions:
                        return Localization.ui.RemoveCharactersByPositionTabName;
                    case ProcessAction.ChangeCase:
                        return Localization.ui.ChangeCaseTabName;
                    case ProcessAction.ConvertText:
                        return Localization.ui.ConvertTextTabName;
                    case ProcessAction.ClearFormatting:
                        return Localization.ui.ClearFormattingTabName;
                    case ProcessAction.AddText:
                        return Localization.ui.AddTextTabName;
                    case ProcessAction.SplitText:
                        return Localization.ui.SplitTextTabName;
                    case ProcessAction.SplitByCharacters:
                        return Localization.ui.SplitByCharactersTabName;
                    case ProcessAction.SplitByMask:
                        return Localization.ui.SplitByMaskTabName;
                    case ProcessAction.SplitByStrings:
                        return Localization.ui.SplitByStringsTabName;
                    case ProcessAction.ExtractText:
                    case ProcessAction.ExtractTextUs:
                        return Localization.ui.ExtractTextTabName;
                    case ProcessAction.CountCharacters:
                        return Localization.ui.CountCharactersTabName;
                    case ProcessAction.CountWords:
                        return Localization.ui.CountWordsTabName;
                    default:
                        return Localization.strings.ProductName;
                }
            }
        }

        internal virtual string HelpTopic
        {
            get { return Localization.strings.ProductHelpLink; }
        }

        internal virtual Icon TabIcon
        {
            get { return null; }
        }

        /// <summary>
        /// The size the panel takes when it becomes the active one.
        /// </summary>
        internal virtual Size DpiDefaultSize
        {
            get { return this.Size; }
        }

        /// <summary>
        /// Moves the panel to another DPI. With relocate set, the controls are scaled by the ratio
        /// of the new DPI to the one they are laid out for (dpiFactor, the host's scale against
        /// 96 DPI, is not needed for that), and with resizeFont the font follows; the layout is
        /// then recalculated.
        /// </summary>
        public void ResetDPI(int dpi, float dpiFactor, bool relocate, bool resizeFont)
        {
            if (dpi <= 0 || dpi == this.DPI)
            {
                return;
            }
            float ratio = (float)dpi / this.DPI;
            this.DPI = dpi;
            try
            {
                this.SuspendLayout();
                if (relocate)
                {
                    this.Scale(new SizeF(ratio, ratio));
                }
                if (resizeFont)
                {
                    this.Font = new Font(this.Font.FontFamily, this.Font.Size * ratio, this.Font.Style, this.Font.Unit);
                }
            }
            finally
            {
                this.ResumeLayout();
            }
            this.ChangeSizes();
        }

        /// <summary>
        /// Lays the controls out for the current width and DPI.
        /// </summary>
        internal virtual void ChangeSizes()
        {
        }

        internal virtual void ShownFocus()
        {
        }

        /// <summary>
        /// Hands the panel's action button and the control beside it to the host.
        /// </summary>
        internal virtual void SetActionButton()
        {
        }

        internal virtual void UpdateControls(int value)
        {
        }

        /// <summary>
        /// Receives the licence state each time the panel becomes active.
        /// </summary>
        internal virtual void ValidatePane(AdxThreadInfo thr)
        {
        }

        internal virtual void LoadSettings(adxRegistry regOptions)
        {
        }

        internal virtual void SaveSettings(adxRegistry regOptions)
        {
        }

        /// <summary>
        /// Receives the commands the pane posts to itself while this panel is active.
        /// </summary>
        internal virtual void OnPostMessage(IntPtr wParam, IntPtr lParam)
        {
        }
    }
}
