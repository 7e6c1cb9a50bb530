/*
 * Builds a dialog that edits each element of a list in a PropertyGrid. A list box on the left
 * numbers the elements from 1, and selecting one puts that very object into the grid. The grid
 * writes each edit into the selected object, and the dialog makes no copies. Two subclasses fix
 * the list type to source or target options and use the parser's name as the title.
 */
using System.Collections;
using System.Windows.Forms;

namespace DnExcelParser
{
    /// <summary>
    /// Edits a list of sheet options: the sheets on the left, the chosen one's options on the
    /// right; OK keeps the changes.
    /// </summary>
    internal class OptionsListDialog : Form
    {
        public OptionsListDialog(IList options, string title)
        {
            Text = title;
            Width = 520;
            Height = 400;
            var grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
            var sheets = new ListBox { Dock = DockStyle.Left, Width = 140 };
            // The rows are the numbers 1 to Count, not sheet names.
            for (int i = 0; i < options.Count; i++)
                sheets.Items.Add(i + 1);
            // Maps the selected row straight back to the list element with the same index.
            sheets.SelectedIndexChanged += (s, e) => grid.SelectedObject = options[sheets.SelectedIndex];
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // WinForms docks from the last-added control backwards. The buttons claim the bottom,
            // the list claims the left, and the grid, added first, fills what remains.
            Controls.Add(grid);
            Controls.Add(sheets);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // Selecting the first row fires SelectedIndexChanged, so the grid opens on the first
            // element; an empty list leaves the grid blank.
            if (options.Count > 0)
                sheets.SelectedIndex = 0;
        }
    }

    internal class SourceListOptionsDialog : OptionsListDialog
    {
        public SourceListOptionsDialog(SourceOptionsList options) : base(options, Properties.Resources.ExcelParserName)
        {
        }
    }

    internal class TargetListOptionsDialog : OptionsListDialog
    {
        public TargetListOptionsDialog(TargetOptionsList options) : base(options, Properties.Resources.ExcelParserName)
        {
        }
    }
}
