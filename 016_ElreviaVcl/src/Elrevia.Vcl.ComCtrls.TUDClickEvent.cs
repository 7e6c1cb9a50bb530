/*
 * Handler type receiving the sender and which TUDBtnType button was clicked.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public delegate void TUDClickEvent(
		object Sender, 
		Elrevia.Vcl.TUDBtnType Button);
}
