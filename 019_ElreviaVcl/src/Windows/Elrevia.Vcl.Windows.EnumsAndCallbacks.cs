/*
 * Declares native callback signatures and Win32 enums for security tokens, ACL queries, file
 * search levels, serial port state and owner-draw state. Handles travel as uint or int tagged with
 * HWND, HDC or HMODULE attributes, and many callbacks return LongBool. A delegate marshalled to a
 * function pointer must stay referenced by managed code for as long as native code may call it.
 * Otherwise the collector can reclaim it and the later call lands in freed code.
 */
using System;
using System.Text;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Windows
{
	/// <summary>
	/// AclInfoPad fills ordinal 0 so that AclRevisionInformation is 1, the Windows value, and a
	/// cast gives the native number.
	/// </summary>
	public enum TAclInformationClass : byte
	{
		AclInfoPad = 0,
		AclRevisionInformation = 1,
		AclSizeInformation = 2,
	}

	public enum TComStateFlag : byte
	{
		fCtlHold = 0,
		fDsrHold = 1,
		fRlsHold = 2,
		fXoffHold = 3,
		fXOffSent = 4,
		fEof = 5,
		fTxim = 6,
	}

	/// <summary>
	/// Seven elements need bits up to 1 shifted by 6, which is 64, so the set fits in a byte.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TComStateFlag))]
	public enum TComStateFlags : byte
	{
		fCtlHold = 1,
		fDsrHold = 2,
		fRlsHold = 4,
		fXoffHold = 8,
		fXOffSent = 16,
		fEof = 32,
		fTxim = 64,
	}

	public delegate void TFNAPCProc(uint dwParam);

	public delegate LongBool TFNAbortProc([HDC()] uint DC, int p2);

	public delegate int TFNCalInfoEnumProc(nint p1);

	public delegate int TFNCodepageEnumProc(nint p1);

	public delegate int TFNDateFmtEnumProc(nint p1);

	public delegate uint TFNDevCaps(string DeviceName, string Port, uint Index, string Output, ref _devicemode DevMode);

	public delegate uint TFNDevMode([HWND()] uint Wnd, [HMODULE()] int Driver, ref _devicemode DevModeOutput, string DeciveName, string Port, ref _devicemode DevModeInput, string Profile, uint Mode);

	public delegate LongBool TFNDlgProc([HWND()] uint p1, uint p2, int p3, int p4);

	public delegate LongBool TFNDrawStateProc([HDC()] uint hdc, int lData, int wData, int cx, int cy);

	public delegate int TFNEditWordBreakProc(string lpch, int ichCurrent, int cch, int code);

	public delegate int TFNEnhMFEnumProc([HDC()] uint DC, ref tagHANDLETABLE p2, ref tagENHMETARECORD p3, int p4, int p5);

	public delegate uint TFNExportFunc(nint pbData, nint pvCallbackContext, uint ulLength);

	public delegate nint TFNFiberStartRoutine(nint lpFiberParameter);

	public delegate int TFNGObjEnumProc(nint lpvoid, int lparam);

	/// <summary>
	/// The StringBuilder is marshalled as a writable buffer, and its contents are copied back after
	/// the callback returns.
	/// </summary>
	public delegate uint TFNGetProfilePath(string pszUsername, StringBuilder pszBuffer, uint cbBuffer);

	public delegate LongBool TFNGrayStringProc([HDC()] uint DC, int p2, int p3);

	public delegate LongBool TFNHandlerRoutine(uint CtrlType);

	public delegate int TFNHookProc(int code, int wparam, int lparam);

	public delegate int TFNICMEnumProc(string p1, int p2);

	public delegate uint TFNImportFunc(nint pbData, nint pvCallbackContext, uint ulLength);

	public delegate void TFNLineDDAProc(int p1, int p2, int lparam);

	public delegate int TFNLocaleEnumProc(nint p1);

	public delegate int TFNMFEnumProc([HDC()] uint DC, ref tagHANDLETABLE p2, ref tagMETARECORD p3, int p4, int p5);

	/// <summary>
	/// lparam is nint here, so pointer values keep their full width on 64-bit, unlike the int
	/// lparam of TFNHookProc.
	/// </summary>
	public delegate int TFNMsgHookProc(int code, int wparam, nint lparam);

	public delegate LongBool TFNNameEnumProc(string p1, int p2);

	public delegate int TFNOldFontEnumProc(ref tagLOGFONT logfont, ref tagTEXTMETRIC textmetric, uint dword, int lparam);

	/// <summary>
	/// The A and W variants differ from TFNOldFontEnumProc only in their font and metric struct
	/// types.
	/// </summary>
	public delegate int TFNOldFontEnumProcA(ref tagLOGFONTA logfont, ref tagTEXTMETRICA textmetric, uint dword, int lparam);

	public delegate int TFNOldFontEnumProcW(ref tagLOGFONTW logfont, ref tagTEXTMETRICW textmetric, uint dword, int lparam);

	public delegate LongBool TFNProcessPolicies(string pszPath, string pszUsername, string pszComputerName, uint dwFlags);

	/// <summary>
	/// File and byte counts are long, so sizes beyond 4 GB are carried whole.
	/// </summary>
	public delegate uint TFNProgressRoutine(long TotalFileSize, long TotalBytesTransferred, long StreamSize, long StreamBytesTransferred, uint dwStreamNumber, uint dwCallbackReason, int hSourceFile, int hDestinationFile, nint lpData);

	public delegate LongBool TFNPropEnumProc([HWND()] uint p1, string p2, int p3);

	public delegate LongBool TFNPropEnumProcEx([HWND()] uint p1, string p2, int p3, uint p4);

	public delegate uint TFNQueryHandler(nint keycontext, ref val_context val_list, uint num_vals, nint outputbuffer, ref uint total_outlen, uint input_blen);

	public delegate uint TFNReconcileProfile(string pszCentralFile, string pszLocalFile, uint dwFlags);

	public delegate void TFNSendAsyncProc([HWND()] uint p1, uint p2, uint p3, int p4);

	public delegate uint TFNThreadStartRoutine(nint lpThreadParameter);

	public delegate int TFNTimeFmtEnumProc(nint p1);

	public delegate void TFNTimerAPCRoutine(nint lpArgToCompletionRoutine, uint dwTimerLowValue, uint dwTimerHighValue);

	public delegate void TFNTimerProc([HWND()] uint p1, uint p2, uint p3, uint p4);

	public delegate int TFNTopLevelExceptionFilter(ref _EXCEPTION_POINTERS ExceptionInfo);

	public delegate void TFNWinEventProc(int hWinEventHook, uint @event, [HWND()] uint hwnd, int idObject, int idChild, uint idEventThread, uint dwmsEventTime);

	public delegate LongBool TFNWndEnumProc([HWND()] uint p1, int p2);

	public delegate int TFNWndProc([HWND()] uint p1, uint p2, int p3, int p4);

	/// <summary>
	/// Internal; it names the element ordinals that TOwnerDrawState turns into bits.
	/// </summary>
	internal enum TOwnerDrawStateElement : byte
	{
		odSelected = 0,
		odGrayed = 1,
		odDisabled = 2,
		odChecked = 3,
		odFocused = 4,
		odDefault = 5,
		odHotLight = 6,
		odInactive = 7,
		odNoAccel = 8,
		odNoFocusRect = 9,
		odReserved1 = 10,
		odReserved2 = 11,
		odComboBoxEdit = 12,
	}

	/// <summary>
	/// The reserved elements keep later ordinals in place, so odComboBoxEdit, ordinal 12, is 4096;
	/// thirteen bits exceed a byte, hence ushort.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TOwnerDrawStateElement))]
	public enum TOwnerDrawState : ushort
	{
		odSelected = 1,
		odGrayed = 2,
		odDisabled = 4,
		odChecked = 8,
		odFocused = 16,
		odDefault = 32,
		odHotLight = 64,
		odInactive = 128,
		odNoAccel = 256,
		odNoFocusRect = 512,
		odReserved1 = 1024,
		odReserved2 = 2048,
		odComboBoxEdit = 4096,
	}

	public delegate void TPRMsgBoxCallback(ref tagHELPINFO lpHelpInfo);

	public delegate void TPROverlappedCompletionRoutine(uint dwErrorCode, uint dwNumberOfBytesTransfered, _OVERLAPPED lpOverlapped);

	public enum TSecurityImpersonationLevel : byte
	{
		SecurityAnonymous = 0,
		SecurityIdentification = 1,
		SecurityImpersonation = 2,
		SecurityDelegation = 3,
	}

	/// <summary>
	/// Same shape as TFNThreadStartRoutine, except that the result is int rather than uint.
	/// </summary>
	public delegate int TThreadStartRoutine(nint lpThreadParameter);

	/// <summary>
	/// TokenICPad fills ordinal 0 so that TokenUser is 1, matching the Windows numbering.
	/// </summary>
	public enum TTokenInformationClass : byte
	{
		TokenICPad = 0,
		TokenUser = 1,
		TokenGroups = 2,
		TokenPrivileges = 3,
		TokenOwner = 4,
		TokenPrimaryGroup = 5,
		TokenDefaultDacl = 6,
		TokenSource = 7,
		TokenType = 8,
		TokenImpersonationLevel = 9,
		TokenStatistics = 10,
	}

	/// <summary>
	/// TokenTPad fills 0 so that TokenPrimary is 1, as in Windows.
	/// </summary>
	public enum TTokenType : byte
	{
		TokenTPad = 0,
		TokenPrimary = 1,
		TokenImpersonation = 2,
	}

	public enum _FINDEX_INFO_LEVELS : byte
	{
		FindExInfoStandard = 0,
		FindExInfoMaxInfoLevel = 1,
	}

	/// <summary>
	/// FindExSearchMaxSearchOp, 3, equals the number of operations before it and marks the end of
	/// the range.
	/// </summary>
	public enum _FINDEX_SEARCH_OPS : byte
	{
		FindExSearchNameMatch = 0,
		FindExSearchLimitToDirectories = 1,
		FindExSearchLimitToDevices = 2,
		FindExSearchMaxSearchOp = 3,
	}

	public enum _GET_FILEEX_INFO_LEVELS : byte
	{
		GetFileExInfoStandard = 0,
		GetFileExMaxInfoLevel = 1,
	}

}
