/*
 * Internal byte enum of four command kinds, which unlike its neighbours carries no unit-name
 * attribute.
 */
namespace Elrevia.Vcl
{
	internal enum TWinHelpCommandKind : byte
	{
		twhContext = 0,
		twhCommand = 1,
		twhContents = 2,
		twhQuit = 3
	}
}
