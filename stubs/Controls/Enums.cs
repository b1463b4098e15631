// Stand-in for the maker's UI library (AddinExpress.AddIns.AdxControls): the enums, event arguments and
// delegates of its controls, with the member names the add-in's designer code uses.
using System;

namespace AddinExpress.AddIns.AdxControls
{
    /// <summary>What the backup check box does before a run. Stored in the registry as an int.</summary>
    public enum AutoBackupActions
    {
        AutoBackupManually = 0,
        AvailBackup = 1,
        BackupWorksheet = 2,
        BackupAllSheets = 3,
        BackupOnNewSheet = 4,
        BackupWorkbook = 5,
        AddSheet = 6,
        Copy = 7,
        CopySheet = 8,
        Move = 9,
        Save = 10,
        User = 11
    }

    /// <summary>How a text or combo box shows that its input is wrong.</summary>
    public enum TextBoxErrorMode
    {
        None = 0,
        Default,
        Ignore,
        RedFrame,
        Required
    }

    public enum LabelType
    {
        Regular = 0,
        Label,
        Header,
        Description,
        Caption,
        Options,
        Hyperlink,
        Link,
        Question,
        AutoEllipsis
    }

    public enum ButtonType
    {
        PushButton = 0,
        Primary,
        Action,
        Command,
        Execute,
        Light,
        SubmitButton,
        Tertiary
    }

    public enum PanelType
    {
        ptDefault = 0,
        ptContent,
        Panel,
        StandardPanel,
        Warning
    }

    public enum InfoTipType
    {
        Info = 0,
        InfoIcon,
        Image
    }

    public enum TableColumnType
    {
        ctText = 0,
        Text,
        String
    }

    /// <summary>Raised by a combo box while its text changes, before TextChanged.</summary>
    public class TextChangingEventArgs : EventArgs
    {
        public TextChangingEventArgs(string newText)
        {
            NewText = newText;
        }

        public string NewText { get; private set; }
    }

    public delegate void TextChangingEventHandler(object sender, TextChangingEventArgs e);

    /// <summary>Asks the owner of a help link which page to open; the handler sets Link.</summary>
    public class HelpLinkNeededEventArgs : EventArgs
    {
        public HelpLinkNeededEventArgs(string link)
        {
            Link = link;
        }

        public string Link { get; set; }
    }
}
