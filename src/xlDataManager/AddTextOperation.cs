/*
 * Holds the settings for one add-text request as plain settable properties. No code here reads or
 * applies them, and each property keeps its type's default until it is assigned.
 */
namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class AddTextOperation
    {
        public string Text { get; set; }

        public AddPosition Position { get; set; }

        public string BeforeText { get; set; }

        public string AfterText { get; set; }

        public int AfterCharNumber { get; set; }

        public AddCharDirection AfterCharDirection { get; set; }

        public bool ProcessTextCellsOnly { get; set; }

        public bool SkipBlanks { get; set; }

        /// <summary>
        /// Position starts at AtTheBeggining because that is the zero member; AfterCharDirection
        /// likewise starts at Beggining until a caller sets it.
        /// </summary>
        internal enum AddPosition
        {
            AtTheBeggining,
            AtTheEnd,
            BeforeText,
            AfterText,
            AfterChar
        }

        internal enum AddCharDirection
        {
            Beggining,
            End
        }
    }
}
