/*
 * Byte-sized enumeration of three character case modes, from ecNormal 0 through ecLowerCase 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.StdCtrls {
	public enum TEditCharCase : byte {
		ecNormal, ecUpperCase, ecLowerCase
	}
}
