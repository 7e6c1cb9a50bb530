/*
 * Declares the multimedia unit's callback signatures. _MMIOINFO goes by ref, so a TFNMMIOProc can
 * change the caller's structure. The nint parameters tagged THandle take the process's pointer
 * width.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using System;
    using System.Security;
    
    [TUnitName("Elrevia.Vcl.MMSystem")]
    public delegate int TFNMMIOProc(ref _MMIOINFO lpmmioinfo, uint uMessage, [THandle()] nint lParam1, [THandle()] nint lParam2);
    
    [TUnitName("Elrevia.Vcl.MMSystem")]
    public delegate void TFNTimeCallBack(uint uTimerID, uint uMessage, [THandle()] nint dwUser, [THandle()] nint dw1, [THandle()] nint dw2);
    
    [TUnitName("Elrevia.Vcl.MMSystem")]
    public delegate uint TFNYieldProc(uint mciId, uint dwYieldData);
}
