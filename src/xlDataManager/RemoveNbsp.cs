/*
 * Removes every "&nbsp;" entity and every non-breaking space character (code 160) from a cell's
 * text. Process acts only on non-empty string values that are not formulas. It passes the text
 * through the entity pass and then the character pass, and both passes share one changed flag. The
 * cell is written back only when that flag is set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using AddinExpress.XL;

namespace AddinExpress.AddIns.xlDataManager
{
	[System.Runtime.InteropServices.ComVisible(false)]
	internal class RemoveNbsp : DataManagerOperation
	{
		static string nbsp_HTML = "&nbsp;";

		static char SPACE_NBSP_160 = System.Convert.ToChar(160);

		internal RemoveNbsp(DataManager dataManager) : base(dataManager)
		{ }

		static string excludeNbsp160(string value, ref bool changed)
		{
			string temp = value;
			int pos = -1;
			while ((pos = temp.IndexOf(SPACE_NBSP_160)) >= 0)
			{
				temp = temp.Remove(pos, 1);
				changed = true;
			}
			return temp;
		}

		private string excludeNbspHTML(string value, ref bool nbspHtmlWasChanged)
		{
			string temp = value;

			// Repeated until none remain, because removing one "&nbsp;" can join text into a new
			// one, e.g. "&nb&nbsp;sp;" becomes "&nbsp;" and then "".
			while (temp.IndexOf(nbsp_HTML, StringComparison.Ordinal) > -1)
			{
				temp = temp.Replace(nbsp_HTML, string.Empty);
			}

			// This assigns the flag outright, because removing text can only shorten the string.
			nbspHtmlWasChanged = (value.Length != temp.Length);

			return temp;
		}

		internal override bool Process(Microsoft.Office.Interop.Excel.Range cell, ref SetValueResult result)
		{
			bool nbspHasChanged = false;

			if (AddinExpress.AddIns.XL.CellValue.GetValue(cell) is string && !System.Convert.ToBoolean(cell.HasFormula))
			{
				string oldValueStr = System.Convert.ToString(AddinExpress.AddIns.XL.CellValue.GetValue(cell));
				if (oldValueStr.Length > 0)
				{
					string newValueStr;
					// The entity pass must run first because it overwrites the flag, while the 160
					// pass only ever sets it to true; in the other order, a change found by the
					// 160 pass would be lost.
					newValueStr = excludeNbspHTML(oldValueStr, ref nbspHasChanged);
					newValueStr = excludeNbsp160(newValueStr, ref nbspHasChanged);
					if (nbspHasChanged)
					{
						result = CellHelper.SetCellValue(cell, newValueStr);
					}
				}
			}

			return nbspHasChanged;
		}
	}
}
