// Stand-in for the shared library's message resources (AddinExpress.AddIns.Templates.Localization.messages),
// which are not in this repository: a strongly typed resource class over messages.resx beside it, with
// only the strings the add-in reads.
namespace AddinExpress.AddIns.Templates.Localization {
    public static class messages {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AddinExpress.AddIns.Templates.Localization.messages", typeof(messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        public static string IsRunAutomation {
            get {
                return ResourceManager.GetString("IsRunAutomation");
            }
        }

        public static string NotSupportVersionFormat {
            get {
                return ResourceManager.GetString("NotSupportVersionFormat");
            }
        }

        public static string WarningRangeContainsNOData {
            get {
                return ResourceManager.GetString("WarningRangeContainsNOData");
            }
        }

        public static string WarningSelectValidRange {
            get {
                return ResourceManager.GetString("WarningSelectValidRange");
            }
        }
    }
}
