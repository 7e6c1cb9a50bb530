/*
 * Declares Windows callback signatures plus token, security and owner-draw enumerations that
 * interop code is typed against; nothing here runs. Parameters and returns tagged THandle are
 * nint, so they take the process's pointer width: 4 bytes in a 32-bit process and 8 in a 64-bit
 * one. Structures passed by ref with InAttribute are marshalled into the callback only, so a
 * callback's changes to them are not copied back. Several callbacks return Elrevia.Delphi.LongBool
 * rather than bool.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate Elrevia.Delphi.LongBool TFNHandlerRoutine(uint CtrlType);
    
    /// <summary>
    /// The return value is also tagged THandle, so it is pointer-sized like wparam and lparam.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    [return: THandle()]
    public delegate nint TFNHookProc(int code, [THandle()] nint wparam, [THandle()] nint lparam);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate int TFNICMEnumProc(string p1, [THandle()] nint p2);
    
    /// <summary>
    /// The data arrives as an nint address with a separate uint length, not as a managed array.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate uint TFNImportFunc(nint pbData, nint pvCallbackContext, uint ulLength);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate void TFNLineDDAProc(int p1, int p2, [THandle()] nint lparam);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate int TFNLocaleEnumProc(nint p1);
    
    /// <summary>
    /// Both p2 and p3 are in-only refs; the DC and p5 are handle-sized.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate int TFNMFEnumProc(
                [THandle()] nint DC, 
                [System.Runtime.InteropServices.InAttribute()] ref tagHANDLETABLE p2, 
                [System.Runtime.InteropServices.InAttribute()] ref tagMETARECORD p3, 
                int p4, 
                [THandle()] nint p5);
    
    /// <summary>
    /// This has the same signature as TFNHookProc, but delegate types with identical signatures are
    /// still distinct in C#, so an instance of one cannot be assigned to the other without wrapping
    /// it.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    [return: THandle()]
    public delegate nint TFNMsgHookProc(int code, [THandle()] nint wparam, [THandle()] nint lparam);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate Elrevia.Delphi.LongBool TFNNameEnumProc(string p1, [THandle()] nint p2);
    
    /// <summary>
    /// The A and W variants below differ only in taking tagLOGFONTA and tagTEXTMETRICA or
    /// tagLOGFONTW and tagTEXTMETRICW. In all three, both structures are in-only refs.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate int TFNOldFontEnumProc(
                [System.Runtime.InteropServices.InAttribute()] 
                ref tagLOGFONT logfont, 
                [System.Runtime.InteropServices.InAttribute()] 
                ref tagTEXTMETRIC textmetric, 
                uint dword, 
                [THandle()] nint lparam);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate int TFNOldFontEnumProcA(
                [System.Runtime.InteropServices.InAttribute()] 
                ref tagLOGFONTA logfont, 
                [System.Runtime.InteropServices.InAttribute()] 
                ref tagTEXTMETRICA textmetric, 
                uint dword, 
                [THandle()] nint lparam);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate int TFNOldFontEnumProcW(
                [System.Runtime.InteropServices.InAttribute()] 
                ref tagLOGFONTW logfont, 
                [System.Runtime.InteropServices.InAttribute()] 
                ref tagTEXTMETRICW textmetric, 
                uint dword, 
                [THandle()] nint lparam);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate Elrevia.Delphi.LongBool TFNProcessPolicies(string pszPath, string pszUsername, string pszComputerName, uint dwFlags);
    
    /// <summary>
    /// The sizes and counts are long, so values above 4 GB fit. The two file handles are tagged
    /// THandle, while lpData is a plain nint.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate uint TFNProgressRoutine(
                long TotalFileSize, 
                long TotalBytesTransferred, 
                long StreamSize, 
                long StreamBytesTransferred, 
                uint dwStreamNumber, 
                uint dwCallbackReason, 
                [THandle()] nint hSourceFile, 
                [THandle()] nint hDestinationFile, 
                nint lpData);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate Elrevia.Delphi.LongBool TFNPropEnumProc([THandle()] nint p1, string p2, [THandle()] nint p3);
    
    /// <summary>
    /// This matches TFNPropEnumProc except for a fourth handle-sized parameter.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate Elrevia.Delphi.LongBool TFNPropEnumProcEx([THandle()] nint p1, string p2, [THandle()] nint p3, [THandle()] nint p4);
    
    /// <summary>
    /// val_list is an in-only ref, while total_outlen is a plain ref, so a value the callback
    /// writes to it reaches the caller.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate uint TFNQueryHandler(
                nint keycontext, 
                [System.Runtime.InteropServices.InAttribute()] 
                ref val_context val_list, 
                uint num_vals, 
                nint outputbuffer, 
                ref uint total_outlen, 
                uint input_blen);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate uint TFNReconcileProfile(string pszCentralFile, string pszLocalFile, uint dwFlags);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate void TFNSendAsyncProc([THandle()] nint p1, uint p2, [THandle()] nint p3, [THandle()] nint p4);
    
    /// <summary>
    /// Compared with TThreadStartRoutine below, this takes the same nint but returns uint instead
    /// of int.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate uint TFNThreadStartRoutine(nint lpThreadParameter);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate int TFNTimeFmtEnumProc(nint p1);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate void TFNTimerAPCRoutine(nint lpArgToCompletionRoutine, uint dwTimerLowValue, uint dwTimerHighValue);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate void TFNTimerProc([THandle()] nint p1, uint p2, [THandle()] nint p3, uint p4);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate int TFNTopLevelExceptionFilter(
                [System.Runtime.InteropServices.InAttribute()] 
                ref _EXCEPTION_POINTERS ExceptionInfo);
    
    /// <summary>
    /// The @ prefix lets the C# keyword event serve as a parameter name; the parameter's name is
    /// simply event.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate void TFNWinEventProc(
                [THandle()] nint hWinEventHook, 
                uint @event, 
                [THandle()] nint hwnd, 
                int idObject, 
                int idChild, 
                uint idEventThread, 
                uint dwmsEventTime);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate Elrevia.Delphi.LongBool TFNWndEnumProc([THandle()] nint p1, [THandle()] nint p2);
    
    /// <summary>
    /// All four parameters and the result are pointer-sized except p2, which is a uint.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    [return: THandle()]
    public delegate nint TFNWndProc([THandle()] nint p1, uint p2, [THandle()] nint p3, [THandle()] nint p4);
    
    /// <summary>
    /// hwndDlg and the result are tagged THandle, but lParam is a plain nint.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    [return: THandle()]
    public delegate nint TPropertySheetCallback([THandle()] nint hwndDlg, uint uMsg, nint lParam);
    
    /// <summary>
    /// There are thirteen single bits up to odComboBoxEdit = 4096, so the type needs a ushort. For
    /// example, odSelected | odFocused = 17.
    /// </summary>
    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [TUnitName("Elrevia.Vcl.Windows")]
    [TSetElementType(typeof(TOwnerDrawStateItem))]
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
    
    /// <summary>
    /// Unlike the in-only refs above, lpHelpInfo carries no InAttribute.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate void TPRMsgBoxCallback(
                ref tagHELPINFO lpHelpInfo);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate void TPROverlappedCompletionRoutine(uint dwErrorCode, uint dwNumberOfBytesTransfered, _OVERLAPPED lpOverlapped);
    
    [TUnitName("Elrevia.Vcl.Windows")]
    public delegate int TThreadStartRoutine(nint lpThreadParameter);
    
    /// <summary>
    /// The levels run from SecurityAnonymous = 0 to SecurityDelegation = 3 in declaration order, so
    /// numeric comparison orders them as declared.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public enum TSecurityImpersonationLevel : uint
    {
        
        SecurityAnonymous = 0,
        
        SecurityIdentification = 1,
        
        SecurityImpersonation = 2,
        
        SecurityDelegation = 3,
    }
    
    /// <summary>
    /// Numbering starts at 1, so default(TTokenElevationType), which is 0, names no member.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public enum TTokenElevationType : uint
    {
        
        TokenElevationTypeDefault = 1,
        
        TokenElevationTypeFull = 2,
        
        TokenElevationTypeLimited = 3,
    }
    
    /// <summary>
    /// The values run from TokenUser = 1 to TokenLogonSid = 28 with no gaps. vMaxTokenInfoClass is
    /// 29, one past the last, and 0 names no member.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public enum TTokenInformationClass : uint
    {
        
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
        
        TokenRestrictedSids = 11,
        
        TokenSessionId = 12,
        
        TokenGroupsAndPrivileges = 13,
        
        TokenSessionReference = 14,
        
        TokenSandBoxInert = 15,
        
        TokenAuditPolicy = 16,
        
        TokenOrigin = 17,
        
        TokenElevationType = 18,
        
        TokenLinkedToken = 19,
        
        TokenElevation = 20,
        
        TokenHasRestrictions = 21,
        
        TokenAccessInformation = 22,
        
        TokenVirtualizationAllowed = 23,
        
        TokenVirtualizationEnabled = 24,
        
        TokenIntegrityLevel = 25,
        
        TokenUIAccess = 26,
        
        TokenMandatoryPolicy = 27,
        
        TokenLogonSid = 28,
        
        vMaxTokenInfoClass = 29,
    }
    
    /// <summary>
    /// TokenTPad = 0 makes default(TTokenType) a named member.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Windows")]
    public enum TTokenType : uint
    {
        
        TokenTPad = 0,
        
        TokenPrimary = 1,
        
        TokenImpersonation = 2,
    }
}
