/*
 * Byte-sized enumeration of three service types, from stWin32 0 through stFileSystem 2.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.SvcMgr {
	public enum TServiceType : byte {
		stWin32,
		stDevice,
		stFileSystem,
	}
}
