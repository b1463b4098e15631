namespace AddinExpress.AddIns.Common
{
    /// <summary>
    /// Describes basic object properties 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface ICommonTaskPane
    {
        /// <summary>
        /// Handles user close action with the taskpane
        /// </summary>
        void ProcessUserClosesTaskPane();
    }

    /// <summary>
    /// Describes basic object properties 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IForcedHideForm
    {
        /// <summary>
        /// Does the job if the forms was forcely hided
        /// </summary>
        void BeforeForcedFormHiding();
    }

}
