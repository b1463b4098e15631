/*
 * Removes characters from cell values in the selected Excel range according to a configured
 * method, then writes the changed values back. processDataThread works on the
 * RemoveCharactersOperation passed in the progress arguments, not on this instance. It reads the
 * workbook's 1904 date setting, collects the visible constant cells (or the single selected cell),
 * reads each area's values and runs every value through processValue. processValue turns the value
 * into a string, applies Method using Set, Count, Position, Text or CustomCharacters, and tries to
 * convert the result back to the original type. Changes are counted in ChangedCellsCount, and
 * every COM object obtained is released in finally blocks.
 */
using System;
using System.Text;
using AddinExpress.AddIns.Templates;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using AddinExpress.AddIns.XL;

namespace AddinExpress.AddIns.xlDataManager
{
  [ComVisible(false)]
  class RemoveCharactersOperation
  {
    internal enum RemoveMethod { Custom, Sets, Substring, First, Last, BeforeText, AfterText, Delete=7}
    internal enum Sets { NonPrinting, Letters, Digits, Special}
    public bool Is1904DateSystem;
    public DataManagerControl owner;
    #region Process Value
    /// <summary>
    /// A null value is returned unchanged. Every other method works on the string form of the
    /// value, and the conversion step at the end may turn the result back into the original type.
    /// </summary>
    public object processValue(object value)
    {
      if (value == null)
      {
        return value;
      }
      Type vType = value.GetType();
      switch (Method)
      {
        case RemoveMethod.Custom:
          // With no characters configured, the value only becomes its string form, which the final
          // step may convert back to the original type.
          if (string.IsNullOrEmpty(CustomCharacters))
          {
            value = adxExcelUtils.Application.ConvertToString(value);
          }
          else
          {
            // Each configured character is removed everywhere it occurs, one character at a time;
            // for example, "a-b_c" with "-_" gives "abc".
            for (int i = 0; i < CustomCharacters.Length; i++)
            {
              value = adxExcelUtils.Application.ConvertToString(value).Replace(CustomCharacters[i].ToString(), "");
            }
          }
          break;
        case RemoveMethod.Sets:
          string val = adxExcelUtils.Application.ConvertToString(value);

          StringBuilder newValue = new StringBuilder();
          for (int i = 0; i < val.Length; i++)
          {
            char ch = val[i];
            switch (Set)
            {
              case Sets.NonPrinting:
                int chI = ch;
                // Drops code points 0 to 31, 127, 129, 141, 143, 144, 157 and the zero width space
                // (8203), and keeps every other character.
                if (chI <= asciiNonPrint || chI == charDEL || chI ==charUnassigned81 || chI==charUnassigned8D || chI==charUnassigned8F|| chI==charUnassigned90 || chI==charUnassigned9D || chI==charZWSP)
                  continue;
                newValue.Append(ch);
                break;
              case Sets.Letters:
                if (char.IsLetter(ch))
                  continue;
                newValue.Append(ch);
                break;
              case Sets.Digits:
                if (char.IsDigit(ch))
                  continue;
                newValue.Append(ch);
                break;
              case Sets.Special:
                // Any punctuation or symbol character is removed, while letters, digits and spaces
                // are kept.
                if (char.IsPunctuation(ch) || char.IsSymbol(ch))
                  continue;
                newValue.Append(ch);
                break;
              default:
                break;
            }
          }

          value = newValue.ToString();
          break;
        case RemoveMethod.Substring:
          if (string.IsNullOrEmpty(Text))
          {
            value = adxExcelUtils.Application.ConvertToString(value);
          }
          else
          {
            value = adxExcelUtils.Application.ConvertToString(value).Replace(Text, "");
          }
          break;
        case RemoveMethod.First:
          string textForFirst = adxExcelUtils.Application.ConvertToString(value);
          // If Count is at least the length, the result is empty; for example, "abcdef" with Count
          // 2 gives "cdef".
          if (textForFirst.Length <= Count)
          {
            value = string.Empty;
          }
          else
          {
            value = textForFirst.Substring(Count);
          }
          break;
        case RemoveMethod.Last:
          string textForLast = adxExcelUtils.Application.ConvertToString(value);
          // Same rule from the end: "abcdef" with Count 2 gives "abcd", and "ab" with Count 5
          // gives "".
          if (textForLast.Length <= Count)
          {
            value = string.Empty;
          }
          else
          {
            value = textForLast.Substring(0, textForLast.Length - Count);
          }
          break;
        case RemoveMethod.BeforeText:
          if (string.IsNullOrEmpty(Text))
          {
            value = adxExcelUtils.Application.ConvertToString(value);
          }
          else
          {
            // Keeps the text from the first occurrence of Text onward; "id: 42" with Text ":"
            // finds index 2 and gives ": 42". A match at index 0 or no match leaves the original
            // value untouched.
            int textIndex = adxExcelUtils.Application.ConvertToString(value).IndexOf(Text);
            if (textIndex > 0)
            {
              value = adxExcelUtils.Application.ConvertToString(value).Substring(textIndex);
            }
          }
          break;
        case RemoveMethod.AfterText:
          if (string.IsNullOrEmpty(Text))
          {
            value = adxExcelUtils.Application.ConvertToString(value);
          }
          else
          {
            // Keeps everything up to and including the first occurrence of Text; "id: 42" with
            // Text ":" gives "id:". If there is no match, the original value is left untouched.
            int textIndex = adxExcelUtils.Application.ConvertToString(value).IndexOf(Text);
            if (textIndex >= 0)
            {
              value = adxExcelUtils.Application.ConvertToString(value).Substring(0, textIndex + Text.Length);
            }
          }
          break;
        case RemoveMethod.Delete:
          // Position is the number of leading characters kept, and Count characters after them are
          // removed. "abcdef" with Position 2 and Count 3 gives "ab" + "f" = "abf"; with Count 10
          // it gives "ab". A Position beyond the length leaves the value untouched.
          string delete = adxExcelUtils.Application.ConvertToString(value);
          if (Position <= delete.Length)
          {
            if (Position + Count > delete.Length)
            {
              value = delete.Substring(0, Position);
            }
            else
            {
              value = delete.Substring(0, Position) + delete.Substring(Position + Count);
            }
          }
          break;
      }
      // Only a result whose type differs from the input, such as a string produced from a number,
      // is converted back. "1234" from a double becomes 1234 again. If conversion fails, the
      // string is kept; a date outside Excel's range is stored as its text.
      if (value.GetType() != vType)
      {
        try
        {
          value = Convert.ChangeType(value, vType);
          if (value is DateTime)
          {
            DateTime result = Convert.ToDateTime(value);
            if (result < ExcelMinDate || result > ExcelMaxDate)
              value = value.ToString();
          }
        }
        catch (Exception)
        {
        }
      }
      return value;
    }

    /// <summary>
    /// Code points compared against in the NonPrinting set; anything at or below asciiNonPrint
    /// counts as a control character.
    /// </summary>
    private const int asciiNonPrint = 31;
    private const int charDEL = 127;
    private const int charUnassigned81 = 129;
    private const int charUnassigned8D = 141;
    private const int charUnassigned8F = 143;
    private const int charUnassigned90 = 144;
    private const int charUnassigned9D = 157;
    private const int charZWSP = 8203;

    #endregion
    #region Properties
    /// <summary>
    /// Lower date bound used after conversion; it depends on Is1904DateSystem, which
    /// processDataThread sets from the workbook.
    /// </summary>
    public DateTime ExcelMinDate
    {
      get
      {
        DateTime value = DateTime.MinValue;
        if (!Is1904DateSystem)
        {
          value = new DateTime(1899, 12, 31, 0, 0, 0);
        }
        else
        {
          value = new DateTime(1903, 12, 31, 0, 0, 0);
        }

        return value;
      }
    }

    public DateTime ExcelMaxDate
    {
      get
      {
        return new DateTime(9999, 12, 31, 23, 59, 59);
      }
    }


    public RemoveMethod Method { get; set; }
    public string CustomCharacters { get; set; }
    public Sets Set { get; set; }
    public int Count { get; set; }
    public int Position { get; set; }
    public string Text { get; set; }
    #endregion
    #region Constructors
    public RemoveCharactersOperation(bool Is1904DateSystem, DataManagerControl owner)
    {
      this.Is1904DateSystem = Is1904DateSystem;
      this.owner = owner;
    }
    #endregion
    #region Process Data

    /// <summary>
    /// Reset at the start of processDataThread. Once it is above zero, each later area is written
    /// back, including areas whose values did not change.
    /// </summary>
    public int ChangedCellsCount;

    /// <summary>
    /// Expects e.DataObj to be a configured RemoveCharactersOperation and reads its owner's
    /// selected range. It checks e.Cancel after each area.
    /// </summary>
    public void processDataThread(ProgressValueArgs e)
    {
      RemoveCharactersOperation operation = e.DataObj as RemoveCharactersOperation;
      Microsoft.Office.Interop.Excel.Range r = null;
      Microsoft.Office.Interop.Excel.Range cells = null, visibleCells = null;
      Microsoft.Office.Interop.Excel.Areas areas = null;

      operation.ChangedCellsCount = 0;
      try
      {
        Microsoft.Office.Interop.Excel.Workbook workbook = null;
        try
        {
          workbook = operation.owner.selectRangeControllerItem.SelectedRange.GetWorkbook();
          // Read before any value is processed so that the date bounds match the workbook.
          operation.Is1904DateSystem = workbook.Date1904;
        }
        finally
        {
          if (workbook != null)
            AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(workbook);
          workbook = null;
        }

        e.Text = AddinExpress.AddIns.xlDataManager.Localization.messages.CellProcessing;
        r = operation.owner.selectRangeControllerItem.SelectedRange.GetRange();

        if (r == null)
          return;

        int areasCount;
        // A single cell is used directly, because SpecialCells on one cell would search the
        // sheet's used range instead of the selection.
        if (adxRangeUtils.CellsCount(r) == 1)
        {
          areas = r.Areas;
        }
        else
        {
          cells = r.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeVisible, System.Type.Missing);
          if (cells == null)
            return;
          // Limits processing to constants that are numbers, text, logicals or errors, so formula
          // cells and blanks are excluded.
          Microsoft.Office.Interop.Excel.XlSpecialCellsValue specCells = Microsoft.Office.Interop.Excel.XlSpecialCellsValue.xlNumbers | Microsoft.Office.Interop.Excel.XlSpecialCellsValue.xlTextValues | Microsoft.Office.Interop.Excel.XlSpecialCellsValue.xlLogical | Microsoft.Office.Interop.Excel.XlSpecialCellsValue.xlErrors;
          try
          {
            // SpecialCells throws when no matching cells exist; the exception is logged,
            // visibleCells stays null, and the method returns below.
            visibleCells = cells.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeConstants, specCells);
          }
          catch (Exception ex)
          {
            AddinManager.Logger.AddException("processDataThread()", ex);
          }

          if (visibleCells == null)
          {
            return;
          }
          areas = visibleCells.Areas;
        }
        areasCount = areas.Count;
        e.Text = AddinExpress.AddIns.xlDataManager.Localization.messages.CellProcessing;
        // Areas is a 1-based COM collection, so the loop runs from 1 to Count inclusive.
        for (int areaNum = 1; areaNum <= areasCount; areaNum++)
        {
          Microsoft.Office.Interop.Excel.Range curRange = null;
          try
          {
            curRange = areas[areaNum];

            object areaValue = CellValue.GetValue(curRange);

            if (areaValue != null)
            {
              // A multi-cell area yields a 1-based two-dimensional array, so the loops run from 1
              // to each dimension's length inclusive.
              if (areaValue is object[,])
              {
                object[,] vals = (object[,])areaValue;
                int lenRows = vals.GetLength(0);
                int lenCols = vals.GetLength(1);

                for (int j = 1; j <= lenRows; j++)
                {
                  for (int k = 1; k <= lenCols; k++)
                  {
                    object cellValue = vals[j, k];
                    object newValue = operation.processValue(cellValue);

                    // Only values that really changed are counted. A result starting with "=" gets
                    // a leading apostrophe so Excel stores it as text, not a formula.
                    if (newValue != null && !newValue.Equals(cellValue))
                    {
                      operation.ChangedCellsCount++;
                      if (newValue.ToString().StartsWith("="))
                        newValue = "'" + newValue;
                      vals[j, k] = newValue;
                    }
                    else if (cellValue != null && adxExcelUtils.Application.ConvertToString(cellValue).StartsWith("="))
                      vals[j, k] = "'" + cellValue;
                    else if (cellValue == null)
                      vals[j, k] = null;
                  }

                }

              }
              else
              {
                // A single cell holding a formula is skipped; continue still runs the finally
                // block that releases curRange.
                object frm = curRange.Formula;
                if (frm != null && frm.ToString().StartsWith("="))
                  continue;

                object newVal = operation.processValue(areaValue);
                if (newVal != null && !newVal.Equals(areaValue))
                {
                  operation.ChangedCellsCount++;
                  if (newVal.ToString().StartsWith("="))
                    newVal = "'" + newVal;
                  areaValue = newVal;
                }
              }
            }

            // The whole area array is written in one assignment, including both changed and
            // unchanged cells.
            if (operation.ChangedCellsCount > 0)
            {
              // For table-styled ranges, the area is copied first, the new values are written, and
              // the copied formats are pasted back. Cut-copy mode is then cleared so the clipboard
              // marquee goes away.
              if (adxRangeUtils.HasTableStyle(curRange))
              {
                curRange.Copy(Type.Missing);
                curRange.Value = areaValue;
                curRange.PasteSpecial(Microsoft.Office.Interop.Excel.XlPasteType.xlPasteFormats,
                  Microsoft.Office.Interop.Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone,
                  Type.Missing, Type.Missing);
                adxExcelUtils.Application.CutCopyMode = false;
              }
              else
              {
                curRange.Value = areaValue;
              }
            }
          }
          finally
          {
            // Each area's COM reference is released even when the area is skipped or an exception
            // occurs.
            if (curRange != null)
              AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(curRange);
            curRange = null;
          }

          if (e.Cancel)
          {
            return;
          }
        }
      }
      finally
      {
        // All range, cells and areas COM references are released on every exit path, including
        // early returns and cancellation.
        if (r != null)
          AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(r);
        r = null;

        if (cells != null)
          AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(cells);
        cells = null;

        if (visibleCells != null)
          AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(visibleCells);
        visibleCells = null;

        if (areas != null)
          AddinExpress.AddIns.XL.adxUtils.ReleaseComObject(areas);
        areas = null;
      }
    }

    #endregion
  }
}
