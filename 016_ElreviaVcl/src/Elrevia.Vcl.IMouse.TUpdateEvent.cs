/*
 * Handler type whose ref Delta and CursorDirection let the callee adjust both values for the
 * caller.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IMouse")]
	public delegate void TUpdateEvent(
		object Sender, 
		ref Elrevia.Vcl.TPoint Delta, 
		ref Elrevia.Vcl.TPanDirections CursorDirection);
}
