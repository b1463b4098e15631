/*
 * Persists the Extract Text tool's options and a few add-in-wide flags in the registry under
 * AddinManager.OptionsKey. The class has no fields. Every getter calls an adxRegSettings RegGet
 * method with a value name and a fallback value, and every setter writes straight back with the
 * matching RegSet method. Separate instances therefore share the same stored state, and each
 * access goes to the registry. Booleans, ints, strings and string arrays map to the matching typed
 * calls, and the backup action enum is stored as its integer value.
 */
using System;
using System.Windows.Forms;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Common;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// This class wraps .NET Registry storage settings.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class adxExtractTextRegistry
    {
        /// <summary>
        /// Gets or sets the first start flag (true if the add-in loads for the first time)
        /// </summary>
        public bool FirstStart
        {
            // Falls back to true, so the flag reads as a first start until something stores false.
            get
            {
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "FirstStart", true);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "FirstStart", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the add-in checks for updates at startup
        /// </summary>
        public bool CheckForUpdatesAtStartup
        {
            get
            {
                // Startup update checking and release-only checking both fall back to true, while
                // UpdateWhenOkClicked below falls back to false.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "CheckForUpdatesAtStartup", true);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "CheckForUpdatesAtStartup", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to update when OK is clicked
        /// </summary>
        public bool UpdateWhenOkClicked
        {
            get
            {
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "UpdateWhenOkClicked", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "UpdateWhenOkClicked", value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to check for the latest public version only
        /// </summary>
        public bool CheckOnlyRelease
        {
            get
            {
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "CheckOnlyRelease", true);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "CheckOnlyRelease", value);
            }
        }

        /// <summary>
        /// 'Count Characters' panel expanded
        /// </summary>
        public bool exPanelCountCharactersExpanded
        {
            get
            {
                // With nothing stored, the Count Characters panel reads as collapsed, while the
                // Extract Substring panel below reads as expanded.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "exPanelCountCharactersExpanded", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "exPanelCountCharactersExpanded", value);
            }
        }
        /// <summary>
        /// 'Extract Substring' panel expanded
        /// </summary>
        public bool exPanelExtractSubstringExpanded
        {
            get
            {
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "exPanelExtractSubstringExpanded", true);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "exPanelExtractSubstringExpanded", value);
            }
        }

        /// <summary>
        /// cbFollowingCharactersItems
        /// </summary>
        public string[] cbFollowingCharactersItems
        {
            get
            {
                // Falls back to null rather than an empty array, so readers of this and the other
                // Items lists must handle null when nothing has been stored yet.
                return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbFollowingCharactersItems", null);
            }
            set
            {
                // Stores the whole array under one value name; the matching Text property keeps
                // the current text separately from this list.
                adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbFollowingCharactersItems", value);
            }
        }

        /// <summary>
        /// cbFollowingCharactersText
        /// </summary>
        public string cbFollowingCharactersText
        {
            get
            {
                // Falls back to an empty string, unlike the Items arrays, so the text can be used
                // without a null check.
                return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbFollowingCharactersText", string.Empty);
            }
            set
            {
                adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbFollowingCharactersText", value);
            }
        }

        /// <summary>
        /// Count Characters
        /// </summary>
        public bool checkCountCharactersChecked
        {
            get
            {
                // Of the three counting checkboxes, only Count Characters falls back to checked.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkCountCharactersChecked", true);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkCountCharactersChecked", value);
            }
        }

        /// <summary>
        /// Count The Following Characters
        /// </summary>
        public bool checkCountTheFollowingCharactersChecked
        {
            get
            {
                // Falls back to false; the related text and list are stored under the
                // cbFollowingCharacters value names above.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkCountTheFollowingCharactersChecked", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkCountTheFollowingCharactersChecked", value);
            }
        }

        /// <summary>
        /// Count Words
        /// </summary>
        public bool checkCountWordsChecked
        {
            get
            {
                // Falls back to false, like Count The Following Characters.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkCountWordsChecked", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkCountWordsChecked", value);
            }
        }

        /// <summary>
        /// checkFirstCharactersStartChecked
        /// </summary>
        public bool checkFirstCharactersStartChecked
        {
            get
            {
                // Among the first, last and at-position options, only this one falls back to
                // checked. Each option has its own value name, so nothing in this class keeps them
                // mutually exclusive.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkFirstCharactersStartChecked", true);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkFirstCharactersStartChecked", value);
            }
        }


        /// <summary>
        /// edFirstCharactersCount
        /// </summary>
        public int edFirstCharactersCount
        {
            get
            {
                // Falls back to 10 characters. The setter stores any int as given with no range
                // check, so a count of zero or below persists unchanged.
                return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "edFirstCharactersCount", 10);
            }
            set
            {
                adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "edFirstCharactersCount", value);
            }
        }

        /// <summary>
        /// checkLastCharactersStartChecked
        /// </summary>
        public bool checkLastCharactersStartChecked
        {
            get
            {
                // Falls back to unchecked, so with no stored values the first-characters option is
                // the only one of the three that reads true.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkLastCharactersStartChecked", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkLastCharactersStartChecked", value);
            }
        }


        /// <summary>
        /// edLastCharactersCount
        /// </summary>
        public int edLastCharactersCount
        {
            get
            {
                // Uses the same fallback of 10 as the first-characters count, stored under its own
                // value name.
                return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "edLastCharactersCount", 10);
            }
            set
            {
                adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "edLastCharactersCount", value);
            }
        }

        /// <summary>
        /// checkExtractAtPositionStartChecked
        /// </summary>
        public bool checkExtractAtPositionStartChecked
        {
            get
            {
                // Falls back to unchecked; its start position and count are stored separately
                // below.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkExtractAtPositionStartChecked", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkExtractAtPositionStartChecked", value);
            }
        }


        /// <summary>
        /// edExtractAtPositionStarting
        /// </summary>
        public int edExtractAtPositionStarting
        {
            get
            {
                // With nothing stored, the position extraction reads as starting at 10 and taking
                // 25 characters.
                return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "edExtractAtPositionStarting", 10);
            }
            set
            {
                adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "edExtractAtPositionStarting", value);
            }
        }


        /// <summary>
        /// edExtractAtPositionCount
        /// </summary>
        public int edExtractAtPositionCount
        {
            get
            {
                // Falls back to 25 and is stored as given, with no check against the start value.
                return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "edExtractAtPositionCount", 25);
            }
            set
            {
                adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "edExtractAtPositionCount", value);
            }
        }


        /// <summary>
        /// checkExtractNumbersChecked
        /// </summary>
        public bool checkExtractNumbersChecked
        {
            get
            {
                // Falls back to unchecked, like the before-text and after-text options.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkExtractNumbersChecked", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkExtractNumbersChecked", value);
            }
        }

        /// <summary>
        /// checkBeforeTextChecked
        /// </summary>
        public bool checkBeforeTextChecked
        {
            get
            {
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkBeforeTextChecked", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkBeforeTextChecked", value);
            }
        }

        /// <summary>
        /// cbBeforeTextText
        /// </summary>
        public string cbBeforeTextText
        {
            get
            {
                // Empty-string fallback, paired with cbBeforeTextItems, which falls back to null.
                return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbBeforeTextText", string.Empty);
            }
            set
            {
                adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbBeforeTextText", value);
            }
        }

        /// <summary>
        /// cbBeforeTextItems
        /// </summary>
        public string[] cbBeforeTextItems
        {
            get
            {
                // Returns null when no list has been stored; the setter writes the whole array
                // under the single cbBeforeTextItems name.
                return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbBeforeTextItems", null);
            }
            set
            {
                adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbBeforeTextItems", value);
            }
        }

        /// <summary>
        /// cbAfterTextText
        /// </summary>
        public string cbAfterTextText
        {
            get
            {
                return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbAfterTextText", string.Empty);
            }
            set
            {
                adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbAfterTextText", value);
            }
        }

        /// <summary>
        /// checkAfterTextChecked
        /// </summary>
        public bool checkAfterTextChecked
        {
            get
            {
                // Falls back to unchecked; the after-text string and list use the cbAfterText
                // value names.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkAfterTextChecked", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkAfterTextChecked", value);
            }
        }

        /// <summary>
        /// cbAfterTextItems
        /// </summary>
        public string[] cbAfterTextItems
        {
            get
            {
                // Like cbBeforeTextItems, this falls back to null rather than an empty array.
                return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbAfterTextItems", null);
            }
            set
            {
                adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbAfterTextItems", value);
            }
        }

        /// <summary>
        /// checkInsertAsFormulaChecked
        /// </summary>
        public bool checkInsertAsFormulaChecked
        {
            get
            {
                // Falls back to false when nothing has been stored.
                return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "checkInsertAsFormulaChecked", false);
            }
            set
            {
                adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "checkInsertAsFormulaChecked", value);
            }
        }
        /// <summary>
        /// Auto back up checkbox checked
        /// </summary>
        public bool ExtractTextBackupChecked
        { get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "extractTextBackupChecked", true); } set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "extractTextBackupChecked", value); } }
        /// <summary>
        /// Auto Back Up Action
        /// </summary>
        public AutoBackupActions ExtractTextBackupAction
        {
            // Reads the stored integer and casts it to AutoBackupActions. C# does not check this
            // cast, so a stored number with no matching member still comes back as that number.
            // The fallback is AutoBackup.DefaultAutoBackupAction converted to Int32, and the value
            // name starts in lowercase, unlike the property name.
            get { return (AutoBackupActions)adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "extractTextBackupAction", (Int32)AutoBackup.DefaultAutoBackupAction); }
            // Stores the enum's underlying number, so renumbering AutoBackupActions members would
            // change what existing stored values mean.
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "extractTextBackupAction", (int)value); }
        }
        
    }
}
