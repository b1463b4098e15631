// Licence stand-in. It stands in for the maker's licence, activation, trial and purchase code
// (AdxThreadInfoCheck and the types around it), which cannot be had. It ALWAYS REFUSES: the check
// that gates the tools returns false, the dialogue calls show nothing, and AdxThreadInfo reports no
// activation and no trial days. There is no key, and no setting, date or class that makes it pass.
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace AddinExpress.AddIns.Common
{
    /// <summary>Licence check of an add-in. The stand-in refuses every time.</summary>
    public class AdxThreadInfoCheck
    {
        /// <summary>The moments at which the add-in asks for the licence dialogues.</summary>
        public enum DialogueMode
        {
            StartAddin,
            ShowAtWorkbookClose,
            NoTimeWait,
            Critical,
            WarningAndError,
            AfterAction,
            AfterExecution,
            Long,
            Notification,
            OnlyMessage,
            Rate,
            TrialDays
        }

        public AdxThreadInfoCheck(bool isStandalone)
        {
        }

        /// <summary>The licence dialogues: the stand-in shows nothing.</summary>
        public void Execute(AdxThreadInfoProperties properties, DialogueMode mode, DisplayModeParameters parameters, bool showBuyNowWithDelay)
        {
        }

        /// <summary>The licence check: the stand-in always refuses.</summary>
        public bool Execute(AdxThreadInfoProperties properties, global::AddIns.Templates.Statistic.Statistic statistic)
        {
            return false;
        }
    }

    /// <summary>Licence state shown to the panels: never activated, no trial days left.</summary>
    public class AdxThreadInfo
    {
        public bool ActivatedVersion
        {
            get { return false; }
        }

        public int TrialDays
        {
            get { return 0; }
        }
    }

    /// <summary>What the licence check is told about the add-in. The stand-in keeps none of it.</summary>
    public class AdxThreadInfoProperties
    {
        public void Init(Type threadClass, ResourceManager productStrings, object unused, Assembly addinAssembly, Icon icon, IxnenexAddinBuyNowUrlCode buyNowUrlCode)
        {
        }
    }

    /// <summary>Only the type token of the nested class is passed to AdxThreadInfoProperties.Init.</summary>
    public class AdxEDMThread
    {
        public class EDMThreadClass
        {
        }
    }

    /// <summary>Purchase page code; the add-in casts a number to it.</summary>
    public enum IxnenexAddinBuyNowUrlCode
    {
    }

    /// <summary>Display settings of the licence dialogues, one instance per add-in.</summary>
    public class DisplayModeParameters
    {
        public DisplayModeParameters(string optionsRegistryKey)
        {
        }

        public static DisplayModeParameters Instance { get; set; }
    }
}
