using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>The rich edit control with its lines published (the VCL's TRichEdit).</summary>
	public partial class TRichEdit : TCustomRichEdit
	{
		public TRichEdit(System.ComponentModel.Component AOwner) : base(AOwner) { }

		public new TStrings Lines
		{
			get => base.Lines;
			set => base.Lines = value;
		}
	}
}
