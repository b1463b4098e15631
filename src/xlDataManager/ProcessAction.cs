using System;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// The numeric values are part of the contract; keep existing numbers and append new actions at
    /// the end.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ProcessAction
    {
        /// <summary>
        /// No modifications
        /// </summary>
        None = 0,
        /// <summary>
        /// Trim Spaces
        /// </summary>
        TrimSpaces = 1,
        /// <summary>
        /// Remove Unwanted Characters
        /// </summary>
        RemoveUnwantedCharacters = 2,
        /// <summary>
        /// Change Case
        /// </summary>
        ChangeCase = 3,
        /// <summary>
        /// Convert Text
        /// </summary>
        ConvertText = 4,
        /// <summary>
        /// Clear Formatting
        /// </summary>
        ClearFormatting = 5,
        /// <summary>
        /// Add Text
        /// </summary>
        AddText = 6,

        /// <summary>
        /// Split Text
        /// </summary>
        SplitText = 7,
        ExtractText = 8,
        ExtractTextUs = 9,
        CountCharacters = 10,
        CountWords = 11,
        SplitByCharacters = 12,
        SplitByMask = 13,
        SplitByStrings = 14,
        RemoveCharactersAndSubstrings = 15,
        RemoveCharactersByPositions = 16
    }
    /// <summary>
    /// Outcome of writing a cell value: written, blocked because the cell is read-only, or blocked
    /// because it holds a formula.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SetValueResult
    {
        isOK = 0,
        isReadOnly = 1,
        isFormula = 2
    }
}
