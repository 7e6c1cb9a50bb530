/*
 * Service handler signature; the handler sets the ref Started flag for the caller.
 */
using RTL = Elrevia.Delphi.System;
using SvcMgr = Elrevia.Vcl.SvcMgr;

namespace Elrevia.Vcl.SvcMgr {
	public delegate void TStartEvent(TService Sender, ref bool Started);
}
