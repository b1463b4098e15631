/*
 * Collapses each run of whitespace in a cell's text into its first character. Process acts only on
 * non-empty string values that are not formulas. It runs exclude on the text and writes the result
 * back through CellHelper.SetCellValue only when the text got shorter. It returns whether that
 * write happened.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Excel;
using AddinExpress.XL;


namespace AddinExpress.AddIns.xlDataManager
{
	[System.Runtime.InteropServices.ComVisible(false)]
	internal class RemoveIterativeSpaces : DataManagerOperation
	{
		internal RemoveIterativeSpaces(DataManager dataManager) : base(dataManager)
		{ }

		//// making string to contain only one space between words.
		string exclude(string value)
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			bool previousWasWhiteSpace = false;
			// first loop all chars and remove when there is white space when is allready one white space between words
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				// A character is kept if it is not whitespace or if it starts a run, so the run
				// keeps its first character as it is: "a \t b" becomes "a b", and a run that
				// starts with a tab keeps the tab.
				if (!(System.Char.IsWhiteSpace(c)) || (System.Char.IsWhiteSpace(c) && !previousWasWhiteSpace))
				{
					buffer.Append(c);
				}
				if (System.Char.IsWhiteSpace(c))
				{
					previousWasWhiteSpace = true;
				}
				else
				{
					previousWasWhiteSpace = false;
				}
			}

			//// result
			return buffer.ToString();
		}

		internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
		{
			bool whiteSpaceWasChanged = false;

			if (AddinExpress.AddIns.XL.CellValue.GetValue(cell) is string && !System.Convert.ToBoolean(cell.HasFormula))
			{
				string oldValueStr = System.Convert.ToString(AddinExpress.AddIns.XL.CellValue.GetValue(cell));
				if (oldValueStr.Length > 0)
				{
					string newValueStr = exclude(oldValueStr);
					// Exclude can only remove characters, so the same length means nothing was
					// removed and the cell is left alone.
					whiteSpaceWasChanged = (newValueStr.Length != oldValueStr.Length);
					if (whiteSpaceWasChanged)
					{
						// Result is assigned only here; when nothing changes, the caller's value
						// stays as it was.
						result = CellHelper.SetCellValue(cell, newValueStr);
					}
				}
			}

			return whiteSpaceWasChanged;
		}
	}
}
