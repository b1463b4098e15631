/*
 * Exposes the add-in's stored options as typed properties. Each getter reads, and each setter
 * writes, one named value under AddinManager.OptionsKey through adxRegSettings. No value is
 * cached, so every get or set goes straight to storage and two reads of the same property make two
 * lookups. Booleans, integers, strings and string arrays each use their matching RegGet/RegSet
 * pair, and AutoBackupActions values are stored as integers and cast back on read. Every getter
 * passes its own fallback argument, and the stored name is the string literal in the accessor, not
 * the property name.
 */
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.AdxControls;

namespace AddinExpress.AddIns.xlDataManager
{
	/// <summary>
	/// ComVisible(false) keeps this class out of what COM clients can see even if the assembly is
	/// COM-visible. The class declares no fields and no constructor, so all its state lives in
	/// storage and any two instances read and write the same values.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class adxRegistry
	{
		/// <summary>
		/// The fallback is true, so with nothing stored the getter reports a first start until
		/// something writes false. This entry is separate from chFirstStart further down, and
		/// writing one does not change the other.
		/// </summary>
		public bool FirstStart
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "FirstStart", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "FirstStart", value);}
		}
		/// <summary>
		/// The true fallback means that with nothing stored, Enable reads as on.
		/// </summary>
		public bool Enable
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "Enable", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "Enable", value);}
		}

		/// <summary>
		/// This and the next six flags, through cbBorders, are independent boolean entries that
		/// each pass true as their fallback, so with nothing stored all seven read as set.
		/// </summary>
		public bool cbNumberFormat
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbNumberFormat", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbNumberFormat", value);}
		}
		/// <summary>
		/// The stored name is the exact literal "cbAligment". Renaming the property is harmless,
		/// but changing the literal would make the getter stop finding values already saved under
		/// it.
		/// </summary>
		public bool cbAligment
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbAligment", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbAligment", value);}
		}
		public bool cbFont
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbFont", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbFont", value);}
		}
		public bool cbBackgroundColor
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbBackgroundColor", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbBackgroundColor", value);}
		}
		public bool cbTextColor
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbTextColor", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbTextColor", value);}
		}
		public bool cbConditional
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbConditional", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbConditional", value);}
		}
		public bool cbBorders
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbBorders", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbBorders", value);}
		}
		/// <summary>
		/// The stored name starts with a lowercase letter, unlike the property. This Checked flag
		/// and the Action below are separate entries, so setting one leaves the other as it was.
		/// </summary>
		public bool ClearFormattingBackupChecked
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "clearFormattingBackupChecked", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "clearFormattingBackupChecked", value);}
		}
		/// <summary>
		/// The enum is written as its underlying integer and cast straight back on read. The
		/// fallback is (int)AutoBackup.DefaultAutoBackupAction, which all seven backup Action
		/// properties in this class share, so changing that default changes the fallback for every
		/// one of them. Renumbering AutoBackupActions would also change how integers already in
		/// storage are read.
		/// </summary>
		public AutoBackupActions ClearFormattingBackupAction
		{
			get { return (AutoBackupActions)adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "clearFormattingBackupAction", (int)AutoBackup.DefaultAutoBackupAction); }
			set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "clearFormattingBackupAction", (int)value); }
		}

		/// <summary>
		/// The current text and its item list (cbAddTextItems) are kept under two separate names.
		/// Nothing here keeps the text inside the list, so each one has to be written on its own.
		/// </summary>
		public string cbAddText
		{
			get {return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbAddText", string.Empty);}
			set {adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbAddText", value);}
		}
		/// <summary>
		/// Every string-array getter in this class passes null as its fallback, not an empty array,
		/// so callers should check for null before looping over the result.
		/// </summary>
		public string[] cbAddTextItems
		{
			get {return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbAddTextItems", null);}
			set {adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbAddTextItems", value);}
		}

		/// <summary>
		/// The value is stored as an int with fallback 0. This class does not check its range, so
		/// whatever integer is written comes back unchanged.
		/// </summary>
		public int addTextPosition
		{
			get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "addTextPosition", 0);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "addTextPosition", value);}
		}

		/// <summary>
		/// Same text-plus-items pattern as cbAddText: cbBeforeText and cbBeforeTextItems are stored
		/// independently.
		/// </summary>
		public string cbBeforeText
		{
			get {return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbBeforeText", string.Empty);}
			set {adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbBeforeText", value);}
		}
		public string[] cbBeforeTextItems
		{
			get {return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbBeforeTextItems", null);}
			set {adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbBeforeTextItems", value);}
		}

		/// <summary>
		/// cbAfterText and cbAfterTextItems follow the same split: one entry for the current
		/// string, one for the list.
		/// </summary>
		public string cbAfterText
		{
			get {return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbAfterText", string.Empty);}
			set {adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbAfterText", value);}
		}
		public string[] cbAfterTextItems
		{
			get {return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbAfterTextItems", null);}
			set {adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbAfterTextItems", value);}
		}

		/// <summary>
		/// The fallback here is 3, while cbAfterChar below passes 0. The two are distinct entries
		/// despite their similar names, so writing one never changes the other.
		/// </summary>
		public int edAfterChar
		{
			get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "edAfterChar", 3);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "edAfterChar", value);}
		}
		/// <summary>
		/// cbCellsOnly and cbSkipBlanks both pass true as their fallback.
		/// </summary>
		public bool cbCellsOnly
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbCellsOnly", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbCellsOnly", value);}
		}
		public bool cbSkipBlanks
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbSkipBlanks", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbSkipBlanks", value);}
		}
		/// <summary>
		/// A separate integer entry from edAfterChar, with fallback 0.
		/// </summary>
		public int cbAfterChar
		{
			get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "cbAfterChar", 0);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "cbAfterChar", value);}
		}
		/// <summary>
		/// The Checked/Action pair for adding text, stored under lowercase-first names like the
		/// other backup pairs.
		/// </summary>
		public bool AddTextBackupChecked
		{
			get {return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "addTextBackupChecked", true);}
			set {adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "addTextBackupChecked", value);}
		}
		/// <summary>
		/// This uses the same integer storage and shared fallback as ClearFormattingBackupAction.
		/// </summary>
		public AutoBackupActions AddTextBackupAction
		{
			get { return (AutoBackupActions)adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "addTextBackupAction", (int)AutoBackup.DefaultAutoBackupAction); }
			set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "addTextBackupAction", (int)value); }
		}
        /// <summary>
        /// The fallback is 0. splitMethod and the four split-direction integers further down are
        /// separate entries, so the direction remembered for each method stays stored when
        /// splitMethod changes.
        /// </summary>
        public int splitMethod
        {
            get { return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "splitMethod", 0); }
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "splitMethod", value); }
        }

        /// <summary>
        /// Delimiter flags: cbComma, cbSpace and cbSemicolon pass true as their fallback, while
        /// cbLineBreak, cbCustom and cbTreat pass false. Nothing in this class requires at least
        /// one of them to be set.
        /// </summary>
        public bool cbComma
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbComma", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbComma", value); }
        }
        public bool cbSpace
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbSpace", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbSpace", value); }
        }
        public bool cbSemicolon
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbSemicolon", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbSemicolon", value); }
        }
        public bool cbLineBreak
        {
            // The fallback is false, unlike the three delimiter flags above it.
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbLineBreak", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbLineBreak", value); }
        }
        public bool cbCustom
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbCustom", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbCustom", value); }
        }
        public bool cbTreat
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "cbTreat", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "cbTreat", value); }
        }
        /// <summary>
        /// The custom delimiter text and its list, cbCustomTextItems, are stored separately, like
        /// the other text/items pairs.
        /// </summary>
        public string cbCustomText
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbCustomText", string.Empty); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbCustomText", value); }
        }
        public string[] cbCustomTextItems
        {
            get { return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbCustomTextItems", null); }
            set { adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbCustomTextItems", value); }
        }
        /// <summary>
        /// cbEnterDelimiters holds a single string and cbEnterDelimitersItems its list, each under
        /// its own name.
        /// </summary>
        public string cbEnterDelimiters
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbEnterDelimiters", string.Empty); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbEnterDelimiters", value); }
        }
        public string[] cbEnterDelimitersItems
        {
            get { return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbEnterDelimitersItems", null); }
            set { adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbEnterDelimitersItems", value); }
        }
        /// <summary>
        /// An array-only entry with no matching single-string property. It returns null under the
        /// fallback.
        /// </summary>
        public string[] edStrings
        {
            get { return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "edStrings", null); }
            set { adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "edStrings", value); }
        }
        /// <summary>
        /// Four independent direction integers, each with fallback 0: one general and one each for
        /// characters, mask and strings. None of them is checked against the others.
        /// </summary>
        public int splitDirectionMethod
        {
            get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "splitDirectionMethod", 0);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "splitDirectionMethod", value);}
        }
        public int splitDirectionMethodByCharacters
        {
			get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "splitDirectionMethodByCharacters", 0);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "splitDirectionMethodByCharacters", value);}
        }
        public int splitDirectionMethodByMask
        {
			get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "splitDirectionMethodByMask", 0);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "splitDirectionMethodByMask", value);}
        }
        public int splitDirectionMethodByStrings
        {
			get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "splitDirectionMethodByStrings", 0);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "splitDirectionMethodByStrings", value);}
        }
        /// <summary>
        /// The Checked/Action pair for splitting text.
        /// </summary>
        public bool SplitTextBackupChecked
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "splitTextBackupChecked", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "splitTextBackupChecked", value); }
        }
        /// <summary>
        /// This is read as an enum from a stored integer, with the shared default fallback.
        /// </summary>
        public AutoBackupActions SplitTextBackupAction
        {
            get { return (AutoBackupActions)adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "splitTextBackupAction", (int)AutoBackup.DefaultAutoBackupAction); }
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "splitTextBackupAction", (int)value); }
        }
        /// <summary>
        /// Three separate method selectors for character removal, each passing 0 as its fallback
        /// and stored without range checks.
        /// </summary>
        public int removeCharactersMethod
        {
            get { return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "removeCharactersMethod", 0); }
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "removeCharactersMethod", value); }
        }
        public int removeCharactersAndSubstringsMethod
        {
            get { return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "removeCharactersAndSubstringsMethod", 0); }
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "removeCharactersAndSubstringsMethod", value); }
        }
        public int removeCharactersByPositionMethod
        {
            get { return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "removeCharactersByPositionMethod", 0); }
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "removeCharactersByPositionMethod", value); }
        }
        /// <summary>
        /// This text pairs with cbCustomCharactersItems. Both are distinct from the
        /// cbCustomCharacters array further down, which uses its own stored name.
        /// </summary>
        public string cbCustomCharactersText
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbCustomCharactersText", string.Empty); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbCustomCharactersText", value); }
        }
        public string[] cbCustomCharactersItems
        {
            get { return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbCustomCharactersItems", null); }
            set { adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbCustomCharactersItems", value); }
        }
        /// <summary>
        /// cbSubstringText and cbSubstringTextItems hold the current substring and its list under
        /// separate names.
        /// </summary>
        public string cbSubstringText
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbSubstringText", string.Empty); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbSubstringText", value); }
        }
        public string[] cbSubstringTextItems
        {
            get {return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbSubstringTextItems", null);}
			set {adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbSubstringTextItems", value);}
        }
        /// <summary>
        /// The before-text and after-text entries for removal use names that end in RemoveText and
        /// RemoveItems. They are different entries from cbBeforeText and cbAfterText above.
        /// </summary>
        public string cbBeforeTextRemoveText
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbBeforeTextRemoveText", string.Empty); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbBeforeTextRemoveText", value); }
        }
        public string[] cbBeforeTextRemoveItems
        {
            get {return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbBeforeTextRemoveItems", null);}
			set {adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbBeforeTextRemoveItems", value);}
        }
        public string cbAfterTextRemoveText
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbAfterTextRemoveText", string.Empty); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbAfterTextRemoveText", value); }
        }
        public string[] cbAfterTextRemoveItems
        {
            get {return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbAfterTextRemoveItems", null);}
			set {adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbAfterTextRemoveItems", value);}
        }
        /// <summary>
        /// The value is stored as an int with fallback 0.
        /// </summary>
        public int cbSets
        {
            get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "cbSets", 0);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "cbSets", value);}
        }
        /// <summary>
        /// edFirst, edLast, edDelete and edDeletePosition each pass 1 as their fallback, so with
        /// nothing stored all four read 1. No relation between them is enforced here.
        /// </summary>
        public int edFirst
        {
            get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "edFirst", 1);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "edFirst", value);}
        }
        public int edLast
        {
            get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "edLast", 1);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "edLast", value);}
        }
        public int edDelete
        {
            get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "edDelete", 1);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "edDelete", value);}
        }
        public int edDeletePosition
        {
            get {return adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "edDeletePosition", 1);}
			set {adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "edDeletePosition", value);}
        }
        /// <summary>
        /// The Checked/Action pair for removing characters.
        /// </summary>
        public bool RemoveCharactersBackupChecked
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "removeCharactersBackupChecked", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "removeCharactersBackupChecked", value); }
        }
        public AutoBackupActions RemoveCharactersBackupAction
        {
            get { return (AutoBackupActions)adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "removeCharactersBackupAction", (int)AutoBackup.DefaultAutoBackupAction); }
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "removeCharactersBackupAction", (int)value); }
        }
        /// <summary>
        /// Cleanup flags that pass true as their fallback: chTrimTrailingLeadingSpaces,
        /// chTextToNumber and chRemoveNonPrintingCharacters. Every other ch flag passes false,
        /// except chChangeCaseUpper, chShowMessageFirstStart and chFirstStart.
        /// </summary>
        public bool chTrimTrailingLeadingSpaces
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chTrimTrailingLeadingSpaces", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chTrimTrailingLeadingSpaces", value); }
        }
        public bool chTrimSpacesBetween
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chTrimSpacesBetween", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chTrimSpacesBetween", value); }
        }
        /// <summary>
        /// This passes false, so it reads as off until something writes it.
        /// </summary>
        public bool chRemoveNbsp
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chRemoveNbsp", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chRemoveNbsp", value); }
        }
        public bool chTextToNumber
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chTextToNumber", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chTextToNumber", value); }
        }
        /// <summary>
        /// chCharSetToSymbol and chCarriageReturnToSymbol are independent flags, both with fallback
        /// false.
        /// </summary>
        public bool chCharSetToSymbol
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chCharSetToSymbol", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chCharSetToSymbol", value); }
        }
        public bool chCarriageReturnToSymbol
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chCarriageReturnToSymbol", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chCarriageReturnToSymbol", value); }
        }
        public bool chDiactrics
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chDiactrics", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chDiactrics", value); }
        }
        /// <summary>
        /// The three case flags are separate booleans. Their fallbacks make only Upper read true
        /// when nothing is stored, but each setter writes on its own and nothing here clears the
        /// other two. Any caller that needs them exclusive must write all three.
        /// </summary>
        public bool chChangeCaseUpper
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chChangeCaseUpper", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chChangeCaseUpper", value); }
        }
        public bool chChangeCaseLower
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chChangeCaseLower", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chChangeCaseLower", value); }
        }
        public bool chChangeCaseProper
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chChangeCaseProper", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chChangeCaseProper", value); }
        }
        /// <summary>
        /// This is independent of the three case flags above, and its fallback is false.
        /// </summary>
        public bool chChCapitalizeEachCell
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chChCapitalizeEachCell", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chChCapitalizeEachCell", value); }
        }
        public bool chRemoveNonPrintingCharacters
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chRemoveNonPrintingCharacters", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chRemoveNonPrintingCharacters", value); }
        }
        /// <summary>
        /// The digit, letter, symbol and custom removal flags all pass false, so with nothing
        /// stored none of them reads as set.
        /// </summary>
        public bool chRemoveDigitalCharacters
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chRemoveDigitalCharacters", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chRemoveDigitalCharacters", value); }
        }
        public bool chRemoveLetterCharacters
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chRemoveLetterCharacters", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chRemoveLetterCharacters", value); }
        }
        public bool chRemoveSymbolCharacters
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chRemoveSymbolCharacters", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chRemoveSymbolCharacters", value); }
        }
        public bool chRemoveCustomCharacters
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chRemoveCustomCharacters", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chRemoveCustomCharacters", value); }
        }
        /// <summary>
        /// The stored name is "cbCharSetText2", not the property name. Values saved under any other
        /// name are not read by this property.
        /// </summary>
        public string cbCharSetText
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbCharSetText2", string.Empty); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbCharSetText2", value); }
        }
        /// <summary>
        /// This reads "cbCharSet2", so the property and its storage name differ in the same way as
        /// cbCharSetText.
        /// </summary>
        public string[] cbCharSet
        {
            get { return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbCharSet2", null); }
            set { adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbCharSet2", value); }
        }
        /// <summary>
        /// This is stored under its own name, with an empty-string fallback.
        /// </summary>
        public string cbToCharSetText
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbToCharSetText", string.Empty); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbToCharSetText", value); }
        }
        /// <summary>
        /// cbChar1 uses the name "cbChar1", but cbChar2 below uses "cbChar22". The two array
        /// properties do not follow the same naming rule, so check each literal rather than
        /// deriving it from the property name.
        /// </summary>
        public string[] cbChar1
        {
            get { return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbChar1", null); }
            set { adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbChar1", value); }
        }
        /// <summary>
        /// The stored name "cbChar22" differs from the property name. Only that literal is read or
        /// written.
        /// </summary>
        public string[] cbChar2
        {
            get { return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbChar22", null); }
            set { adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbChar22", value); }
        }
        /// <summary>
        /// This getter passes null as its fallback, unlike the other single-string getters here,
        /// which pass string.Empty. Callers should allow for a null result.
        /// </summary>
        public string cbChar2Text
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbChar2Text", null); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbChar2Text", value); }
        }
        /// <summary>
        /// A string array kept separately from cbCustomCharactersText and cbCustomCharactersItems
        /// above.
        /// </summary>
        public string[] cbCustomCharacters
        {
            get { return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbCustomCharacters", null); }
            set { adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbCustomCharacters", value); }
        }
        /// <summary>
        /// cbCase holds one string with fallback string.Empty. The list cbCases is kept under its
        /// own name.
        /// </summary>
        public string cbCase
        {
            get { return adxRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbCase", string.Empty); }
            set { adxRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbCase", value); }
        }
        public string[] cbCases
        {
            get { return adxRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbCases", null); }
            set { adxRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbCases", value); }
        }
        /// <summary>
        /// The getter returns the constant false and the setter discards its value. No entry under
        /// OptionsKey is read or written, so an assignment has no effect on what later reads
        /// return.
        /// </summary>
        public bool PanelVisible
        {
            get { return false; }
            set { }
        }
        /// <summary>
        /// Four numbered flags, each an independent entry with fallback true. Writing one leaves
        /// the other three unchanged.
        /// </summary>
        public bool AlwaysAskAboutBackup1
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup1", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup1", value); }
        }
        public bool AlwaysAskAboutBackup2
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup2", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup2", value); }
        }
        public bool AlwaysAskAboutBackup3
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup3", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup3", value); }
        }
        public bool AlwaysAskAboutBackup4
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup4", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup4", value); }
        }
        /// <summary>
        /// The Checked/Action pair for changing case.
        /// </summary>
        public bool ChangeCaseBackupChecked
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "changeCaseBackupChecked", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "changeCaseBackupChecked", value); }
        }
        public AutoBackupActions ChangeCaseBackupAction
        {
            get { return (AutoBackupActions)adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "changeCaseBackupAction", (int)AutoBackup.DefaultAutoBackupAction); }
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "changeCaseBackupAction", (int)value); }
        }
        /// <summary>
        /// The Checked/Action pair for converting text. Its Action uses the same integer storage
        /// and shared fallback as the others.
        /// </summary>
        public bool ConvertTextBackupChecked
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "convertTextBackupChecked", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "convertTextBackupChecked", value); }
        }
        public AutoBackupActions ConvertTextBackupAction
        {
            get { return (AutoBackupActions)adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "convertTextBackupAction", (int)AutoBackup.DefaultAutoBackupAction); }
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "convertTextBackupAction", (int)value); }
        }
        /// <summary>
        /// chShowMessageFirstStart and chFirstStart both pass true. chFirstStart is a different
        /// entry from FirstStart at the top of the class, so the two can disagree.
        /// </summary>
        public bool chShowMessageFirstStart
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chShowMessageFirstStart", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chShowMessageFirstStart", value); }
        }
        public bool chFirstStart
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chFirstStart", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chFirstStart", value); }
        }
        /// <summary>
        /// CheckForUpdatesAtStartup and CheckOnlyRelease pass true as their fallback, and
        /// UpdateWhenOkClicked passes false. Each is stored on its own.
        /// </summary>
        public bool CheckForUpdatesAtStartup
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "CheckForUpdatesAtStartup", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "CheckForUpdatesAtStartup", value); }
        }
        public bool UpdateWhenOkClicked
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "UpdateWhenOkClicked", false); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "UpdateWhenOkClicked", value); }
        }
        public bool CheckOnlyRelease
        {
			get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "CheckOnlyRelease", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "CheckOnlyRelease", value); }
        }
        /// <summary>
        /// The last of the seven backup pairs. Like the others, its Checked flag and Action live
        /// under separate lowercase-first names.
        /// </summary>
        public bool TrimSpacesBackupChecked
        {
            get { return adxRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "trimSpacesBackupChecked", true); }
            set { adxRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "trimSpacesBackupChecked", value); }
        }
        /// <summary>
        /// This is read as an enum cast from the stored integer, falling back to
        /// AutoBackup.DefaultAutoBackupAction.
        /// </summary>
        public AutoBackupActions TrimSpacesBackupAction
        {
            get { return (AutoBackupActions)adxRegSettings.RegGetIntValue(AddinManager.OptionsKey, "trimSpacesBackupAction", (int)AutoBackup.DefaultAutoBackupAction); }
            set { adxRegSettings.RegSetIntValue(AddinManager.OptionsKey, "trimSpacesBackupAction", (int)value); }
        }
    }
}
