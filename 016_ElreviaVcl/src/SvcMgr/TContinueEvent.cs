/*
 * Service handler signature; the handler sets the ref Continued flag for the caller.
 */
using RTL = Elrevia.Delphi.System;

namespace Elrevia.Vcl.SvcMgr {
	public delegate void TContinueEvent(TService Sender, ref bool Continued);
}
