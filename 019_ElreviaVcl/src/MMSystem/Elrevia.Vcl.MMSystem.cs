/*
 * Declares multimedia callback delegates for driver procedures, driver and timer callbacks, MMIO
 * I/O procedures and MCI yield procedures, with handles and user data passed as integers.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.MMSystem
{
public delegate int TFNDriverProc(uint dwDriverId, int hdrvr, uint msg, int lparam1, int lparam2);

public delegate void TFNDrvCallBack(int hdrvr, uint uMsg, uint dwUser, uint dw1, uint dw2);

/// <summary>
/// _MMIOINFO passes by ref, so the procedure works on the caller's structure itself.
/// </summary>
public delegate int TFNMMIOProc(ref _MMIOINFO lpmmioinfo, uint uMessage, int lParam1, int lParam2);

public delegate void TFNTimeCallBack(uint uTimerID, uint uMessage, uint dwUser, uint dw1, uint dw2);

public delegate uint TFNYieldProc(uint mciId, uint dwYieldData);
} // Elrevia.Vcl.MMSystem
