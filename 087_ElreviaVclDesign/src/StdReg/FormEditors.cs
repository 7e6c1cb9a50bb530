/*
 * Component editors that add context-menu verbs in the designer for header controls, list views,
 * tree views and cool bars. GetVerbCount gives the number of verbs, GetVerb the caption for each
 * index, and ExecuteVerb runs the chosen index. Collection verbs open the shared collection editor
 * on the named collection property. Item verbs open the list or tree item editor and notify the
 * designer only when that editor returns true.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.ComCtrls;

namespace Elrevia.Vcl.Design.StdReg
{
    internal partial class THeaderControlCompEditor : TComponentEditor
    {
		/// <summary>
		/// There is only one verb, so Index is not checked.
		/// </summary>
		public override void ExecuteVerb(int Index)
		{
			// The string passes the collection's property name to the collection editor.
			ColnEdit.Unit.ShowCollectionEditor(this.Designer, this.Component, (this.Component as THeaderControl).Sections, "Sections");
		}
		public override string GetVerb(int Index)
		{
			return Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SHeaderSectionEdit");
		}
		public override int GetVerbCount()
		{
			return 1;
		}
		public THeaderControlCompEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
    }
	internal partial class TListViewEditor : TComponentEditor
	{
		public override void ExecuteVerb(int Index)
		{
			// An index outside 0 and 1 does nothing.
			switch (Index)
			{
				case 0: ColnEdit.Unit.ShowCollectionEditor(this.Designer, this.Component, (this.Component as TListView).Columns, "Columns");break;
				// Modified is skipped when the editor reports no change or when there is no
				// designer.
				case 1: if (ItemEdit.Unit.EditListViewItems((this.Component as TListView).Items) && this.Designer != null) (this.Designer as IDesigner60).Modified();break;
			}
		}
		public override string GetVerb(int Index)
		{
			// An unknown index returns null.
			string result = default(string);
			switch (Index)
			{
				case 0: result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SListColumnsEditor");break;
				case 1: result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SListItemsEditor");break;
			}
			return result;
		}
		public override int GetVerbCount()
		{
			return 2;
		}
		public TListViewEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
	internal partial class TTreeViewEditor : TComponentEditor
	{
		public override void ExecuteVerb(int Index)
		{
			// Same rule as the list view items verb: Modified is called only after a reported
			// change and when a designer is present.
			if (NodeEdit.Unit.EditTreeViewItems((this.Component as TTreeView).Items) && this.Designer != null) (this.Designer as IDesigner60).Modified();
		}
		public override string GetVerb(int Index)
		{
			return Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:STreeItemsEditor");
		}
		public override int GetVerbCount()
		{
			return 1;
		}
		public TTreeViewEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
	internal partial class TCoolBarEditor : TComponentEditor
	{
		public override void ExecuteVerb(int Index)
		{
			// Opens the collection editor on the cool bar's Bands; Index is ignored.
			ColnEdit.Unit.ShowCollectionEditor(this.Designer, this.Component, (this.Component as TCoolBar).Bands, "Bands");
		}
		public override string GetVerb(int Index)
		{
			return Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SCoolBarBandEdit");
		}
		public override int GetVerbCount()
		{
			return 1;
		}
		public TCoolBarEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
}
