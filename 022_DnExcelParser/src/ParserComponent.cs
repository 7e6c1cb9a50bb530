/*
 * Reads and writes Excel workbooks for a translation host through Excel automation. The host calls
 * GetCustomParserData to learn which files are handled, EditCustomFileOptions to edit source or
 * target settings in dialogs, and ParseFile once per stage: a file-name test, building the custom
 * file, parsing rows into tokens, previewing translated text, and writing translations back. For
 * the last three stages ParseFile starts a hidden Excel instance, switches the thread culture to
 * Excel's UI language while it works, and walks the chosen worksheet row by row from a start row
 * until 20 consecutive empty rows. Each kept row becomes a token under a group resource. On
 * writeback the workbook is first copied to the target path, then each token's text and selected
 * properties are written into cells and the copy is saved.
 */
using System.Configuration;
using System.Windows.Forms;
using Pass.AddIn.Core;
using System;
using System.Globalization;
using System.Threading;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System.Linq;

namespace DnExcelParser
{
    /// <summary>
    /// Has no fields, so each call works only from its arguments and the settings stored in the
    /// passed options or custom file, and no call depends on an earlier one.
    /// </summary>
    public class ParserComponent : Pass.AddIn.Framework.Parser
    {
        /// <summary>
        /// Tells the host which files this parser claims: the extension list is separated by
        /// semicolons, the description comes from resources, and Flags is a fixed value that the
        /// host interprets.
        /// </summary>
        public override int GetCustomParserData(ref CPAICustomParserData parserData)
        {
            parserData.FileExt = "xls;xlsx";
            parserData.FileDesc = Properties.Resources.ExcelFiles;
            parserData.Flags = 0x22;

            return (int)AddInErrorCodes.PAI_S_OK;
        }

        /// <summary>
        /// Counts options as present when SheetName is set at all; the column settings are not
        /// checked, and an empty sheet name still counts as present.
        /// </summary>
        private bool HasOptionsData(CPAIFileOptions fileOptions)
        {
            // Test whether an obligatory property is set at all
            if (fileOptions.GetProperty("SheetName") == null)
                return false;

            return true;
        }

        /// <summary>
        /// Invokes the custom options dialog
        /// </summary>
        /// <param name="fileOptions">The file options</param>
        /// <param name="select">Selects the options to edit, values 1=source, 2=target</param>
        /// <returns>One of the error codes or 0 (success)</returns>
        public override int EditCustomFileOptions(CPAIFileOptions[] fileOptions, int select)
        {
            CPAIFileOptions currOptions = fileOptions[0];

            // select picks which side to edit; a value other than 1 or 2 opens no dialog and still
            // returns success.
            if (select == 1)
            {
                SourceOptionsList srcList = new SourceOptionsList();
                // The list is loaded from fileOptions before the dialog opens so the dialog shows
                // the stored values, and it is written back only on OK, so Cancel leaves
                // fileOptions unchanged.
                srcList.FromFileOptions(fileOptions);

                SourceListOptionsDialog newDlg = new SourceListOptionsDialog(srcList);
                DialogResult result = newDlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    srcList.ToFileOptions(fileOptions);
                }
            }

            if (select == 2)
            {
                // Same load, edit and store-on-OK sequence as the source branch, using the target
                // options list and dialog.
                TargetOptionsList transList = new TargetOptionsList();
                transList.FromFileOptions(fileOptions);

                TargetListOptionsDialog newDlg = new TargetListOptionsDialog(transList);
                DialogResult result = newDlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    transList.ToFileOptions(fileOptions);
                }
            }

            // Success is returned whether the user confirmed or cancelled.
            return (int)AddInErrorCodes.PAI_S_OK;
        }

        /// <summary>
        /// Handles the stage named by action and returns PAI_S_OK when done, PAI_S_NOT_PROCESSED
        /// when the file name, the file or a setting doesn't fit or any exception occurs, and a
        /// fixed code from the test stage. Settings come from customFile properties: SheetName,
        /// StartAtRow, IdCol, SrcCol, GroupCol and TransCol, plus optional comment, size, font and
        /// property columns.
        /// </summary>
        public override long ParseFile(string filename, enmParsingTypes action, CPAICustomFile customFile)
        {
            string sIdCol = "";
            string sGroupCol = "";
            string sSourceCol = "";
            // app, wk and currThreadCulture start as null so the catch block can tell how far
            // setup got before it closes, quits and restores only what exists.
            Microsoft.Office.Interop.Excel.Application app = null;
            Workbook wk = null;
            CultureInfo currThreadCulture = null;
            CultureInfo excelCulture = null;

            switch (action)
            {
                // The test stage looks only at the file name: a name not ending in .xls or .xlsx,
                // in any case, is declined; otherwise a fixed code is returned for the host to
                // interpret.
                case (enmParsingTypes.PT_TEST):
                    if (!filename.EndsWith(".xls", StringComparison.InvariantCultureIgnoreCase) && !filename.EndsWith(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                        return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED;
                    return 0x800400AA;
                // Building only suggests target path rule 0, the one GetTargetPathRule supplies,
                // and registers a top resource; no workbook is opened in this stage.
                case (enmParsingTypes.PT_BUILDCF):
                    customFile.SuggestTargetPathRule(0);
                    customFile.HandleResource("Excel", Properties.Resources.ExcelSheetResources, 0, 0);
                    break;
                // Preview, parse and writeback share one row walk, and action decides what each
                // row additionally reads or writes.
                case (enmParsingTypes.PT_PREVIEWCF):
                case (enmParsingTypes.PT_PARSECF):
                case (enmParsingTypes.PT_WRITEBACK):
                    try
                    {
                        if (!filename.EndsWith(".xls", StringComparison.InvariantCultureIgnoreCase) && !filename.EndsWith(".xlsx", StringComparison.InvariantCultureIgnoreCase))
                            return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED;
                        // Preview and writeback both need the translation column, so without
                        // TransCol they log an error and decline before Excel is started.
                        if (action == enmParsingTypes.PT_WRITEBACK || action == enmParsingTypes.PT_PREVIEWCF)
                        {
                            if (customFile.GetProperty("TransCol", PropSelectionType.PST_WITH_WORD_SEG) == null)
                            {
                                ApplicationTools.WriteLog(Properties.Resources.NoTranslationColumn, ATLogType.ERROR);
                                return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED;
                            }
                        }
                        // Writeback edits a copy: the source is copied over any existing file at
                        // the target path and filename then names the copy, so the source file
                        // stays as it was. When the two paths match ignoring case no copy is made
                        // and the file is edited in place.
                        if (action == enmParsingTypes.PT_WRITEBACK)
                        {
                            string sTargetPath = (string)customFile.GetProperty(CustFileProperty.CPF_PATH, PropSelectionType.PST_WITH_WORD_SEG);
                            if (!sTargetPath.Equals(filename, StringComparison.InvariantCultureIgnoreCase))
                            {
                                System.IO.File.Copy(filename, sTargetPath, true);
                                filename = sTargetPath;
                            }
                        }

                        // Runs after the copy, so on writeback it is the target file whose
                        // existence is checked.
                        if (!System.IO.File.Exists(filename))
                            return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED;

                        customFile.Log(ATLogType.INFO, "Initializing Excel...");
                        // Each call starts its own Excel instance; every way out of the try after
                        // this line calls app.Quit, whether it returns early, finishes, or throws.
                        app = new ApplicationClass();
                        app.Visible = false;
                        // Save current culture settings and set Culture to match Excel's to make string comparision work
                        currThreadCulture = Thread.CurrentThread.CurrentCulture;
                        // The culture is built from Excel's UI language ID; the old thread culture
                        // is restored on the sheet-not-found return, at the normal end and in the
                        // catch.
                        excelCulture = new CultureInfo(app.LanguageSettings[MsoAppLanguageID.msoLanguageIDUI]);
                        Thread.CurrentThread.CurrentCulture = excelCulture;
                        // ReadOnly false and Editable true allow the later save on writeback,
                        // UpdateLinks 0 leaves links alone, and AddToMru false keeps the file out
                        // of Excel's recent-files list.
                        wk = app.Workbooks.Open(filename, 0, false, 5, "", "", false, XlPlatform.xlWindows, "", true, false, 0, false, false, false);
                        Sheets sheets = wk.Worksheets;
                        Worksheet currSheet = null;
                        string sSheetName = "";
                        try
                        {
                            // A missing SheetName property, or a name with no matching sheet,
                            // throws here; the catch logs the name, quits Excel, restores the
                            // culture and declines.
                            sSheetName = ((string)customFile.GetProperty("SheetName", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                            currSheet = (Worksheet)sheets[sSheetName];
                        }
                        catch (Exception)
                        {
                            ApplicationTools.WriteLog(string.Format(Properties.Resources.SheetNotFound, sSheetName), ATLogType.ERROR);
                            app.Quit();
                            Thread.CurrentThread.CurrentCulture = currThreadCulture;
                            return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED;
                        }

                        CPAIResource lastGroup = null;

                        // GroupCol must exist as a property even when empty. With no group column
                        // every row goes into one group named after the sheet, created once here;
                        // with a group column lastGroup stays null until a row sets it.
                        sGroupCol = ((string)customFile.GetProperty("GroupCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                        if (sGroupCol.Length == 0)
                        {
                            lastGroup = customFile.HandleResource("Excel Sheet", sSheetName, 0, 1);
                            lastGroup.SetProperty(enmResourceProperties.RS_ICON_ID, "Excel Parser:sheet");
                        }

                        // Three optional features are switched on through the application's
                        // appSettings: each setting must equal a fixed number, and a missing or
                        // unconvertible setting throws inside its own try, which leaves that
                        // feature off.
                        AppSettingsReader previewSettings = new AppSettingsReader();

                        // nSegmentLine becomes 1 only when its setting matches and the DoSegment
                        // option exists and is non-zero; the value is written to every token as
                        // TK_ISSEGMENTED.
                        int nSegmentLine = 0;
                        try
                        {
                            if (((int)previewSettings.GetValue("PreviewExcelParserSegmentation", typeof(int)) == 839203948) && (customFile.GetProperty("DoSegment", PropSelectionType.PST_WITHOUT_WORD_SEG) != null) && ((int)customFile.GetProperty("DoSegment", PropSelectionType.PST_WITHOUT_WORD_SEG) != 0))
                            {
                                nSegmentLine = 1;
                            }
                            else
                            {
                                nSegmentLine = 0;
                            }
                        }
                        catch (Exception)
                        {

                        }

                        // Holds the PropCol list used to write token properties back into cells;
                        // it stays empty, and nothing extra is written, unless its setting matches
                        // and PropCol is set.
                        string sWriteMeta = "";
                        try
                        {
                            if (((int)previewSettings.GetValue("PreviewExcelParserWriteMetadata", typeof(int)) == 862961056) && (customFile.GetProperty("PropCol", PropSelectionType.PST_WITH_WORD_SEG) != null))
                            {
                                sWriteMeta = ((string)customFile.GetProperty("PropCol", PropSelectionType.PST_WITH_WORD_SEG)).ToString();
                            }
                        }
                        catch (Exception)
                        {

                        }

                        // When true, IdCol and GroupCol may each name several columns separated by
                        // semicolons.
                        bool bMultiGroupId = false;
                        try
                        {
                            if ((int)previewSettings.GetValue("PreviewExcelParserMultiGroupId", typeof(int)) == 896301678)
                            {
                                bMultiGroupId = true;
                            }
                        }
                        catch (Exception)
                        {

                        }

                        // Counts consecutive rows skipped as empty. The loop has no end test and
                        // stops only when this reaches 20, so a gap of up to 19 blank rows inside
                        // the data is crossed; any row that gets past the empty checks resets it
                        // to 0.
                        int nNullRow = 0;
                        // Row numbers are Excel's own, so the first sheet row is 1; a missing
                        // StartAtRow makes the unboxing throw and ends in the catch.
                        int nStartAt = (int)customFile.GetProperty("StartAtRow", PropSelectionType.PST_WITHOUT_WORD_SEG);
                        for (int nRows = nStartAt; ; nRows++)
                        {
                            string sRow = nRows.ToString();
                            string sId = "";

                            // An empty IdCol means rows carry no ID, and then a row's emptiness is
                            // judged by its source cell instead.
                            sIdCol = ((string)customFile.GetProperty("IdCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                            if (sIdCol.Length > 0)
                            {
                                if (bMultiGroupId)
                                {
                                    // The non-empty cell values of the ID columns are joined with
                                    // dots in column order, e.g. IdCol "A;B" with cells "menu" and
                                    // "12" gives the ID "menu.12"; blank cells are left out of the
                                    // join.
                                    string[] s = sIdCol.Split(';');
                                    for (int nId = 0; nId <= s.GetUpperBound(0); nId++)
                                    {
                                        Microsoft.Office.Interop.Excel.Range rng = currSheet.get_Range(s[nId] + sRow, s[nId] + sRow);
                                        if (rng.Value2 != null)
                                        {
                                            if (sId.Length > 0)
                                            {
                                                if (rng.Value2.ToString().Length > 0)
                                                {
                                                    sId += "." + rng.Value2.ToString();
                                                }
                                            }
                                            else
                                            {
                                                sId = rng.Value2.ToString();
                                            }
                                        }
                                    }
                                    // A row whose ID columns are all blank counts as empty and is
                                    // skipped even if its source cell has text.
                                    if (sId.Length == 0)
                                    {
                                        nNullRow++;
                                        if (nNullRow == 20)
                                        {
                                            nNullRow = 0;
                                            break;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                }
                                else
                                {
                                    // Cell addresses are built by appending the row number to the
                                    // column letters, e.g. column "B" on row 7 gives "B7".
                                    Microsoft.Office.Interop.Excel.Range rng = currSheet.get_Range(sIdCol + sRow, sIdCol + sRow);
                                    if (rng.Value2 == null)
                                    {
                                        nNullRow++;
                                        if (nNullRow == 20)
                                        {
                                            nNullRow = 0;
                                            break;
                                        }
                                        continue;
                                    }
                                    sId = rng.Value2.ToString();
                                    nNullRow = 0;
                                }
                            }

                            sSourceCol = ((string)customFile.GetProperty("SrcCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                            Microsoft.Office.Interop.Excel.Range rngSource = currSheet.get_Range(sSourceCol + sRow, sSourceCol + sRow);

                            // Without an ID column a blank source cell makes the row empty; with
                            // an ID column a row that has an ID is kept even when its source cell
                            // is blank.
                            if (sIdCol.Length == 0 && rngSource.Value2 == null)
                            {
                                nNullRow++;
                                if (nNullRow == 20)
                                {
                                    nNullRow = 0;
                                    break;
                                }
                                continue;
                            }
                            else
                            {
                                nNullRow = 0;
                            }

                            // A group column makes each row able to start a new group resource;
                            // rows that don't set one keep the group from the row above.
                            if (sGroupCol.Length > 0)
                            {
                                if (bMultiGroupId)
                                {
                                    // The group columns' values are joined with backslashes into a
                                    // path, and a column whose cell shows no text contributes the
                                    // NoGroupDefined text, e.g. "A;B" with "Main" and a blank
                                    // gives "Main\" followed by that text. Emptiness is judged by
                                    // the displayed Text, but the raw Value2 is what gets
                                    // appended.
                                    string[] s = sGroupCol.Split(';');
                                    string sGroup = "";
                                    for (int nG = 0; nG <= s.GetUpperBound(0); nG++)
                                    {
                                        Microsoft.Office.Interop.Excel.Range rngG = currSheet.get_Range(s[nG] + sRow, s[nG] + sRow);
                                        if (sGroup.Length > 0)
                                        {
                                            sGroup += @"\";
                                        }
                                        if (((string)rngG.Text).ToString().Length > 0)
                                        {
                                            sGroup += rngG.Value2.ToString();
                                        }
                                        else
                                        {
                                            sGroup += Properties.Resources.NoGroupDefined;
                                        }
                                    }
                                    if (sGroup.Length > 0)
                                    {
                                        lastGroup = customFile.HandleResource("Excel Sheet", sGroup, 0, 1);
                                        if (lastGroup != null)
                                        {
                                            // Only groups built from several columns get a sort
                                            // index.
                                            lastGroup.SetProperty(enmResourceProperties.RS_SORT_INDEX, 1);
                                            lastGroup.SetProperty(enmResourceProperties.RS_ICON_ID, "Excel Parser:sheet");
                                        }
                                    }
                                }
                                else
                                {
                                    // A cell showing text starts or selects that group; a blank
                                    // cell outside any merged range goes to the NoGroupDefined
                                    // group; a blank cell inside a merged range sets nothing, so
                                    // rows under a merged group cell share the group above.
                                    Microsoft.Office.Interop.Excel.Range rngGroup = currSheet.get_Range(sGroupCol + sRow, sGroupCol + sRow);
                                    if (((string)rngGroup.Text).ToString().Length > 0)
                                    {
                                        lastGroup = customFile.HandleResource("Excel Sheet", rngGroup.Value2.ToString(), 0, 1);
                                    }
                                    else if (rngGroup.MergeArea.Count == 1) // If cell is empty
                                    {
                                        lastGroup = customFile.HandleResource("Excel Sheet", Properties.Resources.NoGroupDefined, 0, 1);
                                    }

                                    if (lastGroup != null)
                                    {
                                        lastGroup.SetProperty(enmResourceProperties.RS_ICON_ID, "Excel Parser:sheet");
                                    }
                                }
                            }

                            // Text is the cell as displayed, so numbers and dates arrive formatted
                            // rather than as raw values.
                            string sSource = ((string)rngSource.Text).ToString();
                            // Preview replaces the source with the translation cell's text when
                            // that cell is not blank, so the preview shows translated text where
                            // it exists.
                            if (action == enmParsingTypes.PT_PREVIEWCF)
                            {
                                sSourceCol = ((string)customFile.GetProperty("TransCol", PropSelectionType.PST_WITH_WORD_SEG)).ToString();
                                rngSource = currSheet.get_Range(sSourceCol + sRow, sSourceCol + sRow);
                                if (rngSource.Value2 != null)
                                {
                                    sSource = ((string)rngSource.Text).ToString();
                                }
                            }

                            // Looks for the two-character sequence backslash and n in the cell
                            // text before mapping, so writeback knows whether to convert line
                            // breaks back.
                            bool bLineBreaks = sSource.Contains("\\n");
                            CPAIToken currToken = lastGroup.GetToken(0, true);
                            // A row with an ID gets it as TK_ID; a row without one is marked as a
                            // segment instead.
                            if (sIdCol.Length > 0)
                            {
                                currToken.SetProperty(enmTokenProperties.TK_ID, sId);
                            }
                            else
                            {
                                currToken.SetProperty(enmTokenProperties.TK_IS_SEGMENT, 1);
                            }
                            sSource = Tools.MapLineBreaks(sSource);
                            currToken.SetProperty(enmTokenProperties.TK_SOURCE, sSource);

                            // Only a full parse reads the extra columns. Each is skipped when its
                            // setting is empty or its cell is blank, but the setting must exist,
                            // because an absent property makes the string cast followed by
                            // ToString throw.
                            if (action == enmParsingTypes.PT_PARSECF)
                            {
                                int nNumvalue = 0;
                                sSourceCol = ((string)customFile.GetProperty("CommentCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                                if (sSourceCol.Length > 0)
                                {
                                    rngSource = currSheet.get_Range(sSourceCol + sRow, sSourceCol + sRow);
                                    if (rngSource.Value2 != null)
                                    {
                                        currToken.SetProperty(enmTokenProperties.TK_COMMENT, rngSource.Value2.ToString());
                                    }
                                }

                                sSourceCol = ((string)customFile.GetProperty("MaxLenCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                                if (sSourceCol.Length > 0)
                                {
                                    rngSource = currSheet.get_Range(sSourceCol + sRow, sSourceCol + sRow);
                                    if (rngSource.Value2 != null)
                                    {
                                        // The displayed text and the cell address, e.g. "D12", are
                                        // passed so the conversion gets both the value and its
                                        // location.
                                        nNumvalue = Tools.ConvertToInt((string)rngSource.Text, sSourceCol + sRow);
                                        currToken.SetProperty(enmTokenProperties.TK_MAXLENGTH, nNumvalue);
                                    }
                                }

                                // Unlike the other optional columns, an absent MaxLineCol property
                                // is accepted here and treated as empty.
                                string sSourceColumn;
                                if (customFile.GetProperty("MaxLineCol", PropSelectionType.PST_WITHOUT_WORD_SEG) == null)
                                {
                                    sSourceColumn = "";
                                }
                                else
                                {
                                    sSourceColumn = ((string)customFile.GetProperty("MaxLineCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                                }
                                if (sSourceColumn.Length > 0)
                                {
                                    rngSource = currSheet.get_Range(sSourceColumn + sRow, sSourceColumn + sRow);
                                    if (rngSource.Value2 != null)
                                    {
                                        nNumvalue = Tools.ConvertToInt((string)rngSource.Text, sSourceColumn + sRow);
                                        currToken.SetProperty(enmTokenProperties.TK_MAXLINES, nNumvalue);
                                    }
                                }

                                sSourceCol = ((string)customFile.GetProperty("MaxWidthCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                                if (sSourceCol.Length > 0)
                                {
                                    rngSource = currSheet.get_Range(sSourceCol + sRow, sSourceCol + sRow);
                                    if (rngSource.Value2 != null)
                                    {
                                        nNumvalue = Tools.ConvertToInt((string)rngSource.Text, sSourceCol + sRow);
                                        currToken.SetProperty(20100, nNumvalue); // TK_MAXWIDTH
                                    }
                                }

                                sSourceCol = ((string)customFile.GetProperty("MaxHeightCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                                if (sSourceCol.Length > 0)
                                {
                                    rngSource = currSheet.get_Range(sSourceCol + sRow, sSourceCol + sRow);
                                    if (rngSource.Value2 != null)
                                    {
                                        nNumvalue = Tools.ConvertToInt((string)rngSource.Text, sSourceCol + sRow);
                                        currToken.SetProperty(20101, nNumvalue); // TK_MAXHEIGHT
                                    }
                                }

                                string sFontAlias = "";
                                sSourceCol = ((string)customFile.GetProperty("FontAliasCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                                if (sSourceCol.Length > 0)
                                {
                                    rngSource = currSheet.get_Range(sSourceCol + sRow, sSourceCol + sRow);
                                    if (rngSource.Value2 != null)
                                    {
                                        sFontAlias = rngSource.Value2.ToString();
                                        currToken.SetProperty(20102, sFontAlias); // Token property font_alias
                                    }
                                }

                                // PropCol is a semicolon list of column:name pairs, and each named
                                // column's cell value becomes a token property of that name, e.g.
                                // "F:Context;G:Note" sets Context from F and Note from G. Pairs
                                // without exactly one colon, or whose column converts to 0 or
                                // less, are skipped.
                                string sMeta = ((string)customFile.GetProperty("PropCol", PropSelectionType.PST_WITHOUT_WORD_SEG)).ToString();
                                if (sMeta.Length > 0)
                                {
                                    string[] s = sMeta.Split(';');
                                    for (int nP = 0; nP <= s.GetUpperBound(0); nP++)
                                    {
                                        string[] p = s[nP].Split(':');
                                        if (p.GetUpperBound(0) == 1) // Valid
                                        {
                                            sSourceCol = p[0].ToString();
                                            if (sSourceCol.Length > 0 && (Tools.ConvertExcelColumnToInt(sSourceCol) > 0))
                                            {
                                                rngSource = currSheet.get_Range(sSourceCol + sRow, sSourceCol + sRow);
                                                if (rngSource.Value2 != null)
                                                {
                                                    currToken.SetProperty(p[1], rngSource.Value2.ToString());
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Every token gets the same segmentation value, fixed once before the
                            // loop.
                            currToken.SetProperty(enmTokenProperties.TK_ISSEGMENTED, nSegmentLine);

                            // On writeback the text put into the cell is the token's TK_SOURCE
                            // read back after this call with word segmentation selected.
                            lastGroup.HandleToken();

                            if (action == enmParsingTypes.PT_WRITEBACK)
                            {
                                sSourceCol = ((string)customFile.GetProperty("TransCol", PropSelectionType.PST_WITH_WORD_SEG)).ToString();
                                string sTarget = (string)currToken.GetProperty(enmTokenProperties.TK_SOURCE, PropSelectionType.PST_WITH_WORD_SEG);

                                // Line breaks are converted back only when the original cell held
                                // the backslash-n sequence.
                                if (bLineBreaks)
                                {
                                    sTarget = Tools.UnmapLineBreaks(sTarget, 0);
                                }

                                // Cells needs a numeric row and column, so the column letters are
                                // converted; the value overwrites whatever the translation cell
                                // held in the copy.
                                currSheet.Cells[nRows, Tools.ConvertExcelColumnToInt(sSourceCol)] = sTarget;

                                // Uses the same column:name format as PropCol on parse, but writes
                                // only properties that the token actually has.
                                if (sWriteMeta.Length > 0)
                                {
                                    string[] s = sWriteMeta.Split(';');
                                    for (int nP = 0; nP <= s.GetUpperBound(0); nP++)
                                    {
                                        string[] p = s[nP].Split(':');
                                        if (p.GetUpperBound(0) == 1) // Valid
                                        {
                                            sSourceCol = p[0].ToString();
                                            if (sSourceCol.Length > 0 && (Tools.ConvertExcelColumnToInt(sSourceCol) > 0) && (currToken.GetProperty(p[1], PropSelectionType.PST_WITH_WORD_SEG) != null))
                                            {
                                                string sMeta = ((string)currToken.GetProperty(p[1], PropSelectionType.PST_WITH_WORD_SEG)).ToString();
                                                currSheet.Cells[nRows, Tools.ConvertExcelColumnToInt(sSourceCol)] = sMeta;
                                            }
                                        }
                                    }
                                }

                            }
                        }

                        // Only writeback saves; the workbook is then closed without saving, so
                        // preview and parse never change the file on disk.
                        if (action == enmParsingTypes.PT_WRITEBACK)
                        {
                            wk.Save();
                        }
                        wk.Close(false, "", false);
                        app.Quit();
                        // Reset the culture settings to the saved settings
                        Thread.CurrentThread.CurrentCulture = currThreadCulture;
                    }
                    catch (Exception e)
                    {
                        // Errors from Excel, from missing settings or from casts end here: the
                        // message is logged and the workbook, Excel and culture are released as
                        // far as they were set up.
                        ApplicationTools.WriteLog(e.Message, ATLogType.ERROR);
                        if (wk != null)
                        {
                            wk.Close(false, "", false);
                        }
                        if (app != null)
                        {
                            app.Quit();
                        }
                        if (currThreadCulture != null)
                        {
                            Thread.CurrentThread.CurrentCulture = currThreadCulture;
                        }
                        return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED;
                    }
                    break;
            }

            // Reached by the build stage, by any action the switch doesn't name, and by a
            // completed preview, parse or writeback.
            return (int)AddInErrorCodes.PAI_S_OK;
        }

        /// <summary>
        /// Supplies a custom path rule for the target file
        /// </summary>
        /// <param name="index">The rule index</param>
        /// <param name="name">The rule name</param>
        /// <param name="desc">The rule desc</param>
        /// <param name="path">The path rule</param>
        /// <returns>One of the error codes or 0 (success)</returns>
        public override int GetTargetPathRule(int index, ref string name, ref string desc, ref string path)
        {
            // Only index 0 yields a rule, the same index ParseFile suggests while building; every
            // other index returns PAI_S_NOT_PROCESSED.
            switch (index)
            {
                case 0:
                    path = @"<SrcDir>||\<SrcName>";
                    name = Properties.Resources.TargetPathRuleName;
                    desc = Properties.Resources.TargetPathRuleDesc;
                    break;
                default:
                    return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED;
            }
            return (int)AddInErrorCodes.PAI_S_OK;
        }

        /// <summary>
        /// Returns the target path to the dialog for user confirmation
        /// </summary>
        /// <param name="par">The passed query parameter</param>
        /// <param name="projectpath">The project path</param>
        /// <param name="srcpath">The path to the source file</param>
        /// <param name="langid">The current language</param>
        /// <param name="result">The returned path to the target file</param>
        /// <returns>One of the error codes</returns>
        public override int QueryTargetPath(string par, string projectpath, string srcpath, int langid, ref string result)
        {
            // Always declines, so this parser never supplies a target path through this query.
            return (int)AddInErrorCodes.PAI_S_NOT_PROCESSED;
        }
    }
}
