// Stands in for the spreadsheet application's automation library (Microsoft.Office.Interop.Excel)
// and the one Office type (Microsoft.Office.Core.LanguageSettings) that 022's parser calls. The
// application is not started: a workbook is the .xlsx file itself, read and written through the
// served ClosedXML package. Only the members 022 calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum MsoAppLanguageID { msoLanguageIDUI = 2 }

    public class LanguageSettings
    {
        /// <summary>The language of the user interface: this process's UI culture.</summary>
        public int this[MsoAppLanguageID id]
        {
            get { return CultureInfo.CurrentUICulture.LCID; }
        }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }

    public class Application
    {
        private readonly Workbooks _workbooks = new Workbooks();
        private readonly LanguageSettings _languageSettings = new LanguageSettings();

        public bool Visible { get; set; }

        public LanguageSettings LanguageSettings
        {
            get { return _languageSettings; }
        }

        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        /// <summary>Closes the workbooks still open, unsaved.</summary>
        public void Quit()
        {
            _workbooks.CloseAll();
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly List<Workbook> _open = new List<Workbook>();

        /// <summary>Opens an .xlsx file; of the other arguments, none changes how it is read here.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            var workbook = new Workbook(this, new XLWorkbook(Filename));
            _open.Add(workbook);
            return workbook;
        }

        internal void Closed(Workbook workbook)
        {
            _open.Remove(workbook);
        }

        internal void CloseAll()
        {
            foreach (Workbook workbook in _open.ToArray())
                workbook.Close(false, "", false);
        }
    }

    public class Workbook
    {
        private readonly Workbooks _owner;
        private XLWorkbook _workbook;

        internal Workbook(Workbooks owner, XLWorkbook workbook)
        {
            _owner = owner;
            _workbook = workbook;
        }

        public Sheets Worksheets
        {
            get { return new Sheets(_workbook); }
        }

        /// <summary>Writes the workbook back to its file.</summary>
        public void Save()
        {
            _workbook.Save();
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (_workbook == null)
                return;
            if (SaveChanges is bool && (bool)SaveChanges)
                _workbook.Save();
            _workbook.Dispose();
            _workbook = null;
            _owner.Closed(this);
        }
    }

    public class Sheets
    {
        private readonly XLWorkbook _workbook;

        internal Sheets(XLWorkbook workbook)
        {
            _workbook = workbook;
        }

        /// <summary>A worksheet by name; a missing one throws.</summary>
        public object this[object index]
        {
            get
            {
                IXLWorksheet sheet;
                if (_workbook.TryGetWorksheet((string)index, out sheet))
                    return new Worksheet(sheet);
                throw new COMException("Invalid index.", unchecked((int)0x8002000B));
            }
        }
    }

    public class Worksheet
    {
        private readonly IXLWorksheet _sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            _sheet = sheet;
        }

        /// <summary>The range from one cell address (such as "B3") to another.</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            return new Range(_sheet, _sheet.Range((string)Cell1 + ":" + (string)Cell2));
        }

        /// <summary>All cells of the sheet, addressed by [row, column].</summary>
        public Range Cells
        {
            get { return new Range(_sheet, null); }
        }
    }

    public class Range
    {
        private readonly IXLWorksheet _sheet;
        private readonly IXLRange _range;

        internal Range(IXLWorksheet sheet, IXLRange range)
        {
            _sheet = sheet;
            _range = range;
        }

        private IXLCell FirstCell
        {
            get { return _range.FirstCell(); }
        }

        /// <summary>
        /// The first cell's value: null when empty, else its text, its number (a date as its
        /// day number) or its truth value.
        /// </summary>
        public object Value2
        {
            get
            {
                XLCellValue value = FirstCell.Value;
                switch (value.Type)
                {
                    case XLDataType.Blank: return null;
                    case XLDataType.Text: return value.GetText();
                    case XLDataType.Number: return value.GetNumber();
                    case XLDataType.Boolean: return value.GetBoolean();
                    case XLDataType.DateTime: return value.GetDateTime().ToOADate();
                    case XLDataType.TimeSpan: return value.GetTimeSpan().TotalDays;
                    default: return value.ToString();
                }
            }
        }

        /// <summary>The first cell's text as it is shown, in its number format.</summary>
        public object Text
        {
            get { return FirstCell.GetFormattedString(); }
        }

        /// <summary>The merged area the first cell belongs to, or the cell itself.</summary>
        public Range MergeArea
        {
            get
            {
                IXLRange merged = FirstCell.MergedRange();
                return new Range(_sheet, merged ?? FirstCell.AsRange());
            }
        }

        public int Count
        {
            get { return _range.Cells().Count(); }
        }

        /// <summary>The cell at [row, column] (both 1-based); set, its value.</summary>
        public object this[object row, object column]
        {
            get { return new Range(_sheet, _sheet.Cell(Convert.ToInt32(row), Convert.ToInt32(column)).AsRange()); }
            set
            {
                IXLCell cell = _sheet.Cell(Convert.ToInt32(row), Convert.ToInt32(column));
                if (value == null)
                    cell.Clear(XLClearOptions.Contents);
                else if (value is string)
                    cell.Value = (string)value;
                else if (value is bool)
                    cell.Value = (bool)value;
                else
                    cell.Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
