namespace AddinExpress.AddIns.xlDataManager.Localization {
    // The add-in reads the UiStrings texts under the name of their resource, Localization.ui.
    internal class ui : UiStrings { }
}
