/*
 * Hook type that takes a TMessage by ref, so its changes reach the caller, and returns a bool.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Forms")]
	public delegate bool TWindowHook(
		ref Elrevia.Vcl.TMessage Message);
}
