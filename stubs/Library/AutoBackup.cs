// Stand-in for the maker's shared library, namespace AddinExpress.AddIns.Common: the workbook
// auto-backup settings shared by the add-ins. That library cannot be had; this is a small working
// replacement written from the add-in's calls.
using AddinExpress.AddIns.AdxControls;

namespace AddinExpress.AddIns.Common
{
    /// <summary>Called when the auto-backup settings change.</summary>
    public delegate void AutoBackupSettingsChanged();

    /// <summary>The auto-backup settings: whether workbooks are backed up automatically.</summary>
    public class AutoBackupSettings
    {
        private bool enabled;

        /// <summary>Changing it tells every AutoBackup.OnAutoBackupSettingsChanged handler.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                AutoBackup.OnAutoBackupSettingsChanged?.Invoke();
            }
        }
    }

    /// <summary>Workbook auto-backup shared by the add-ins. It starts switched off.</summary>
    public static class AutoBackup
    {
        private static readonly AutoBackupSettings settings = new AutoBackupSettings();

        /// <summary>Handlers told when the settings change (a field: the add-in combines into it).</summary>
        public static AutoBackupSettingsChanged OnAutoBackupSettingsChanged;

        public static AutoBackupSettings Settings
        {
            get { return settings; }
        }

        public static bool Enabled
        {
            get { return settings.Enabled; }
        }

        /// <summary>The backup a tool makes until the user picks another: a copy of the worksheet.</summary>
        public static AutoBackupActions DefaultAutoBackupAction
        {
            get { return AutoBackupActions.BackupWorksheet; }
        }
    }
}
