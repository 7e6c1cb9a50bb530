/*
 * Component editor for TMaskEdit with two verbs: verb 0 edits the input mask and verb 1 edits the
 * text under that mask. Each verb works on a copy of the value. The copy is written back, and the
 * designer notified, only when the dialog returns true.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Mask;

namespace Elrevia.Vcl.Design.StdReg
{
	internal partial class TMaskCompEditor : TDefaultEditor
	{
		public override void ExecuteVerb(int Index)
		{
			string Value;
			switch (Index)
			{
				// The mask is edited in a local copy; on success it is assigned back and Modified
				// is called if a designer is present.
				case 0: Value = (this.Component as TMaskEdit).EditMask; if (MaskProp.Unit.EditInputMask(ref Value, "")) { (this.Component as TMaskEdit).EditMask = Value; if (this.Designer != null) (this.Designer as IDesigner60).Modified(); } break;
				// The text editor receives the current EditMask along with the text, and the text
				// is assigned back only on success.
				case 1: Value = (this.Component as TMaskEdit).Text; if (MaskText.Unit.EditMaskText((this.Component as TMaskEdit).EditMask, ref Value)) { (this.Component as TMaskEdit).Text = Value; if (this.Designer != null) (this.Designer as IDesigner60).Modified(); } break;
			}
		}
		public override string GetVerb(int Index)
		{
			string result = default(string);
			switch (Index)
			{
				case 0: result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SInputMaskEditor"); break;
				case 1: result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(DsnConst.Unit), "Elrevia.Vcl.Design.DsnConst:SMaskTextEditor"); break;
			}
			return result;
		}
		public override int GetVerbCount()
		{
			return 2;
		}
		public TMaskCompEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner) {}
	}
}
