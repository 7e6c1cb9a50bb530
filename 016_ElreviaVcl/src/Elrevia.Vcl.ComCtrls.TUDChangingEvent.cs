/*
 * Handler type whose ref AllowChange lets the callee's assignment reach the caller directly.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public delegate void TUDChangingEvent(
		object Sender, 
		ref bool AllowChange);
}
