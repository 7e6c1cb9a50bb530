/*
 * Service handler signature; the handler sets the ref Stopped flag for the caller.
 */
using RTL = Elrevia.Delphi.System;
using SvcMgr = Elrevia.Vcl.SvcMgr;

namespace Elrevia.Vcl.SvcMgr {
	public delegate void TStopEvent(TService Sender, ref bool Stopped);
}
