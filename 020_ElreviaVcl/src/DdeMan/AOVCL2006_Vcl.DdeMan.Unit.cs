/*
 * Declares a two-value data mode enum and three delegate types: a macro event with a sender and a
 * string list, and two notifications that each take one integer.
 */
namespace Elrevia.Vcl.DdeMan
{
	using Elrevia.Vcl.Classes;

	public enum TDataMode : byte
	{
		ddeAutomatic 	/* = 0 */,
		ddeManual 	/* = 1 */
	}

	public delegate void TMacroEvent(object Sender, Elrevia.Vcl.Classes.TStrings Msg
		);

	public delegate void TFinalizeDDENotify(int InstID);

	public delegate void TFinalizeHConvNotify(int Handle);
}
