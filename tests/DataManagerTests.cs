/*
 * Drives DataManager against an in-memory Excel sheet and checks cell values, counts, warnings and
 * backup sheets afterwards. The constructor gives each test a fresh application, workbook and
 * engine. The run helper repeats the handler sequence and captures any message boxes through
 * ModalWindows so their texts can be asserted. The operation helper turns a short name into one
 * configured DataManagerOperation. The unwritable-cell test repeats part of that sequence by hand,
 * because run requires an empty warning.
 */
using System;
using System.Collections.Generic;
using AddinExpress.AddIns.AdxControls;
using AddinExpress.AddIns.Controllers;
using AddinExpress.AddIns.Templates;
using AddinExpress.AddIns.XL;
using AddinExpress.AddIns.xlDataManager;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace TextToolkit.Tests
{
    /// <summary>
    /// The engine as the ribbon's direct-run commands drive it: check the selection, back up, run the
    /// operations, drop the backup when nothing changed, release.
    /// </summary>
    public class DataManagerTests
    {
        private readonly ApplicationClass app = new ApplicationClass();
        private readonly Worksheet sheet;
        private readonly DataManager dataManager;
        private List<string> shown;

        public DataManagerTests()
        {
            // Gives the add-in's shared Excel helpers this test's application, ahead of the
            // workbook and the DataManager that use the same app.
            adxExcelUtils.Initialize(app, null);
            sheet = (Worksheet)app.Workbooks.Add().ActiveSheet;
            dataManager = new DataManager(app);
        }

        /// <summary>
        /// Reads or writes one cell's Value on the test sheet by address, e.g. this["A1"] = "abc".
        /// </summary>
        private object this[string address]
        {
            get { return sheet.Range[address].Value; }
            set { sheet.Range[address].Value = value; }
        }

        /// <summary>
        /// Runs the operations on the given address as AddinManager's direct-run handlers do. Returns
        /// false when the selection is refused; shown keeps the texts of the message boxes.
        /// </summary>
        private bool run(string address, bool backup, params DataManagerOperation[] operations)
        {
            SelectRangeControllerItem item = new SelectRangeControllerItem();
            // An empty address skips selecting, so the item gets an empty address;
            // CheckConditionBeforeRun then refuses it with WarningSelectValidRange.
            if (address.Length > 0)
            {
                sheet.Range[address].Select();
                // The item gets the address re-read from app.Selection, as the ribbon handlers
                // read it, rather than the text the test passed.
                address = adxRangeUtils.GetLocalAddress(app.Selection as Range, true);
            }
            item.SetAddress(address, true, false, false);
            using (ModalWindows boxes = new ModalWindows())
            {
                // shown takes the list before anything runs, so a refused run still leaves the
                // texts of the boxes it raised, which EmptyOrInvalidSelectionIsRefused checks.
                shown = boxes.Texts;
                if (!dataManager.CheckConditionBeforeRun(item, "Title", null))
                {
                    // Returning before the backup step means a refused selection adds no sheet and
                    // changes no cell.
                    return false;
                }
                // backup true asks for AvailBackup, false for AutoBackupManually; the action is
                // always ChangeCase whatever the operations are, and the call must succeed.
                Assert.True(dataManager.BackupWorksheetCall(ProcessAction.ChangeCase,
                    backup ? AutoBackupActions.AvailBackup : AutoBackupActions.AutoBackupManually, ref backup));
                // The second argument is true only above 500 source cells, as in the handlers;
                // every range in this file is far smaller, so it is false here.
                ProgressForm.DialogExecuteThread(e => dataManager.DoRun((List<DataManagerOperation>)e.DataObj, e),
                    dataManager.SourceCellsCount > 500, new List<DataManagerOperation>(operations), "Title");
                // A run that changed nothing drops the backup, which is why
                // BackupIsKeptOnlyWhenCellsChanged(false) still sees one sheet.
                if (dataManager.ChangedCellsCount == 0)
                {
                    dataManager.TryDeleteBackup();
                }
                // Every run through this helper must end without a warning; the test for
                // unwritable cells does not use it for that reason.
                Assert.Equal(string.Empty, dataManager.Warning);
                return true;
            }
        }

        /// <summary>
        /// Builds one operation from a short name. "Custom" removes the characters a and b ("abcba"
        /// becomes "c"). "CharSet" turns "-" and "/" into ".". "LineBreak" turns line breaks into
        /// ";".
        /// </summary>
        private DataManagerOperation operation(string name)
        {
            switch (name)
            {
                case "Trim": return new TrimTrailingLeadingSpaces(dataManager);
                case "Iterative": return new RemoveIterativeSpaces(dataManager);
                case "Nbsp": return new RemoveNbsp(dataManager);
                case "NonPrinting": return new RemoveNonPrintingCharacters(dataManager);
                case "Digits": return new RemoveDigitalCharacters(dataManager);
                case "Letters": return new RemoveLetterCharacters(dataManager);
                case "Symbols": return new RemoveSymbolCharacters(dataManager);
                case "Diacritics": return new RemoveDiacritics(dataManager);
                case "Custom": return new RemoveCustomCharacters(dataManager, "ab");
                case "Upper": return new ChangeCase(dataManager, ChangeCase.CaseType.Upper);
                case "Lower": return new ChangeCase(dataManager, ChangeCase.CaseType.Lower);
                case "Proper": return new ChangeCase(dataManager, ChangeCase.CaseType.WordCapital);
                case "Sentence": return new ChangeCase(dataManager, ChangeCase.CaseType.CellCapital);
                case "CharSet": return new CharSetToSymbol(dataManager, new List<string> { "-", "/" }, ".");
                case "LineBreak": return new CarriageReturnToSymbol(dataManager, ";");
                // Any name not listed, such as "Number", gives TextToNumber with "." and "," as
                // its two separators.
                default: return new TextToNumber(dataManager, ".", ",");
            }
        }

        /// <summary>
        /// A1 holds text the operation changes, A2 the number 12.5, A3 a formula giving that text, and
        /// A4 the expected result, which the operation must leave alone.
        /// </summary>
        [Theory]
        [InlineData("Trim", "  a b\u00A0 ", "a b", "12.5", 1)]
        [InlineData("Iterative", "a  \t b", "a b", "12.5", 1)]
        [InlineData("Nbsp", "a\u00A0b&nbsp;c&nb\u200Csp;", "abc&nb\u200Csp;", "12.5", 1)]
        [InlineData("NonPrinting", "a\t\u040Cb\u0001\u0081", "a\u040Cb", "12.5", 1)]
        [InlineData("Digits", "A1b2", "Ab", ".", 2)]
        [InlineData("Letters", "a1-B", "1-", "12.5", 1)]
        [InlineData("Symbols", "$1,000.50 USD!", "100050 USD", "125", 2)]
        [InlineData("Diacritics", "café ñ", "cafe n", "12.5", 1)]
        [InlineData("Custom", "abcba", "c", "12.5", 1)]
        [InlineData("Upper", "hello World", "HELLO WORLD", "12.5", 1)]
        [InlineData("Lower", "Hello WORLD", "hello world", "12.5", 1)]
        [InlineData("Proper", "hELLO wORLD", "Hello World", "12.5", 1)]
        [InlineData("Sentence", "GOOD DAY. see You Soon!  bye", "Good day. See you soon!  Bye", "12.5", 1)]
        [InlineData("Sentence", "hello. we met in New York", "Hello. We met in New York", "12.5", 1)]
        [InlineData("CharSet", "12-05/2020", "12.05.2020", "12.5", 1)]
        [InlineData("LineBreak", "a\r\nb\nc", "a;b;c", "12.5", 1)]
        public void OperationChangesTextCellsOnly(string name, string text, string expected, string number, int changed)
        {
            // A2 is a real number, A3 a formula and A4 already in its final form, so only A1
            // should normally change. Digits and Symbols also act on the number: "12.5" becomes
            // "." and "125", hence their count of 2.
            this["A1"] = text;
            this["A2"] = 12.5;
            sheet.Range["A3"].Formula = "=\"" + text + "\"";
            this["A4"] = expected;

            run("A1:A4", false, operation(name));

            // A2 goes through Convert.ToString because it can come back either as a number or as
            // the text an operation left, such as ".".
            Assert.Equal(new object[] { expected, number, expected }, new object[] { this["A1"], Convert.ToString(this["A2"]), this["A4"] });
            // The formula text is unchanged, so formulas are not rewritten even when their result
            // is text the operation would change.
            Assert.Equal("=\"" + text + "\"", sheet.Range["A3"].Formula);
            // Only cells whose value actually changed are counted; A4 already held the expected
            // text and adds nothing.
            Assert.Equal(changed, dataManager.ChangedCellsCount);
        }

        [Fact]
        public void TextToNumberWritesNumbersAndKeepsOtherText()
        {
            // "1,234.5" parses with "." as the decimal sign and "," grouping. " '12 " loses its
            // spaces and apostrophe. "12abc" is not a number and stays text.
            this["A1"] = "1,234.5";
            this["A2"] = " '12 ";
            this["A3"] = "12abc";
            // The text format is set before the value, so "-7" is stored as text; the run writes
            // -7 and resets the format to General.
            sheet.Range["A4"].NumberFormat = "@";
            this["A4"] = "-7";

            run("A1:A4", false, operation("Number"));

            Assert.Equal(new object[] { 1234.5, 12.0, "12abc", -7.0 }, new[] { this["A1"], this["A2"], this["A3"], this["A4"] });
            Assert.Equal("General", sheet.Range["A4"].NumberFormat);
            // Three cells became numbers; "12abc" is left alone and not counted.
            Assert.Equal(3, dataManager.ChangedCellsCount);
        }

        /// <summary>
        /// The operations run in list order on each cell of every area; cells outside the areas and
        /// in hidden rows are not touched.
        /// </summary>
        [Fact]
        public void MultiAreaSelectionRunsEveryVisibleCell()
        {
            foreach (string address in new[] { "A1", "A2", "A3", "B1", "C1", "C3" })
            {
                // C2 is never written, so it stays empty inside the selected area.
                this[address] = "  some   text ";
            }
            // Hidden row A2 is inside the first area but must keep its text.
            sheet.Range["A2"].EntireRow.Hidden = true;

            // Trace for each visible cell: "  some   text " is trimmed to "some   text", collapsed
            // to "some text", then upper-cased to "SOME TEXT".
            run("A1:A3,C1:C3", false, operation("Trim"), operation("Iterative"), operation("Upper"));

            Assert.Equal(new object[] { "SOME TEXT", "  some   text ", "SOME TEXT", "  some   text ", "SOME TEXT", "SOME TEXT" },
                new[] { this["A1"], this["A2"], this["A3"], this["B1"], this["C1"], this["C3"] });
            // A1, A3, C1 and C3 change; A2 is hidden, B1 lies between the areas and C2 is empty.
            Assert.Equal(4, dataManager.ChangedCellsCount);
        }

        /// <summary>
        /// A cell that cannot be written (here the sheet is protected once the check has passed) is
        /// not counted, and the run ends with the warning.
        /// </summary>
        [Fact]
        public void CellsThatCannotBeWrittenGiveTheWarning()
        {
            this["A1"] = "abc";
            SelectRangeControllerItem item = new SelectRangeControllerItem();
            // The address comes straight from the range, without selecting it; A2 is empty, so
            // only A1 has data.
            item.SetAddress(adxRangeUtils.GetLocalAddress(sheet.Range["A1:A2"], true), true, false, false);
            Assert.True(dataManager.CheckConditionBeforeRun(item, "Title", null));
            // Protection comes after the check has passed, so only the writes fail.
            sheet.Protect();

            ProgressForm.DialogExecuteThread(e => dataManager.DoRun((List<DataManagerOperation>)e.DataObj, e),
                false, new List<DataManagerOperation> { operation("Upper") }, "Title");

            // The warning text comes from the xlDataManager resources, not the Templates ones used
            // for refusals.
            Assert.Equal(new object[] { 0, AddinExpress.AddIns.xlDataManager.Localization.messages.SomeCellsNotProcessed, "abc" },
                new[] { dataManager.ChangedCellsCount, dataManager.Warning, this["A1"] });
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BackupIsKeptOnlyWhenCellsChanged(bool changes)
        {
            // "ABC" is already upper case, so Upper changes nothing in the false case.
            this["A1"] = changes ? "abc" : "ABC";
            Sheets sheets = ((Workbook)sheet.Parent).Worksheets;

            run("A1", true, operation("Upper"));

            Assert.Equal(changes ? 2 : 1, sheets.Count);
            // Making the backup must leave the source sheet active.
            Assert.Equal(sheet.Name, ((Worksheet)app.ActiveSheet).Name);
            if (changes)
            {
                // The copy keeps the original "abc" and sits directly after the source sheet.
                Worksheet copy = (Worksheet)sheets[dataManager.BackupSheetName];
                Assert.Equal("abc", copy.Range["A1"].Value);
                Assert.Equal(sheet.Index + 1, copy.Index);
            }
            // Releases the engine and clears the backup sheet name it kept, after the assertions.
            dataManager.Release();
            dataManager.BackupSheetName = string.Empty;
        }

        [Theory]
        [InlineData("")]
        [InlineData("D1:D3")]
        public void EmptyOrInvalidSelectionIsRefused(string address)
        {
            this["A1"] = "abc";

            Assert.False(run(address, false, operation("Upper")));

            // Exactly one box is expected: WarningSelectValidRange for no address,
            // WarningRangeContainsNOData for the empty D1:D3.
            Assert.Equal(new[] { address.Length == 0 ? AddinExpress.AddIns.Templates.Localization.messages.WarningSelectValidRange
                : AddinExpress.AddIns.Templates.Localization.messages.WarningRangeContainsNOData }, shown);
            Assert.Equal(0, dataManager.SourceCellsCount);
            Assert.Equal("abc", this["A1"]);
        }
    }
}
