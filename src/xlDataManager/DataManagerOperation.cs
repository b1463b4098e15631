using System;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// One step that DataManager.DoRun applies to each source cell. Process reads the cell, writes it
    /// through CellHelper when its text changes, and returns true only in that case; result then tells
    /// whether the write went through.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal abstract class DataManagerOperation
    {
        protected DataManager dataManager;

        internal DataManagerOperation(DataManager dataManager)
        {
            this.dataManager = dataManager;
        }

        internal abstract bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result);
    }
}
