namespace Elrevia.Vcl.NetControlContainer
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Messages;
	using System.Windows.Forms;

	/// <summary>
	/// Elrevia.Vcl.NetControlContainer.TMessageEvent
	/// </summary>
	public delegate void TMessageEvent(ref TMessage Msg, ref bool Handled);
}
