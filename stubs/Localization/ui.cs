// Stand-in for the shared library's user-interface resources (AddinExpress.AddIns.Templates.Localization.ui),
// which are not in this repository: a strongly typed resource class over ui.resx beside it, with
// only the strings the add-in reads.
namespace AddinExpress.AddIns.Templates.Localization {
    public static class ui {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Unlike a Visual Studio generated resource class, this stub has no Culture property, so
        /// every string below is looked up in the thread's current UI culture.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AddinExpress.AddIns.Templates.Localization.ui", typeof(ui).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        public static string CheckBoxBackup {
            get {
                return ResourceManager.GetString("CheckBoxBackup");
            }
        }

        public static string RibbonTabSingleName {
            get {
                return ResourceManager.GetString("RibbonTabSingleName");
            }
        }

        public static string RibbonTabSingleNameShort {
            get {
                return ResourceManager.GetString("RibbonTabSingleNameShort");
            }
        }

        public static string SelectRangePlaceholder {
            get {
                return ResourceManager.GetString("SelectRangePlaceholder");
            }
        }

        public static string SymbolNewLine {
            get {
                return ResourceManager.GetString("SymbolNewLine");
            }
        }

        public static string SymbolSpace {
            get {
                return ResourceManager.GetString("SymbolSpace");
            }
        }
    }
}
