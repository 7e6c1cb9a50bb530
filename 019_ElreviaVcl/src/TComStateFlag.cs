/*
 * Uint-backed ordinals 0 to 6 that give each TComStateFlags flag its bit position.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.Runtime;
	using Microsoft.CSharp;

	[TUnitName("Elrevia.Vcl.Windows")]
	public enum TComStateFlag : uint {
		fCtlHold,
		fDsrHold,
		fRlsHold,
		fXoffHold,
		fXOffSent,
		fEof,
		fTxim
	}
}
