/*
 * Component editor that gives a TActionList one context-menu verb, which opens the action list
 * designer for that list.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design.StdReg
{
	internal partial class TActionListEditor : TComponentEditor
	{
		public override void ExecuteVerb(int Index)
		{
				// Index is not checked, so any index opens the designer.
				ActnEdit.Unit.ShowActionListDesigner(this.Designer, this.Component as TActionList);
		}
		public override string GetVerb(int Index)
		{
			return Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SActionListEdit");
		}
		public override int GetVerbCount()
		{
			return 1;
		}
		public TActionListEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
}
