/*
 * Records which kinds of formatting a clear request covers, with one boolean flag per kind. All
 * flags are false after construction, and IsAllChecked reports whether every one of them has been
 * set.
 */
namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class ClearFormattingOperation
    {
        public bool NumberFormat{get;set;}


        public bool Aligment { get; set; }


        public bool Font { get; set; }


        public bool BackgroundColor { get; set; }


        public bool TextColor { get; set; }


        public bool ConditionalFormatting { get; set; }


        public bool Borders { get; set; }

        public ClearFormattingOperation()
        {
        }
        


        /// <summary>
        /// Tests the seven flags in order and returns false at the first one that is unset, so it
        /// returns true only when all seven are set. A freshly constructed instance therefore
        /// returns false.
        /// </summary>
        public bool IsAllChecked()
        {
            if (!NumberFormat)
                return false;
            if (!Aligment)
                return false;
            if (!Font)
                return false;
            if (!BackgroundColor)
                return false;
            if (!TextColor)
                return false;
            if (!ConditionalFormatting)
                return false;
            if (!Borders)
                return false;

            return true;
        }
    }
}
