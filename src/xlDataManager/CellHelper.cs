using System;
using Microsoft.Office.Interop.Excel;

namespace AddinExpress.AddIns.xlDataManager
{
    /// <summary>
    /// Writes one cell for the operations and tells whether the value could be stored.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal static class CellHelper
    {
        /// <summary>
        /// A text beginning with "=" is written after an apostrophe, so Excel keeps it as text and does
        /// not take it for a formula.
        /// </summary>
        internal static SetValueResult SetCellValue(Microsoft.Office.Interop.Excel.Range cell, string value)
        {
            if (value.StartsWith("="))
            {
                value = "'" + value;
            }
            return SetCellValue(cell, (object)value);
        }

        /// <summary>
        /// A formula cell is never overwritten. A locked cell on a protected sheet, or a write that
        /// Excel refuses, gives isReadOnly and leaves the cell as it was.
        /// </summary>
        internal static SetValueResult SetCellValue(Microsoft.Office.Interop.Excel.Range cell, object value)
        {
            if (Convert.ToBoolean(cell.HasFormula))
            {
                return SetValueResult.isFormula;
            }

            Worksheet sheet = null;
            try
            {
                sheet = cell.Worksheet;
                if (sheet.ProtectContents && Convert.ToBoolean(cell.Locked))
                {
                    return SetValueResult.isReadOnly;
                }
                cell.Value = value;
            }
            catch (Exception)
            {
                return SetValueResult.isReadOnly;
            }
            finally
            {
                if (sheet != null)
                {
                    AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(sheet);
                }
            }
            return SetValueResult.isOK;
        }
    }
}
