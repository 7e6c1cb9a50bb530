/*
 * Declares a service callback delegate that takes the TService itself as sender, and a three-value
 * service type enum.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.SvcMgr")]
    public delegate void TServiceEvent(TService Sender);

    [TUnitName("Elrevia.Vcl.SvcMgr")]
    public enum TServiceType : byte
    {
        stWin32,
        stDevice,
        stFileSystem
    }
}
