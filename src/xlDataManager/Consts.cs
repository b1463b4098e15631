/*
 * Supplies shared settings for the add-in: a fixed preview-row limit, a factory that fills an
 * AdxThreadInfoProperties object for the EDM thread class, mutable Extract Text limits, and cached
 * image sets for three split commands. The sprite sets are built on first access and then kept in
 * static fields for the rest of the process.
 */
using System.Windows.Forms;
using AddinExpress.AddIns.Common;


namespace AddinExpress.AddIns.xlDataManager
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class Consts
    {
        /// <summary>
        /// Compile-time constant. ExtractTextConsts below has a separate, mutable field with the
        /// same name and the same starting value.
        /// </summary>
        internal const int MaxPreviewRowsCount = 10;
        /// <summary>
        /// Builds a new object on each call rather than caching one. It fills the object from the
        /// EDM thread class type, the localized resource manager, the running assembly and an icon
        /// image.
        /// </summary>
        public static AdxThreadInfoProperties GetThreadInfoProperties()
        {
            AdxThreadInfoProperties ret = new AdxThreadInfoProperties();
            
            // The preview row limit of 10 is cast to IxnenexAddinBuyNowUrlCode and passed as the
            // last argument, so changing MaxPreviewRowsCount also changes that argument.
            ret.Init(typeof(AdxEDMThread.EDMThreadClass), Localization.strings.ResourceManager, null, System.Reflection.Assembly.GetExecutingAssembly(), AddinImages.trim_spaces_all_16_64, (IxnenexAddinBuyNowUrlCode)MaxPreviewRowsCount );

            return ret;
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public static class ExtractTextConsts
    {
        /// <summary>
        /// These are plain public static fields, not constants, so any code can change them at run
        /// time; both start at 10.
        /// </summary>
        public static int MaxPreviewRowsCount = 10;
        public static int MaxListItemsHistory = 10;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    internal static class AddinDPISprites
    {
        /// <summary>
        /// An explicit static constructor, even an empty one, makes C# run type initialization
        /// exactly at first use of the class.
        /// </summary>
        static AddinDPISprites()
        {

        }

        static Styles.SpriteSet choose_how_to_split_cells;

        public static Styles.SpriteSet Choose_how_to_split_cells
        {
            get
            {
                // The set is created on first read and cached, so later reads return the same
                // instance; the _x1_5 and _x2 images fill the 150 and 200 slots.
                if (choose_how_to_split_cells == null)
                {
                    choose_how_to_split_cells = new Styles.SpriteSet();
                    choose_how_to_split_cells.Sprite100 = AddinImages.choose_how_to_split_cells;
                    choose_how_to_split_cells.Sprite150 = AddinImages.choose_how_to_split_cells_x1_5;
                    choose_how_to_split_cells.Sprite200 = AddinImages.choose_how_to_split_cells_x2;
                }
                return choose_how_to_split_cells;
            }
        }

        static Styles.SpriteSet split_by_mask;

        public static Styles.SpriteSet Split_by_mask
        {
            get
            {
                if (split_by_mask == null)
                {
                    split_by_mask = new Styles.SpriteSet();
                    split_by_mask.Sprite100 = AddinImages.split_by_mask;
                    split_by_mask.Sprite150 = AddinImages.split_by_mask_x1_5;
                    split_by_mask.Sprite200 = AddinImages.split_by_mask_x2;
                }
                return split_by_mask;
            }
        }

        static Styles.SpriteSet split_by_strings;

        public static Styles.SpriteSet Split_by_strings
        {
            get
            {
                if (split_by_strings == null)
                {
                    split_by_strings = new Styles.SpriteSet();
                    split_by_strings.Sprite100 = AddinImages.split_by_strings;
                    split_by_strings.Sprite150 = AddinImages.split_by_strings_x1_5;
                    split_by_strings.Sprite200 = AddinImages.split_by_strings_x2;
                }
                return split_by_strings;
            }
        }
    }
}
