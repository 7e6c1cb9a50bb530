/*
 * Component editor with one verb that runs the selected common dialog in the designer, so it can
 * be tried out.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.StdReg
{
	internal partial class TCommonDialogEditor : TComponentEditor
	{
		public override void ExecuteVerb(int Index)
		{
			TCommonDialog LDialog = this.Component as TCommonDialog;
			// The result of Execute is discarded and the designer is not told of any change.
			LDialog.Execute();
		}
		public override string GetVerb(int Index)
		{
			return Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:STestDialog");
		}
		public override int GetVerbCount()
		{
			return 1;
		}
		public TCommonDialogEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
}
