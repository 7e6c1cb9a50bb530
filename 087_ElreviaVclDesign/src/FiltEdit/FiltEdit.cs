/*
 * Edits a pipe-delimited filter string as a grid of name and pattern pairs. FormCreate builds the
 * grid into the shared static Unit.Grid, which SetFilter, GetFilter and EmptyRow read, so the form
 * must be created before they run. TFilterProperty.Edit loads the property text with SetFilter,
 * shows the form modally and, on OK, stores the text rebuilt by GetFilter.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
namespace Elrevia.Vcl.Design.FiltEdit {
	public class TFilterEditor : TForm {
		public TBevel Bevel1;
		public TButton OKButton;
		public TButton CancelButton;
		public TButton HelpButton;
		public void FormCreate(object Sender) {
			HelpContext = (Elrevia.Vcl.Classes.THelpContext)26010;
			// The grid is built in code over the bevel's bounds, so Bevel1 only marks where the
			// grid goes.
			Unit.Grid = new TStringGrid(this);
			Unit.Grid.BoundsRect = Bevel1.BoundsRect;
			Unit.Grid.ColCount = 2;
			Unit.Grid.FixedCols = 0;
			Unit.Grid.RowCount = 25;
			Unit.Grid.ScrollBars = TScrollStyle.ssVertical;
			Unit.Grid.Options = (TGridOptions)(1 << (int)TGridOption.goFixedVertLine | 1 << (int)TGridOption.goVertLine | 1 << (int)TGridOption.goHorzLine | 1 << (int)TGridOption.goEditing | 1 << (int)TGridOption.goTabs | 1 << (int)TGridOption.goAlwaysShowEditor);
			Unit.Grid.Parent = this;
			Unit.Grid.TabOrder = (TTabOrder)1;
			Unit.Grid[0] = Unit.Grid.ClientWidth / 2;
			Unit.Grid[1] = Unit.Grid.ClientWidth / 2 - 1;
			Unit.Grid.DefaultRowHeight = Unit.Grid.Canvas.TextHeight("W") + 2;
			// Row 0 holds the column headers, so filter pairs always start at row 1.
			Unit.Grid[0, 0] = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SFilterName");
			Unit.Grid[1, 0] = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SFilter");
			this.ActiveControl = Unit.Grid;
		}
		public void HelpBtnClick(object Sender) {
			Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1, (int)HelpContext);
		}
		/// <summary>
		/// Fills cells name then pattern, moving to a new row after column 1 and adding a row when
		/// the last one is reached. Example: "Text|*.txt|All|*.*" gives rows (Text, *.txt) and
		/// (All, *.*), where the piece after the last "|" is written by the assignment after the
		/// loop. A null or empty Value leaves the grid as it is.
		/// </summary>
		internal void SetFilter(string Value)
		{
			if (!string.IsNullOrEmpty(Value)) {
				byte P;
				int Col;
				int Row;
				Row = 1;
				Col = 0;
				P = (byte)Elrevia.Vcl.Units.SysUtils.AnsiPos("|", Value);
				if (P > 0) do {
						// AnsiPos is 1-based, so the first P - 1 characters are the text before
						// the "|", and Remove(0, P) below drops that text together with the
						// delimiter.
						Unit.Grid[Col, Row] = Value.Substring(0, P - 1);
						if (Col == 1) {
							Col = 0;
							if (Row == Unit.Grid.RowCount - 1)
								Unit.Grid.RowCount = Unit.Grid.RowCount + 1;
							Row = Row + 1;
						}
						else
							Col = 1;
						Value = Value.Remove(0, P);
						P = (byte)Elrevia.Vcl.Units.SysUtils.AnsiPos("|", Value);
					}
					while(P > 0);
				Unit.Grid[Col, Row] = Value;
			}
		}
		/// <summary>
		/// Joins each non-empty row from 1 to RowCount - 1 as "name|pattern|", then trims trailing
		/// "|" characters: rows (Text, *.txt) and (All, *.*) give "Text|*.txt|All|*.*".
		/// </summary>
		internal string GetFilter()
		{
			string result = "";
			int Count;
			int I;
			Count = Unit.Grid.RowCount - 1;
			I = 1;
			if (Count >= I) {
				Count = Count + 1;
				do {
						if (!EmptyRow(I)) {
							result = result+(Unit.Grid[0, I]);
							result = result+("|");
							result = result+(Unit.Grid[1, I]);
							result = result+("|");
						}
						I = I + 1;
					}
					while(I != Count);
			}
			I = result.Length;
			if (I > 0)
				while(Elrevia.Vcl.Units.SysUtils.IsDelimiter("|", result, I)) {
					result = result.Substring(0, result.Length - 1);
					I = I - 1;
				}
			return result;
		}
		static TFilterEditor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TFilterEditor(Component AOwner) : base(AOwner) {}
		public TFilterEditor(Component AOwner, int Dummy = 0, va Dummy2 = default(va)) : base(AOwner, Dummy, Dummy2) {}
		/// <summary>
		/// A row is empty only when both cells are null or empty, so a row with just a name is
		/// still written out.
		/// </summary>
		private static bool EmptyRow(int Row) {
			bool result = default(bool);
			result = true;
			if (!string.IsNullOrEmpty(Unit.Grid[0, Row]) || !string.IsNullOrEmpty(Unit.Grid[1, Row]))
				result = false;
			return result;
		}
	}
	public partial class TFilterProperty : TStringProperty {
		public override void Edit() {
			TFilterEditor FilterEditor = new TFilterEditor(Elrevia.Vcl.Forms.Unit.Application);
			try {
				FilterEditor.SetFilter(GetValue());
				FilterEditor.ShowModal();
				// The property changes only on OK; the finally block frees the form either way.
				if (FilterEditor.ModalResult == (TModalResult)Elrevia.Vcl.Controls.Unit.mrOk)
					SetValue(FilterEditor.GetFilter());
			}
			finally {
				FilterEditor.Free();
			}
		}
		public override TPropertyAttributes GetAttributes() {
			TPropertyAttributes result = default(TPropertyAttributes);
			result = (TPropertyAttributes)(1 << (int)TPropertyAttribute.paDialog | 1 << (int)TPropertyAttribute.paMultiSelect);
			return result;
		}
		static TFilterProperty()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TFilterProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {}
	}
}
