/*
 * Byte-sized enumeration of seven service statuses, from csStopped 0 through csPaused 6.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.SvcMgr {
	public enum TCurrentStatus : byte {
		csStopped, csStartPending, csStopPending, csRunning,
		csContinuePending, csPausePending, csPaused
	}
}
