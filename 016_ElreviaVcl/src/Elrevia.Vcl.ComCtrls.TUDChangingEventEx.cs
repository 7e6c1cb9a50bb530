/*
 * Handler type like TUDChangingEvent, but it also passes the short NewValue and a
 * TUpDownDirection.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	public delegate void TUDChangingEventEx(
		object Sender, 
		ref bool AllowChange, 
		short NewValue, 
		Elrevia.Vcl.TUpDownDirection Direction);
}
