/*
 * Seven flags, each 1 shifted left by its TComStateFlag ordinal, fit in one byte: fCtlHold is 1,
 * fTxim is 64, and all seven set is 127.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System;
	using System.Runtime;
	using Microsoft.CSharp;

	[TSetElementType(typeof(TComStateFlag)), TUnitName("Elrevia.Vcl.Windows"), System.Serializable, System.Flags]
	public enum TComStateFlags : byte {
		fCtlHold = 1,
		fDsrHold = 2,
		fRlsHold = 4,
		fXoffHold = 8,
		fXOffSent = 16,
		fEof = 32,
		fTxim = 64
	}
}
