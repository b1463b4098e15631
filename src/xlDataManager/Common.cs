/*
 * Shared helpers for the add-in's dialogs. They keep a combo box's item list as a
 * most-recent-first history, copy combo box items into a string array, and expand the symbols used
 * for space and line break in replacement text. They also map a ProcessAction to the localized
 * caption and the icon shown with that action's messages. The methods are static and keep no
 * state. The two ProcessAction lookups return null for any value they do not list, so callers must
 * handle a missing caption or icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Microsoft.Office.Interop.Excel;

using AddinExpress.XL;
using AddinExpress.AddIns.Common;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Templates;
using ex = AddinExpress.Messages;
using AddinExpress.AddIns.XL;
using xl = AddinExpress.XL;
using AddinExpress.MSO;

using adxLms = AddinExpress.Messages;
using AddinExpress.AddIns.XL.LaunchConditions;

using u = AddinExpress.AddIns.XL.adxRangeUtils;
using AddinExpress.Messages;
using AddinExpress.AddIns.Templates.Localization;
using System.Runtime.InteropServices;

namespace AddinExpress.AddIns.xlDataManager
{
    [ComVisible(false)]
    public class Common
    {
        /// <summary>
        /// Adds value to the front of the history list only when it is not already there, and
        /// returns whether the list changed. When the value already exists, it is left where it is
        /// and false is returned.
        /// </summary>
        internal static bool AddValueToComboboxItems(ComboBox comboBox, string value)
        {
            bool retVal = false;
            List<object> items = comboBox.Items;
            // IndexOf compares with Equals, so a string matches an existing item only when it has
            // exactly the same characters; the match is case-sensitive.
            if (items.IndexOf(value) == -1)
            {
                // The trim runs only when Count is strictly greater than MaxListItemsHistory, and
                // before the insert, so the list settles at MaxListItemsHistory + 1 entries. With
                // a limit of 10, a list of 11 drops one item and the new value brings it back to
                // 11; a list of 10 drops nothing and grows to 11.
                if (items.Count > ExtractTextConsts.MaxListItemsHistory)
                {
                    // The last item is the oldest, because new values always go in at index 0.
                    items.RemoveAt(items.Count - 1);
                }
                items.Insert(0, value);
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Turns the placeholder symbols for space and line break into a real space and "\n". The
        /// space symbol is replaced first, and a null argument throws.
        /// </summary>
        internal static string GetLineBreakReplacement(string replacement)
        {
            return replacement.Replace(ui.SymbolSpace, " ").Replace(ui.SymbolNewLine, "\n");
        }

        /// <summary>
        /// Copies the items in display order by calling ToString on each one, so a null item
        /// throws.
        /// </summary>
        internal static string[] ComboboxItemsToArray(ComboBox combobox)
        {
            List<object> items = combobox.Items;
            string[] arrayItems = new string[items.Count];
            for (int i = 0; i < items.Count; i++)
            {
                arrayItems[i] = items[i].ToString();
            }
            return arrayItems;
        }

        /// <summary>
        /// Picks the caption for the warning and message boxes of each action. None falls back to
        /// the product name, and ExtractText and ExtractTextUs share one caption. Any value not
        /// listed yields null.
        /// </summary>
        internal static string GetMessageTitle(ProcessAction pa)
        {
            switch (pa)
            {
                case ProcessAction.None:
                    return Localization.strings.ProductName;
                case ProcessAction.ChangeCase:
                    return Localization.UiStrings.ChangeCaseMessagesTitle;
                case ProcessAction.ConvertText:
                    return Localization.UiStrings.ConvertTextTabName;
                case ProcessAction.TrimSpaces:
                    return Localization.UiStrings.TrimSpacesTabName;
                case ProcessAction.RemoveUnwantedCharacters:
                    return Localization.UiStrings.RemoveCharactersTabName;
                case ProcessAction.RemoveCharactersAndSubstrings:
                    return Localization.UiStrings.RemoveCharactersAndSubstringsTabName;
                case ProcessAction.RemoveCharactersByPositions:
                    return Localization.UiStrings.RemoveCharactersByPositionTabName;
                case ProcessAction.ClearFormatting:
                    return Localization.UiStrings.ClearFormattingTabName;
                case ProcessAction.AddText:
                    return Localization.UiStrings.AddTextTabName;
                case ProcessAction.SplitText:
                    return Localization.UiStrings.SplitTextTabName;
                case ProcessAction.SplitByCharacters:
                    return Localization.UiStrings.SplitByCharactersTabNameTitle;
                case ProcessAction.SplitByMask:
                    return Localization.UiStrings.SplitByMaskTabNameTitle;
                case ProcessAction.SplitByStrings:
                    return Localization.UiStrings.SplitByStringsTabNameTitle;
                case ProcessAction.ExtractText:
                    return Localization.UiStrings.rbExtractText;
                case ProcessAction.ExtractTextUs:
                    return Localization.UiStrings.rbExtractText;
                case ProcessAction.CountCharacters:
                    return Localization.UiStrings.CountCharactersTabName;
                case ProcessAction.CountWords:
                    return Localization.UiStrings.CountWordsTabName;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the icon shown with an action's messages. None reuses the trim-spaces icon, the
        /// two extract-text actions share one icon, and unlisted actions yield null.
        /// </summary>
        internal static Icon GetCurrentIcon(ProcessAction pa)
        {
            switch (pa)
            {
                case ProcessAction.None:
                    return AddinImages.trim_spaces_all_16_64;
                case ProcessAction.TrimSpaces:
                    return AddinImages.trim_spaces_all_16_64;
                case ProcessAction.RemoveUnwantedCharacters:
                    return AddinImages.remove_characters_all_16_112;
                case ProcessAction.RemoveCharactersAndSubstrings:
                    return AddinImages.remove_characters_or_substrings_all_16_112;
                case ProcessAction.RemoveCharactersByPositions:
                    return AddinImages.remove_characters_by_position_all_16_112;
                case ProcessAction.ChangeCase:
                    return AddinImages.change_case_all_16_64;
                case ProcessAction.ConvertText:
                    return AddinImages.convert_text_all_16_64;
                case ProcessAction.ClearFormatting:
                    return AddinImages.clear_format_all_16_64;
                case ProcessAction.AddText:
                    return AddinImages.add_text_all_16_64;
                case ProcessAction.SplitText:
                    return AddinImages.split_cells_all_16_112;
                case ProcessAction.SplitByCharacters:
                    return AddinImages.split_by_characters_all_16_112;
                case ProcessAction.SplitByMask:
                    return AddinImages.split_by_mask_all_16_112;
                case ProcessAction.SplitByStrings:
                    return AddinImages.split_by_strings_all_16_112;
                case ProcessAction.ExtractText:
                    return AddinImages.extract_text_all_16_64;
                case ProcessAction.ExtractTextUs:
                    return AddinImages.extract_text_all_16_64;
                case ProcessAction.CountCharacters:
                    return AddinImages.count_characters_all_16_64;
                case ProcessAction.CountWords:
                    return AddinImages.count_words_all_16_64;
                default:
                    return null;
            }
        }
    }
}
