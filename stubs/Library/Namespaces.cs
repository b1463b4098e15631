// Stand-in for namespaces of the maker's shared library that the add-in imports but takes nothing
// from. A using directive needs its namespace to exist, and a namespace exists only with a type in
// it, so each holds one empty placeholder type.

namespace AddinExpress.Messages { public static class NamespacePlaceholder { } }
namespace AddinExpress.Messages.Common { public static class NamespacePlaceholder { } }
namespace AddinExpress.WordBook.Common { public static class NamespacePlaceholder { } }
namespace AddinExpress.AddIns.Extensions { public static class NamespacePlaceholder { } }
namespace AddinExpress.AddIns.Templates.Controls { public static class NamespacePlaceholder { } }
namespace AddinExpress.AddIns.Templates.win_dlgs.UserControls { public static class NamespacePlaceholder { } }
namespace AddinExpress.AddIns.XL.Controls { public static class NamespacePlaceholder { } }
namespace AddinExpress.AddIns.XL.LaunchConditions { public static class NamespacePlaceholder { } }
namespace AddinExpress.AddIns.Common.OfficeTasks.VISIO { public static class NamespacePlaceholder { } }
namespace AddinExpress.AddIns.Common.AddinObjects.XL { public static class NamespacePlaceholder { } }
namespace ab.VendorNativeAPIs { public static class NamespacePlaceholder { } }
namespace xlDataManager { public static class NamespacePlaceholder { } }
