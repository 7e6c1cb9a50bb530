/*
 * Service handler signature; the handler sets the ref Paused flag for the caller.
 */
using RTL = Elrevia.Delphi.System;
using SvcMgr = Elrevia.Vcl.SvcMgr;

namespace Elrevia.Vcl.SvcMgr {
	public delegate void TPauseEvent(TService Sender, ref bool Paused);
}
