/*
 * Trims leading and trailing whitespace from a cell's text and treats code 160 like a space.
 * Process acts only on non-empty string values that are not formulas, and it writes back only when
 * trimming shortened the text.
 */
using System;

using Microsoft.Office.Interop.Excel;
using AddinExpress.XL;

namespace AddinExpress.AddIns.xlDataManager
{
	[System.Runtime.InteropServices.ComVisible(false)]
	internal class TrimTrailingLeadingSpaces : DataManagerOperation
	{
		static char SPACE_NBSP = System.Convert.ToChar(160);

		internal TrimTrailingLeadingSpaces(DataManager dataManager) : base(dataManager)
		{ }

		static string xlTrim(string value)
		{
			// Every code 160 character becomes a plain space, including those between words,
			// before the trim.
			string temp = value.Replace(SPACE_NBSP, ' ');

			//// trimmed result
			temp = temp.Trim();

			return temp;
		}

		internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
		{
			bool tailWasChanged = false;

			if (AddinExpress.AddIns.XL.CellValue.GetValue(cell) is string && !System.Convert.ToBoolean(cell.HasFormula))
			{
				string oldValueStr = System.Convert.ToString(AddinExpress.AddIns.XL.CellValue.GetValue(cell));
				if (oldValueStr.Length > 0)
				{
					string newValueStr = xlTrim(oldValueStr);
					// Replacing a character keeps the length, so only trimming counts as a change;
					// if the only difference is an inner 160 turned into a space, the cell is not
					// written.
					tailWasChanged = (newValueStr.Length != oldValueStr.Length);
					if (tailWasChanged)
					{
						result = CellHelper.SetCellValue(cell, newValueStr);
					}
				}
			}

			return tailWasChanged;
		}
	}
}
