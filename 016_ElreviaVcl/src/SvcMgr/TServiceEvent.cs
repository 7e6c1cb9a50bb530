/*
 * Service handler signature that carries only the TService sender.
 */
using RTL = Elrevia.Delphi.System;
using SvcMgr = Elrevia.Vcl.SvcMgr;

namespace Elrevia.Vcl.SvcMgr {
	public delegate void TServiceEvent(TService Sender);
}
