/*
 * Loads the workbook parser add-in through AddInHost and runs it on spreadsheet files. The tests
 * check the strings it extracts, how merged group cells are read, and how it stops on a wrong file
 * type or a missing sheet. Load builds a host for each test, Sheet describes one worksheet's
 * column layout, and Tokens flattens a parsed resource into id=source text for comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Pass.AddIn.Core;
using PassLib;
using Xunit;

namespace Elrevia.Tests.P022
{
    public class ExcelParserTests
    {
        // examples/Translation/strings.xlsx: sheets Menu and Messages, ids in A, English in B, German in C.
        static readonly string Workbook = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P022", "strings.xlsx");

        // The tool's AT_CUST1 stays 0 (the parser not allowed, in case that is a licence): the tests begin behind it.
        static AddInHost Load()
        {
            // The host takes the add-in assembly, a work folder and the tool properties it should
            // report.
            return new AddInHost(Assembly.Load("022_DnExcelParser"), Path.GetTempPath(),
                new Dictionary<ATProperties, object> { { ATProperties.AT_CUST1, 0 } });
        }

        static CPAIFileOptions Sheet(string name)
        {
            var options = new CPAIFileOptions();
            options.SetProperty("SheetName", name);
            // Data starts on row 2, leaving row 1 for headings.
            options.SetProperty("StartAtRow", 2);
            options.SetProperty("IdCol", "A");
            options.SetProperty("SrcCol", "B");
            options.SetProperty("TransCol", "C");
            // These columns are set to empty text here. The group test sets GroupCol itself
            // afterwards.
            foreach (string column in new[] { "GroupCol", "CommentCol", "MaxLenCol", "MaxWidthCol", "MaxHeightCol", "FontAliasCol", "PropCol" })
                options.SetProperty(column, "");
            return options;
        }

        static string[] Tokens(CPAIResource resource)
        {
            // Each token becomes id=source, read without word segmentation.
            return resource.Tokens.Select(t => t.GetProperty(enmTokenProperties.TK_ID, PropSelectionType.PST_WITHOUT_WORD_SEG) + "=" +
                t.GetProperty(enmTokenProperties.TK_SOURCE, PropSelectionType.PST_WITHOUT_WORD_SEG)).ToArray();
        }

        [Fact]
        public void TwoSheetsAreParsedIntoTheirStringsAndTheTargetPathRule()
        {
            AddInHost host = Load();
            // The add-in offers a single target path rule, given as three strings.
            Assert.Equal(new[] { "Get translations from source file", "Excel rule: <SrcDir>||<SrcName>", @"<SrcDir>||\<SrcName>" }, host.TargetPathRules().Single());

            long result;
            // One option set per sheet gives one parsed file per sheet, in the same order.
            List<CPAICustomFile> files = host.Parse(Workbook, new[] { Sheet("Menu"), Sheet("Messages") }, out result);
            Assert.Equal(0, result);
            // Without a group column, the single resource takes the sheet's name.
            CPAIResource menu = files[0].Resources.Single();
            Assert.Equal("Menu", menu.Name);
            Assert.Equal(new[] { "mnuOpen=Open file", "mnuSave=Save", "mnuExit=Exit" }, Tokens(menu));
            CPAIResource messages = files[1].Resources.Single();
            // A line break inside a cell is kept as CRLF in the source text.
            Assert.Equal(new[] { "100=File not found.", "101=Save changes?\r\nYour edits will be lost otherwise." }, Tokens(messages));
        }

        [Fact]
        public void RowsUnderAMergedGroupCellGoToThatGroup()
        {
            string file = Path.Combine(Path.GetTempPath(), "p022-" + System.Guid.NewGuid().ToString("N") + ".xlsx");
            using (var workbook = new ClosedXML.Excel.XLWorkbook())
            {
                var sheet = workbook.AddWorksheet("Menu");
                // Only D2 holds the group name, so the merge of D2:D3 has to carry it to row 3.
                sheet.Cell("A2").Value = "mnuOpen"; sheet.Cell("B2").Value = "Open"; sheet.Cell("D2").Value = "File";
                sheet.Cell("A3").Value = "mnuSave"; sheet.Cell("B3").Value = "Save";
                sheet.Range("D2:D3").Merge();
                workbook.SaveAs(file);
            }
            CPAIFileOptions options = Sheet("Menu");
            options.SetProperty("GroupCol", "D");

            long result;
            List<CPAICustomFile> files = Load().Parse(file, new[] { options }, out result);
            // The temp file is deleted once parsed, before the checks.
            File.Delete(file);
            CPAIResource group = files.Single().Resources.Single();

            // With a group column, the resource takes the group's name instead of the sheet's.
            Assert.Equal("File", group.Name);
            Assert.Equal(new[] { "mnuOpen=Open", "mnuSave=Save" }, Tokens(group));
        }

        [Fact]
        public void TheParserStopsWhereTheToolOrTheFileSaysNo()
        {
            AddInHost host = Load();
            // Right after loading, the host reports the user-abort code.
            Assert.Equal((int)AddInErrorCodes.PAI_E_USER_ABORT, host.Result);
            long result;
            // The same path with a .txt extension gives null instead of a file list.
            Assert.Null(host.Parse(Path.ChangeExtension(Workbook, ".txt"), new[] { Sheet("Menu") }, out result));
            // A missing sheet yields one file with no resources, a not-processed result and an
            // error line in the log.
            Assert.Empty(host.Parse(Workbook, new[] { Sheet("Prices") }, out result).Single().Resources);
            Assert.Equal((long)AddInErrorCodes.PAI_S_NOT_PROCESSED, result);
            Assert.Contains("ERROR: Worksheet not found: 'Prices'!", host.ApplicationTools.Log);
        }
    }
}
