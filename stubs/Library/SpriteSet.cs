// Stand-in for the maker's shared library, namespace AddinExpress.AddIns.Styles: a picture drawn at
// three DPI scales. That library cannot be had; this is a small working replacement.
using System.Drawing;

namespace AddinExpress.AddIns.Styles
{
    /// <summary>One picture at 100 %, 150 % and 200 % scale.</summary>
    public class SpriteSet
    {
        public Bitmap Sprite100 { get; set; }

        public Bitmap Sprite150 { get; set; }

        public Bitmap Sprite200 { get; set; }
    }
}
