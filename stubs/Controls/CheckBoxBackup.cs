// Stand-in for the maker's UI library (AddinExpress.AddIns.AdxControls.CheckBoxBackup): the "Back up worksheet"
// check box of every tool panel, a Windows Forms check box that also carries the backup action.
using System;
using WF = System.Windows.Forms;

namespace AddinExpress.AddIns.AdxControls
{
    public class CheckBoxBackup : WF.CheckBox
    {
        private AutoBackupActions action;

        /// <summary>What the backup does when the box is checked.</summary>
        public AutoBackupActions Action
        {
            get { return action; }
            set
            {
                if (action != value)
                {
                    action = value;
                    OnSettingsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>Whether the workbook auto-backup is on, so that the action applies as chosen.</summary>
        public bool EnableWorkbookAutoBackup { get; set; }

        /// <summary>Raised when Checked or Action changes.</summary>
        public event EventHandler SettingsChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            OnSettingsChanged(EventArgs.Empty);
        }

        protected virtual void OnSettingsChanged(EventArgs e)
        {
            SettingsChanged?.Invoke(this, e);
        }
    }
}
