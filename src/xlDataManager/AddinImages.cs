namespace AddinExpress.AddIns.xlDataManager {
    
    
    /// <summary>
    /// Generated from the .resx file. Hand edits here are lost when the designer regenerates the
    /// class, so resource names and types should be changed in the .resx instead.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AddinImages {
        
        /// <summary>
        /// Stays null until the ResourceManager getter runs; code must read it through that
        /// property, never directly.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, which makes every GetObject call fall back to the current thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor exists only to satisfy the generator; all members are static and the
        /// class is never meant to be instantiated.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AddinImages() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazily creates the manager on first access. The check is not locked, so two
                // threads racing here may each build a ResourceManager; the last assignment wins,
                // and both instances read the same embedded resources, so either result is usable.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the namespace-qualified name of the embedded
                    // .resources file. If the namespace or the file is renamed without updating
                    // this string, every image getter fails at run time with
                    // MissingManifestResourceException rather than at compile time.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AddinExpress.AddIns.xlDataManager.AddinImages", typeof(AddinImages).Assembly);
                    resourceMan = temp;
                }
                // After the first call this always returns the same cached instance, so
                // ResourceManager's own per-culture resource set caching is shared across all
                // getters below.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Affects every image lookup in this class process-wide, because the field is static;
            // setting it from one dialog changes which satellite images all others receive.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon add_text_all_16_64 {
            get {
                // GetObject returns null when no resource has this name in the requested culture
                // or any fallback culture, and the cast below then passes that null to the caller.
                object obj = ResourceManager.GetObject("add_text_all_16_64", resourceCulture);
                // The cast throws InvalidCastException if the .resx entry is replaced with a
                // different type, for example a bitmap where an icon was stored.
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon change_case_all_16_64 {
            get {
                object obj = ResourceManager.GetObject("change_case_all_16_64", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        ///</summary>
        internal static global::System.Drawing.Bitmap choose_how_to_split_cells {
            // The plain, _x1_5 and _x2 variants form a set of the same picture at three scales;
            // callers choose among them, so adding a new dialog picture means adding all three
            // names.
            get {
                // Each access deserializes a new Bitmap object, so callers that assign it to a
                // control own it, and repeated reads allocate a fresh image each time.
                object obj = ResourceManager.GetObject("choose_how_to_split_cells", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        ///</summary>
        internal static global::System.Drawing.Bitmap choose_how_to_split_cells_x1_5 {
            get {
                object obj = ResourceManager.GetObject("choose_how_to_split_cells_x1_5", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        ///</summary>
        internal static global::System.Drawing.Bitmap choose_how_to_split_cells_x2 {
            get {
                object obj = ResourceManager.GetObject("choose_how_to_split_cells_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon clean_group {
            // Group icons carry no size suffix, unlike the command icons, so their naming does not
            // follow the _all_16_ pattern.
            get {
                object obj = ResourceManager.GetObject("clean_group", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon clear_format_all_16_64 {
            get {
                object obj = ResourceManager.GetObject("clear_format_all_16_64", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon convert_text_all_16_64 {
            get {
                object obj = ResourceManager.GetObject("convert_text_all_16_64", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon count_characters_all_16_64 {
            get {
                object obj = ResourceManager.GetObject("count_characters_all_16_64", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon count_words_all_16_64 {
            get {
                object obj = ResourceManager.GetObject("count_words_all_16_64", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon extract_text_all_16_64 {
            get {
                object obj = ResourceManager.GetObject("extract_text_all_16_64", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon process_group {
            get {
                object obj = ResourceManager.GetObject("process_group", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon remove_characters_all_16_112 {
            // The _16_112 suffix differs from the _16_64 used by other command icons; the name
            // must match the .resx entry exactly, since lookup is by this string.
            get {
                object obj = ResourceManager.GetObject("remove_characters_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon remove_characters_by_position_all_16_112 {
            get {
                object obj = ResourceManager.GetObject("remove_characters_by_position_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon remove_characters_or_substrings_all_16_112 {
            get {
                object obj = ResourceManager.GetObject("remove_characters_or_substrings_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon split_by_characters_all_16_112 {
            get {
                object obj = ResourceManager.GetObject("split_by_characters_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        ///</summary>
        internal static global::System.Drawing.Bitmap split_by_mask {
            // Like the other split pictures, this one has _x1_5 and _x2 variants below, and a
            // separate _all_16_112 icon for the toolbar command.
            get {
                object obj = ResourceManager.GetObject("split_by_mask", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon split_by_mask_all_16_112 {
            get {
                object obj = ResourceManager.GetObject("split_by_mask_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        ///</summary>
        internal static global::System.Drawing.Bitmap split_by_mask_x1_5 {
            get {
                object obj = ResourceManager.GetObject("split_by_mask_x1_5", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        ///</summary>
        internal static global::System.Drawing.Bitmap split_by_mask_x2 {
            get {
                object obj = ResourceManager.GetObject("split_by_mask_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        ///</summary>
        internal static global::System.Drawing.Bitmap split_by_strings {
            get {
                object obj = ResourceManager.GetObject("split_by_strings", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon split_by_strings_all_16_112 {
            get {
                object obj = ResourceManager.GetObject("split_by_strings_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        ///</summary>
        internal static global::System.Drawing.Bitmap split_by_strings_x1_5 {
            get {
                object obj = ResourceManager.GetObject("split_by_strings_x1_5", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        ///</summary>
        internal static global::System.Drawing.Bitmap split_by_strings_x2 {
            get {
                object obj = ResourceManager.GetObject("split_by_strings_x2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon split_cells_all_16_112 {
            get {
                object obj = ResourceManager.GetObject("split_cells_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon trim_leading_trailing_spaces_all_16_112 {
            get {
                object obj = ResourceManager.GetObject("trim_leading_trailing_spaces_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon trim_non_breaking_spaces_all_16_112 {
            get {
                object obj = ResourceManager.GetObject("trim_non_breaking_spaces_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon trim_spaces_all_16_64 {
            get {
                object obj = ResourceManager.GetObject("trim_spaces_all_16_64", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        ///</summary>
        internal static global::System.Drawing.Icon trim_spaces_between_words_to_1_all_16_112 {
            get {
                object obj = ResourceManager.GetObject("trim_spaces_between_words_to_1_all_16_112", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
    }
}
