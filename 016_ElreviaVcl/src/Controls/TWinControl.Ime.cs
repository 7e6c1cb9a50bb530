using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Controls
{
	public partial class TWinControl
	{
		/// <summary>Places the input method's composition window of this control's window at XPos, YPos.</summary>
		protected internal void SetImeCompositionWindow(TFont Font, int XPos, int YPos)
		{
			int IMC = Elrevia.Vcl.Imm.Unit.ImmGetContext(Handle);
			if (IMC == 0) return;
			try
			{
				Elrevia.Vcl.Imm.tagCOMPOSITIONFORM Form = new Elrevia.Vcl.Imm.tagCOMPOSITIONFORM();
				Form.dwStyle = 2; // CFS_POINT
				Form.ptCurrentPos = Elrevia.Vcl.Types.Unit.Point(XPos, YPos);
				Elrevia.Vcl.Imm.Unit.ImmSetCompositionWindow(IMC, ref Form);
			}
			finally
			{
				Elrevia.Vcl.Imm.Unit.ImmReleaseContext(Handle, IMC);
			}
		}
	}
}
