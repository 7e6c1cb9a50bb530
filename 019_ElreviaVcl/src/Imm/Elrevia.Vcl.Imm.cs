/*
 * Declares the Win32 Input Method Manager entry points of imm32.dll, plus one user32 export, as
 * static P/Invoke methods on Unit, and collects the numeric constants those calls take as
 * selectors or return as flags and codes. Many functions come in three bindings: a CharSet.Auto
 * one under the plain name and explicit A and W ones, each of which must be given the matching
 * ANSI or Unicode structs and buffers. Input-context handles are passed as Int32, and window and
 * keyboard-layout handles as UInt32 marked with HWND or HKL attributes. The usual order is to get
 * or create a context, query or change composition, candidate and conversion state through it, and
 * then release or destroy that same context. The static constructor runs the class constructors of
 * the units this one depends on before its own setup finishes.
 */
using System;
using System.Text;

namespace Elrevia.Vcl.Imm
{
    public class Unit
    {
        /// <summary>
        /// First of a trio repeated throughout the class: the Auto form lets the runtime pick the
        /// character set, while the A and W forms fix it. Because ExactSpelling is left false, the
        /// runtime may bind a plain entry point name to the A or W export that matches the chosen
        /// set. The result is a keyboard-layout handle as UInt32, zero on failure. SetLastError
        /// lets Marshal.GetLastWin32Error read the failure code, but only if it is read before any
        /// other P/Invoke call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmInstallIME", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: Elrevia.Vcl.Windows.HKLAttribute()]
        public static extern System.UInt32 ImmInstallIME(System.String lpszIMEFileName, System.String lpszLayoutText);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmInstallIMEA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        [return: Elrevia.Vcl.Windows.HKLAttribute()]
        public static extern System.UInt32 ImmInstallIMEA(System.String lpszIMEFileName, System.String lpszLayoutText);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmInstallIMEW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        [return: Elrevia.Vcl.Windows.HKLAttribute()]
        public static extern System.UInt32 ImmInstallIMEW(System.String lpszIMEFileName, System.String lpszLayoutText);
        /// <summary>
        /// Returns the default IME window of hWnd as a UInt32 handle. CharSet has no effect on this
        /// call because no text crosses it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetDefaultIMEWnd", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        [return: Elrevia.Vcl.Windows.HWNDAttribute()]
        public static extern System.UInt32 ImmGetDefaultIMEWnd([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd);
        /// <summary>
        /// Copies the IME description into lpTStr and returns the number of characters copied. When
        /// uBufLen is 0 it returns the length needed without the terminator. The StringBuilder's
        /// capacity must be at least uBufLen, so a 12-character description needs a capacity and
        /// uBufLen of 13.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetDescription", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.UInt32 ImmGetDescription([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Text.StringBuilder lpTStr, System.UInt32 uBufLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetDescriptionA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmGetDescriptionA([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Text.StringBuilder lpTStr, System.UInt32 uBufLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetDescriptionW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.UInt32 ImmGetDescriptionW([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Text.StringBuilder lpTStr, System.UInt32 uBufLen);
        /// <summary>
        /// Works like ImmGetDescription but fills the buffer with the IME file name. The same rules
        /// hold: size the buffer first with uBufLen 0, then call again with the capacity set.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetIMEFileName", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.UInt32 ImmGetIMEFileName([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Text.StringBuilder lpTStr, System.UInt32 uBufLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetIMEFileNameA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmGetIMEFileNameA([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Text.StringBuilder lpTStr, System.UInt32 uBufLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetIMEFileNameW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.UInt32 ImmGetIMEFileNameW([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Text.StringBuilder lpTStr, System.UInt32 uBufLen);
        /// <summary>
        /// dWord takes one of the IGP_* selectors defined below. The returned bits mean different
        /// things per selector, for example IME_PROP_* for IGP_PROPERTY and UI_CAP_* for IGP_UI.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetProperty", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmGetProperty([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.UInt32 dWord);
        /// <summary>
        /// True only when the keyboard layout hKl is backed by an IME.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmIsIME", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmIsIME([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl);
        /// <summary>
        /// dWord is a hotkey ID from the IME_*HOTKEY_* constants below. The result is false when
        /// the ID is not defined for the current IME.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSimulateHotKey", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmSimulateHotKey([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.UInt32 dWord);

        /// <summary>
        /// Returns a new input-context handle as Int32, or 0 on failure. The caller owns this
        /// context and must free it with ImmDestroyContext once it is no longer associated with any
        /// window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmCreateContext", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Int32 ImmCreateContext();
        /// <summary>
        /// Only for contexts made by ImmCreateContext. A context from ImmGetContext is returned
        /// through ImmReleaseContext instead.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmDestroyContext", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmDestroyContext(System.Int32 hImc);
        /// <summary>
        /// Returns the context associated with hWnd, or 0 if the window has none. Each successful
        /// call must be matched by ImmReleaseContext with the same hWnd and handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetContext", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Int32 ImmGetContext([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmReleaseContext", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmReleaseContext([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.Int32 hImc);
        /// <summary>
        /// Puts hImc on hWnd and returns the context that was there before. Passing 0 turns off IME
        /// input for the window. The returned handle should be reassociated before a created
        /// context is destroyed, otherwise the window is left pointing at a freed context.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmAssociateContext", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Int32 ImmAssociateContext([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.Int32 hImc);
        /// <summary>
        /// StringBuilder overload, used for text selectors such as GCS_COMPSTR and GCS_RESULTSTR.
        /// The W forms count dwBufLen and the result in bytes, not characters, so a result of 10 is
        /// 5 UTF-16 characters. With dwBufLen 0 the call returns the size needed. A negative result
        /// is IMM_ERROR_NODATA or IMM_ERROR_GENERAL, which is why the return type is signed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCompositionString", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Int32 ImmGetCompositionString(System.Int32 hImc, System.UInt32 dWord1, System.Text.StringBuilder lpBuf, System.UInt32 dwBufLen);
        /// <summary>
        /// Byte-array overload for binary selectors. GCS_COMPATTR gives one ATTR_* byte per
        /// character. GCS_COMPCLAUSE gives 32-bit clause offsets, so three clauses produce four
        /// offsets, or 16 bytes. The Out attribute copies the native data back into the array.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCompositionString", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Int32 ImmGetCompositionString(System.Int32 hImc, System.UInt32 dWord1, [System.Runtime.InteropServices.OutAttribute()] System.Byte[] lpBuf, System.UInt32 dwBufLen);
        /// <summary>
        /// Raw pointer overload: the caller allocates and frees the unmanaged buffer. IntPtr.Zero
        /// with dwBufLen 0 asks only for the required size. For GCS_CURSORPOS the position is the
        /// return value and no buffer is needed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCompositionString", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Int32 ImmGetCompositionString(System.Int32 hImc, System.UInt32 dWord1, System.IntPtr lpBuf, System.UInt32 dwBufLen);
        /// <summary>
        /// ANSI form: lengths are in bytes of the ANSI code page, so a double-byte character counts
        /// as 2.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCompositionStringA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Int32 ImmGetCompositionStringA(System.Int32 hImc, System.UInt32 dWord1, System.Text.StringBuilder lpBuf, System.UInt32 dwBufLen);
        /// <summary>
        /// Unicode form: lengths are in bytes of UTF-16, so halve them to size the StringBuilder in
        /// characters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCompositionStringW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.Int32 ImmGetCompositionStringW(System.Int32 hImc, System.UInt32 dWord1, System.Text.StringBuilder lpBuf, System.UInt32 dwBufLen);
        /// <summary>
        /// dwIndex is an SCS_* action. dwCompLen and dwReadLen give the byte lengths of lpComp and
        /// lpRead.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetCompositionString", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Boolean ImmSetCompositionString(System.Int32 hImc, System.UInt32 dwIndex, System.String lpComp, System.UInt32 dwCompLen, System.String lpRead, System.UInt32 dwReadLen);
        /// <summary>
        /// Byte-array overload, needed when SCS_CHANGEATTR or SCS_CHANGECLAUSE passes attribute or
        /// clause data instead of text. The In attribute marshals the arrays one way only.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetCompositionString", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Boolean ImmSetCompositionString(System.Int32 hImc, System.UInt32 dwIndex, [System.Runtime.InteropServices.InAttribute()] System.Byte[] lpComp, System.UInt32 dwCompLen, [System.Runtime.InteropServices.InAttribute()] System.Byte[] lpRead, System.UInt32 dwReadLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetCompositionStringA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmSetCompositionStringA(System.Int32 hImc, System.UInt32 dwIndex, System.String lpComp, System.UInt32 dwCompLen, System.String lpRead, System.UInt32 dwReadLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetCompositionStringW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.Boolean ImmSetCompositionStringW(System.Int32 hImc, System.UInt32 dwIndex, System.String lpComp, System.UInt32 dwCompLen, System.String lpRead, System.UInt32 dwReadLen);
        /// <summary>
        /// The return value is the total byte size needed to hold every candidate list. ListCount
        /// receives how many lists there are, and each list is then read by index with
        /// ImmGetCandidateList.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCandidateListCount", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.UInt32 ImmGetCandidateListCount(System.Int32 hImc, [System.Runtime.InteropServices.OutAttribute()] out System.UInt32 ListCount);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCandidateListCountA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmGetCandidateListCountA(System.Int32 hImc, [System.Runtime.InteropServices.OutAttribute()] out System.UInt32 ListCount);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCandidateListCountW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.UInt32 ImmGetCandidateListCountW(System.Int32 hImc, [System.Runtime.InteropServices.OutAttribute()] out System.UInt32 ListCount);
        /// <summary>
        /// deIndex is a zero-based list index below the ListCount reported above. With dwBufLen 0
        /// the call returns the size needed. The result is written into the out structure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCandidateList", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.UInt32 ImmGetCandidateList(System.Int32 hImc, System.UInt32 deIndex, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagCANDIDATELIST lpCandidateList, System.UInt32 dwBufLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCandidateListA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmGetCandidateListA(System.Int32 hImc, System.UInt32 deIndex, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagCANDIDATELIST lpCandidateList, System.UInt32 dwBufLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCandidateListW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.UInt32 ImmGetCandidateListW(System.Int32 hImc, System.UInt32 deIndex, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagCANDIDATELIST lpCandidateList, System.UInt32 dwBufLen);
        /// <summary>
        /// dwIndex is a GGL_* selector. For GGL_LEVEL and GGL_INDEX the answer is the return value
        /// itself, a GL_LEVEL_* or GL_ID_* code. For GGL_STRING and GGL_PRIVATE the buffer is
        /// filled, again sized first with dwBufLen 0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetGuideLine", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.UInt32 ImmGetGuideLine(System.Int32 hImc, System.UInt32 dwIndex, System.Text.StringBuilder lpBuf, System.UInt32 dwBufLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetGuideLineA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmGetGuideLineA(System.Int32 hImc, System.UInt32 dwIndex, System.Text.StringBuilder lpBuf, System.UInt32 dwBufLen);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetGuideLineW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.UInt32 ImmGetGuideLineW(System.Int32 hImc, System.UInt32 dwIndex, System.Text.StringBuilder lpBuf, System.UInt32 dwBufLen);
        /// <summary>
        /// Conversion receives IME_CMODE_* bits and Sentence receives IME_SMODE_* bits. The same
        /// pair of values can be written back with ImmSetConversionStatus.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetConversionStatus", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmGetConversionStatus(System.Int32 hImc, [System.Runtime.InteropServices.OutAttribute()] out System.UInt32 Conversion, [System.Runtime.InteropServices.OutAttribute()] out System.UInt32 Sentence);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetConversionStatus", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmSetConversionStatus(System.Int32 hImc, System.UInt32 Conversion, System.UInt32 Sentence);
        /// <summary>
        /// True when the IME is open, meaning it is converting input for this context.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetOpenStatus", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmGetOpenStatus(System.Int32 hImc);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetOpenStatus", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmSetOpenStatus(System.Int32 hImc, System.Boolean fOpen);
        /// <summary>
        /// The out structure must match the character set of the entry point: tagLOGFONT for Auto,
        /// tagLOGFONTA for A and tagLOGFONTW for W.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCompositionFont", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Boolean ImmGetCompositionFont(System.Int32 hImc, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Windows.tagLOGFONT lpLogfont);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCompositionFontA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmGetCompositionFontA(System.Int32 hImc, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Windows.tagLOGFONTA lpLogfont);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCompositionFontW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.Boolean ImmGetCompositionFontW(System.Int32 hImc, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Windows.tagLOGFONTW lpLogfont);
        /// <summary>
        /// The ref In parameter is marshaled to native code only, so nothing the callee writes into
        /// the font reaches the caller's copy.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetCompositionFont", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Boolean ImmSetCompositionFont(System.Int32 hImc, [System.Runtime.InteropServices.InAttribute()] ref Elrevia.Vcl.Windows.tagLOGFONT lpLogfont);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetCompositionFontA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmSetCompositionFontA(System.Int32 hImc, [System.Runtime.InteropServices.InAttribute()] ref Elrevia.Vcl.Windows.tagLOGFONTA lpLogfont);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetCompositionFontW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.Boolean ImmSetCompositionFontW(System.Int32 hImc, [System.Runtime.InteropServices.InAttribute()] ref Elrevia.Vcl.Windows.tagLOGFONTW lpLogfont);
        /// <summary>
        /// Overload for IME_CONFIG_REGISTERWORD, where lpData carries the word to register. For
        /// other IME_CONFIG_* modes, use the IntPtr overload below.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmConfigureIME", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Boolean ImmConfigureIME([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, [Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.UInt32 dwMode, [System.Runtime.InteropServices.InAttribute()] ref Elrevia.Vcl.Imm.tagREGISTERWORD lpData);
        /// <summary>
        /// IntPtr overload for IME_CONFIG_GENERAL and IME_CONFIG_SELECTDICTIONARY, which take no
        /// data structure; IntPtr.Zero is passed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmConfigureIME", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Boolean ImmConfigureIME([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, [Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.UInt32 dwMode, System.IntPtr lpData);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmConfigureIMEA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmConfigureIMEA([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, [Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.UInt32 dwMode, [System.Runtime.InteropServices.InAttribute()] ref Elrevia.Vcl.Imm.tagREGISTERWORD lpData);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmConfigureIMEW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.Boolean ImmConfigureIMEW([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, [Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.UInt32 dwMode, [System.Runtime.InteropServices.InAttribute()] ref Elrevia.Vcl.Imm.tagREGISTERWORD lpData);

        /// <summary>
        /// uEscape is an IME_ESC_* code, and lpData points to memory whose layout depends on that
        /// code. The caller owns that memory for the length of the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmEscape", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Int32 ImmEscape([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Int32 hImc, System.UInt32 uEscape, System.IntPtr lpData);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmEscapeA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Int32 ImmEscapeA([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Int32 hImc, System.UInt32 uEscape, System.IntPtr lpData);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmEscapeW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.Int32 ImmEscapeW([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Int32 hImc, System.UInt32 uEscape, System.IntPtr lpData);
        /// <summary>
        /// uFlag is a GCL_* mode that chooses forward or reverse conversion of lpSrc. With dwBufLen
        /// 0 the call returns the size needed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetConversionList", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.UInt32 ImmGetConversionList([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Int32 hImc, System.String lpSrc, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagCANDIDATELIST lpDst, System.UInt32 dwBufLen, System.UInt32 uFlag);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetConversionListA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmGetConversionListA([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Int32 hImc, System.String lpSrc, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagCANDIDATELIST lpDst, System.UInt32 dwBufLen, System.UInt32 uFlag);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetConversionListW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.UInt32 ImmGetConversionListW([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.Int32 hImc, System.String lpSrc, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagCANDIDATELIST lpDst, System.UInt32 dwBufLen, System.UInt32 uFlag);
        /// <summary>
        /// dwAction is an NI_* code. For NI_COMPOSITIONSTR, dwIndex takes a CPS_* value such as
        /// CPS_COMPLETE.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmNotifyIME", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmNotifyIME(System.Int32 hImc, System.UInt32 dwAction, System.UInt32 dwIndex, System.UInt32 dwValue);
        /// <summary>
        /// Reads the status window position into a TPoint.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetStatusWindowPos", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmGetStatusWindowPos(System.Int32 hImc, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Types.TPoint lpPoint);
        /// <summary>
        /// Writes the status window position from a TPoint. ImmGetStatusWindowPos above reads it
        /// back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetStatusWindowPos", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmSetStatusWindowPos(System.Int32 hImc, [System.Runtime.InteropServices.InAttribute()] ref Elrevia.Vcl.Types.TPoint lpPoint);
        /// <summary>
        /// The dwStyle of the form structure uses the CFS_* values below. CFS_DEFAULT leaves
        /// placement to the IME.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCompositionWindow", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmGetCompositionWindow(System.Int32 hImc, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagCOMPOSITIONFORM lpCompForm);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetCompositionWindow", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmSetCompositionWindow(System.Int32 hImc, [System.Runtime.InteropServices.InAttribute()] ref Elrevia.Vcl.Imm.tagCOMPOSITIONFORM lpCompForm);
        /// <summary>
        /// The value in dwBufLen reaches the Win32 call as its index argument. It selects one of
        /// the candidate windows, 0 to 3, rather than giving a buffer size.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetCandidateWindow", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmGetCandidateWindow(System.Int32 hImc, System.UInt32 dwBufLen, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagCANDIDATEFORM lpCandidate);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmSetCandidateWindow", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmSetCandidateWindow(System.Int32 hImc, [System.Runtime.InteropServices.InAttribute()] ref Elrevia.Vcl.Imm.tagCANDIDATEFORM lpCandidate);
        /// <summary>
        /// Passes an IME UI message to hWnd and returns true when the message belonged to the IME
        /// UI.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmIsUIMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Boolean ImmIsUIMessage([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.UInt32 msg, System.Int32 wParam, System.Int32 lParam);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmIsUIMessageA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmIsUIMessageA([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.UInt32 msg, System.Int32 wParam, System.Int32 lParam);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmIsUIMessageW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.Boolean ImmIsUIMessageW([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd, System.UInt32 msg, System.Int32 wParam, System.Int32 lParam);
        /// <summary>
        /// When a key message carries VK_PROCESSKEY, this returns the virtual key that was typed
        /// before the IME took it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetVirtualKey", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmGetVirtualKey([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hWnd);
        /// <summary>
        /// dwStyle is an IME_REGWORD_STYLE_* value. lpszReading is the reading and lpszRegister is
        /// the string stored under it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmRegisterWord", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Boolean ImmRegisterWord([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.String lpszReading, System.UInt32 dwStyle, System.String lpszRegister);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmRegisterWordA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmRegisterWordA([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.String lpszReading, System.UInt32 dwStyle, System.String lpszRegister);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmRegisterWordW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.Boolean ImmRegisterWordW([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.String lpszReading, System.UInt32 dwStyle, System.String lpszRegister);
        /// <summary>
        /// Mirrors ImmRegisterWord. The reading, style and string must match an existing entry for
        /// it to be removed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmUnregisterWord", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.Boolean ImmUnregisterWord([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.String lpszReading, System.UInt32 dwStyle, System.String lpszUnregister);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmUnregisterWordA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean ImmUnregisterWordA([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.String lpszReading, System.UInt32 dwStyle, System.String lpszUnregister);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmUnregisterWordW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.Boolean ImmUnregisterWordW([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.String lpszReading, System.UInt32 dwStyle, System.String lpszUnregister);
        /// <summary>
        /// nItem is how many STYLEBUF entries the out target can hold. With 0 the call returns how
        /// many styles the IME supports. The A and W forms need the tagSTYLEBUFA and tagSTYLEBUFW
        /// structures.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetRegisterWordStyle", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.UInt32 ImmGetRegisterWordStyle([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.UInt32 nItem, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagSTYLEBUF lpStyleBuf);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetRegisterWordStyleA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmGetRegisterWordStyleA([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.UInt32 nItem, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagSTYLEBUFA lpStyleBuf);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmGetRegisterWordStyleW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.UInt32 ImmGetRegisterWordStyleW([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, System.UInt32 nItem, [System.Runtime.InteropServices.OutAttribute()] out Elrevia.Vcl.Imm.tagSTYLEBUFW lpStyleBuf);
        /// <summary>
        /// Calls lpfnEnumProc once for each entry matching the reading, style and string filters,
        /// and returns the last value the callback gave. The callback runs synchronously inside
        /// this call, so the delegate only has to stay alive until the call returns. lpData is
        /// handed to the callback unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmEnumRegisterWord", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern System.UInt32 ImmEnumRegisterWord([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, Elrevia.Vcl.Imm.RegisterWordEnumProc lpfnEnumProc, System.String lpszReading, System.UInt32 dwStyle, System.String lpszRegister, System.IntPtr lpData);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmEnumRegisterWordA", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.UInt32 ImmEnumRegisterWordA([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, Elrevia.Vcl.Imm.RegisterWordEnumProcA lpfnEnumProc, System.String lpszReading, System.UInt32 dwStyle, System.String lpszRegister, System.IntPtr lpData);
        [System.Runtime.InteropServices.DllImport("imm32.dll", EntryPoint = "ImmEnumRegisterWordW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        public static extern System.UInt32 ImmEnumRegisterWordW([Elrevia.Vcl.Windows.HKLAttribute()] System.UInt32 hKl, Elrevia.Vcl.Imm.RegisterWordEnumProcW lpfnEnumProc, System.String lpszReading, System.UInt32 dwStyle, System.String lpszRegister, System.IntPtr lpData);
        /// <summary>
        /// The only user32 import here. It takes the enable flag as a Delphi-style LongBool rather
        /// than a Boolean.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "WINNLSEnableIME", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        public static extern System.Boolean WINNLSEnableIME([Elrevia.Vcl.Windows.HWNDAttribute()] System.UInt32 hwnd, Elrevia.Delphi.LongBool @bool);
        /// <summary>
        /// 0xE5: a key message with this code was taken by the IME, and ImmGetVirtualKey recovers
        /// the original key.
        /// </summary>
        public const System.Byte VK_PROCESSKEY = 229;
        /// <summary>
        /// Length of the description field in a STYLEBUF entry.
        /// </summary>
        public const System.Byte STYLE_DESCRIPTION_SIZE = 32;
        /// <summary>
        /// Each constant is typed as the smallest of Byte, UInt16 or UInt32 that holds its value.
        /// Mixing them with | gives an int under C# promotion rules, so a cast to UInt32 is needed
        /// before passing the result as a dWord argument.
        /// </summary>
        public const System.UInt16 WM_CONVERTREQUESTEX = 264;
        /// <summary>
        /// 0x10D, 0x10E and 0x10F bracket a composition: start, end, and the updates in between,
        /// whose lParam carries GCS_* bits.
        /// </summary>
        public const System.UInt16 WM_IME_STARTCOMPOSITION = 269;
        public const System.UInt16 WM_IME_ENDCOMPOSITION = 270;
        public const System.UInt16 WM_IME_COMPOSITION = 271;
        /// <summary>
        /// Same value as WM_IME_COMPOSITION, since it marks the last message of that block.
        /// </summary>
        public const System.UInt16 WM_IME_KEYLAST = 271;
        /// <summary>
        /// 0x281 onward. Unlike the block above, these message numbers are not contiguous up to
        /// WM_IME_KEYDOWN at 0x290.
        /// </summary>
        public const System.UInt16 WM_IME_SETCONTEXT = 641;
        public const System.UInt16 WM_IME_NOTIFY = 642;
        public const System.UInt16 WM_IME_CONTROL = 643;
        public const System.UInt16 WM_IME_COMPOSITIONFULL = 644;
        public const System.UInt16 WM_IME_SELECT = 645;
        public const System.UInt16 WM_IME_CHAR = 646;
        public const System.UInt16 WM_IME_KEYDOWN = 656;
        public const System.UInt16 WM_IME_KEYUP = 657;
        /// <summary>
        /// Commands sent as the wParam of WM_IME_CONTROL. Each get/set pair differs by 1.
        /// </summary>
        public const System.Byte IMC_GETCANDIDATEPOS = 7;
        public const System.Byte IMC_SETCANDIDATEPOS = 8;
        public const System.Byte IMC_GETCOMPOSITIONFONT = 9;
        public const System.Byte IMC_SETCOMPOSITIONFONT = 10;
        public const System.Byte IMC_GETCOMPOSITIONWINDOW = 11;
        public const System.Byte IMC_SETCOMPOSITIONWINDOW = 12;
        public const System.Byte IMC_GETSTATUSWINDOWPOS = 15;
        public const System.Byte IMC_SETSTATUSWINDOWPOS = 16;
        /// <summary>
        /// Commands to close and open the status window. They sit outside the 7 to 16 block above.
        /// </summary>
        public const System.Byte IMC_CLOSESTATUSWINDOW = 33;
        public const System.Byte IMC_OPENSTATUSWINDOW = 34;
        /// <summary>
        /// NI_* actions for ImmNotifyIME, numbered 16 to 23.
        /// </summary>
        public const System.Byte NI_OPENCANDIDATE = 16;
        public const System.Byte NI_CLOSECANDIDATE = 17;
        public const System.Byte NI_SELECTCANDIDATESTR = 18;
        public const System.Byte NI_CHANGECANDIDATELIST = 19;
        public const System.Byte NI_FINALIZECONVERSIONRESULT = 20;
        public const System.Byte NI_COMPOSITIONSTR = 21;
        public const System.Byte NI_SETCANDIDATE_PAGESTART = 22;
        public const System.Byte NI_SETCANDIDATE_PAGESIZE = 23;
        /// <summary>
        /// ISC_* bits go in the lParam of WM_IME_SETCONTEXT. The low four bits each show one
        /// candidate window, and this constant is the first of them.
        /// </summary>
        public const System.Byte ISC_SHOWUICANDIDATEWINDOW = 1;
        /// <summary>
        /// Bit 31 (0x80000000), which is why it needs UInt32.
        /// </summary>
        public const System.UInt32 ISC_SHOWUICOMPOSITIONWINDOW = 2147483648;
        /// <summary>
        /// This is bit 30 (0x40000000), so this flag does not fit in a Byte.
        /// </summary>
        public const System.UInt32 ISC_SHOWUIGUIDELINE = 1073741824;
        /// <summary>
        /// 15 sets all four candidate-window bits, 1|2|4|8.
        /// </summary>
        public const System.Byte ISC_SHOWUIALLCANDIDATEWINDOW = 15;
        /// <summary>
        /// 0xC000000F = ISC_SHOWUICOMPOSITIONWINDOW | ISC_SHOWUIGUIDELINE |
        /// ISC_SHOWUIALLCANDIDATEWINDOW, that is 2147483648 + 1073741824 + 15.
        /// </summary>
        public const System.UInt32 ISC_SHOWUIALL = 3221225487;
        /// <summary>
        /// CPS_* values go in dwIndex of ImmNotifyIME when the action is NI_COMPOSITIONSTR.
        /// </summary>
        public const System.Byte CPS_COMPLETE = 1;
        public const System.Byte CPS_CONVERT = 2;
        public const System.Byte CPS_REVERT = 3;
        public const System.Byte CPS_CANCEL = 4;
        /// <summary>
        /// MOD_* bits combine into a hotkey's modifier mask. The left, right, key-up and ignore
        /// flags sit in the high byte of the low word.
        /// </summary>
        public const System.Byte MOD_ALT = 1;
        public const System.Byte MOD_CONTROL = 2;
        public const System.Byte MOD_SHIFT = 4;
        public const System.UInt16 MOD_LEFT = 32768;
        public const System.UInt16 MOD_RIGHT = 16384;
        public const System.UInt16 MOD_ON_KEYUP = 2048;
        public const System.UInt16 MOD_IGNORE_ALL_MODIFIER = 1024;
        /// <summary>
        /// Hotkey IDs grouped by prefix. Each group starts at its own multiple of 16: 16, 48, 80,
        /// 112.
        /// </summary>
        public const System.Byte IME_CHOTKEY_IME_NONIME_TOGGLE = 16;
        public const System.Byte IME_CHOTKEY_SHAPE_TOGGLE = 17;
        public const System.Byte IME_CHOTKEY_SYMBOL_TOGGLE = 18;
        public const System.Byte IME_JHOTKEY_CLOSE_OPEN = 48;
        public const System.Byte IME_KHOTKEY_SHAPE_TOGGLE = 80;
        public const System.Byte IME_KHOTKEY_HANJACONVERT = 81;
        public const System.Byte IME_KHOTKEY_ENGLISH = 82;
        public const System.Byte IME_THOTKEY_IME_NONIME_TOGGLE = 112;
        public const System.Byte IME_THOTKEY_SHAPE_TOGGLE = 113;
        public const System.Byte IME_THOTKEY_SYMBOL_TOGGLE = 114;
        /// <summary>
        /// Direct-switch hotkey ID range, 256 to 287, which is 32 IDs.
        /// </summary>
        public const System.UInt16 IME_HOTKEY_DSWITCH_FIRST = 256;
        public const System.UInt16 IME_HOTKEY_DSWITCH_LAST = 287;
        /// <summary>
        /// Private hotkey range, 512 to 543. The three IME_ITHOTKEY_* IDs below take its first
        /// slots, so RESEND_RESULTSTR equals IME_HOTKEY_PRIVATE_FIRST.
        /// </summary>
        public const System.UInt16 IME_HOTKEY_PRIVATE_FIRST = 512;
        public const System.UInt16 IME_ITHOTKEY_RESEND_RESULTSTR = 512;
        public const System.UInt16 IME_ITHOTKEY_PREVIOUS_COMPOSITION = 513;
        public const System.UInt16 IME_ITHOTKEY_UISTYLE_TOGGLE = 514;
        public const System.UInt16 IME_HOTKEY_PRIVATE_LAST = 543;
        /// <summary>
        /// GCS_* bits select data in ImmGetCompositionString and flag which parts changed in a
        /// WM_IME_COMPOSITION lParam. 64 is not assigned among them.
        /// </summary>
        public const System.Byte GCS_COMPREADSTR = 1;
        public const System.Byte GCS_COMPREADATTR = 2;
        public const System.Byte GCS_COMPREADCLAUSE = 4;
        public const System.Byte GCS_COMPSTR = 8;
        public const System.Byte GCS_COMPATTR = 16;
        public const System.Byte GCS_COMPCLAUSE = 32;
        public const System.Byte GCS_CURSORPOS = 128;
        /// <summary>
        /// From here the values need UInt16. A combination such as GCS_COMPSTR | GCS_RESULTSTR is 8
        /// | 2048 = 2056.
        /// </summary>
        public const System.UInt16 GCS_DELTASTART = 256;
        public const System.UInt16 GCS_RESULTREADSTR = 512;
        public const System.UInt16 GCS_RESULTREADCLAUSE = 1024;
        public const System.UInt16 GCS_RESULTSTR = 2048;
        public const System.UInt16 GCS_RESULTCLAUSE = 4096;
        /// <summary>
        /// These also travel in the WM_IME_COMPOSITION lParam, beside the GCS_* bits, and do not
        /// overlap them.
        /// </summary>
        public const System.UInt16 CS_INSERTCHAR = 8192;
        public const System.UInt16 CS_NOMOVECARET = 16384;
        /// <summary>
        /// 196618 is 0x0003000A: the version number in the high word and the minor part in the low
        /// word. It is compared against the IGP_GETIMEVERSION result.
        /// </summary>
        public const System.UInt32 IMEVER_0310 = 196618;
        /// <summary>
        /// 0x00040000. It is the same number as IME_PROP_CANDLIST_START_FROM_1, so it is compared
        /// only against IGP_GETIMEVERSION results, never against property bits.
        /// </summary>
        public const System.UInt32 IMEVER_0400 = 262144;
        /// <summary>
        /// Bits from the high word returned by ImmGetProperty with IGP_PROPERTY.
        /// </summary>
        public const System.UInt32 IME_PROP_AT_CARET = 65536;
        public const System.UInt32 IME_PROP_SPECIAL_UI = 131072;
        public const System.UInt32 IME_PROP_CANDLIST_START_FROM_1 = 262144;
        public const System.UInt32 IME_PROP_UNICODE = 524288;
        /// <summary>
        /// UI_CAP_* bits come from IGP_UI, SCS_CAP_* from IGP_SETCOMPSTR and SELECT_CAP_* from
        /// IGP_SELECT.
        /// </summary>
        public const System.Byte UI_CAP_2700 = 1;
        public const System.Byte UI_CAP_ROT90 = 2;
        public const System.Byte UI_CAP_ROTANY = 4;
        public const System.Byte SCS_CAP_COMPSTR = 1;
        public const System.Byte SCS_CAP_MAKEREAD = 2;
        public const System.Byte SELECT_CAP_CONVERSION = 1;
        public const System.Byte SELECT_CAP_SENTENCE = 2;
        /// <summary>
        /// Selectors for the dwIndex of ImmGetGuideLine.
        /// </summary>
        public const System.Byte GGL_LEVEL = 1;
        public const System.Byte GGL_INDEX = 2;
        public const System.Byte GGL_STRING = 3;
        public const System.Byte GGL_PRIVATE = 4;
        /// <summary>
        /// Levels returned for GGL_LEVEL. 0 means there is no guideline to show.
        /// </summary>
        public const System.Byte GL_LEVEL_NOGUIDELINE = 0;
        public const System.Byte GL_LEVEL_FATAL = 1;
        public const System.Byte GL_LEVEL_ERROR = 2;
        public const System.Byte GL_LEVEL_WARNING = 3;
        public const System.Byte GL_LEVEL_INFORMATION = 4;
        /// <summary>
        /// Codes returned for GGL_INDEX. The tens digit in hex groups them: 0x0n module, 0x1n
        /// dictionary, 0x2n conversion and input.
        /// </summary>
        public const System.Byte GL_ID_UNKNOWN = 0;
        public const System.Byte GL_ID_NOMODULE = 1;
        public const System.Byte GL_ID_NODICTIONARY = 16;
        public const System.Byte GL_ID_CANNOTSAVE = 17;
        public const System.Byte GL_ID_NOCONVERT = 32;
        public const System.Byte GL_ID_TYPINGERROR = 33;
        public const System.Byte GL_ID_TOOMANYSTROKE = 34;
        public const System.Byte GL_ID_READINGCONFLICT = 35;
        public const System.Byte GL_ID_INPUTREADING = 36;
        public const System.Byte GL_ID_INPUTRADICAL = 37;
        public const System.Byte GL_ID_INPUTCODE = 38;
        public const System.Byte GL_ID_INPUTSYMBOL = 39;
        public const System.Byte GL_ID_CHOOSECANDIDATE = 40;
        public const System.Byte GL_ID_REVERSECONVERSION = 41;
        /// <summary>
        /// Codes from 32768 to 65535 belong to the IME itself, covering the whole upper half of the
        /// 16-bit range.
        /// </summary>
        public const System.UInt16 GL_ID_PRIVATE_FIRST = 32768;
        public const System.UInt16 GL_ID_PRIVATE_LAST = 65535;
        /// <summary>
        /// 4294967292 is 0xFFFFFFFC, which is -4 as an unsigned 32-bit value. It sits one step of 4
        /// below IGP_PROPERTY in the sequence 4, 8, 12, 16, 20, 24.
        /// </summary>
        public const System.UInt32 IGP_GETIMEVERSION = 4294967292;
        public const System.Byte IGP_PROPERTY = 4;
        public const System.Byte IGP_CONVERSION = 8;
        public const System.Byte IGP_SENTENCE = 12;
        public const System.Byte IGP_UI = 16;
        public const System.Byte IGP_SETCOMPSTR = 20;
        public const System.Byte IGP_SELECT = 24;
        /// <summary>
        /// Each SCS_* action is made of two GCS_* bits: SETSTR 9 = COMPREADSTR|COMPSTR (1|8),
        /// CHANGEATTR 18 = 2|16, CHANGECLAUSE 36 = 4|32.
        /// </summary>
        public const System.Byte SCS_SETSTR = 9;
        public const System.Byte SCS_CHANGEATTR = 18;
        public const System.Byte SCS_CHANGECLAUSE = 36;
        /// <summary>
        /// Values of the per-character bytes returned by GCS_COMPATTR. They are plain values, not
        /// bit flags.
        /// </summary>
        public const System.Byte ATTR_INPUT = 0;
        public const System.Byte ATTR_TARGET_CONVERTED = 1;
        public const System.Byte ATTR_CONVERTED = 2;
        public const System.Byte ATTR_TARGET_NOTCONVERTED = 3;
        public const System.Byte ATTR_INPUT_ERROR = 4;
        /// <summary>
        /// dwStyle bits for composition and candidate forms. CFS_DEFAULT 0 means no placement is
        /// requested.
        /// </summary>
        public const System.Byte CFS_DEFAULT = 0;
        public const System.Byte CFS_RECT = 1;
        public const System.Byte CFS_POINT = 2;
        public const System.Byte CFS_SCREEN = 4;
        public const System.Byte CFS_FORCE_POSITION = 32;
        public const System.Byte CFS_CANDIDATEPOS = 64;
        public const System.Byte CFS_EXCLUDE = 128;
        /// <summary>
        /// uFlag modes for ImmGetConversionList. These are plain values, not bits.
        /// </summary>
        public const System.Byte GCL_CONVERSION = 1;
        public const System.Byte GCL_REVERSECONVERSION = 2;
        public const System.Byte GCL_REVERSE_LENGTH = 3;
        /// <summary>
        /// Conversion mode bits. ALPHANUMERIC 0 means no bit is set, and the language aliases below
        /// all share bit 1 with NATIVE.
        /// </summary>
        public const System.Byte IME_CMODE_ALPHANUMERIC = 0;
        public const System.Byte IME_CMODE_NATIVE = 1;
        public const System.Byte IME_CMODE_CHINESE = 1;
        public const System.Byte IME_CMODE_HANGEUL = 1;
        public const System.Byte IME_CMODE_HANGUL = 1;
        public const System.Byte IME_CMODE_JAPANESE = 1;
        public const System.Byte IME_CMODE_KATAKANA = 2;
        /// <summary>
        /// 3 is NATIVE|KATAKANA, the mask used to test the language bits.
        /// </summary>
        public const System.Byte IME_CMODE_LANGUAGE = 3;
        public const System.Byte IME_CMODE_FULLSHAPE = 8;
        public const System.Byte IME_CMODE_ROMAN = 16;
        public const System.Byte IME_CMODE_CHARCODE = 32;
        public const System.Byte IME_CMODE_HANJACONVERT = 64;
        public const System.Byte IME_CMODE_SOFTKBD = 128;
        public const System.UInt16 IME_CMODE_NOCONVERSION = 256;
        public const System.UInt16 IME_CMODE_EUDC = 512;
        public const System.UInt16 IME_CMODE_SYMBOL = 1024;
        /// <summary>
        /// Sentence mode bits returned in the Sentence argument of ImmGetConversionStatus.
        /// </summary>
        public const System.Byte IME_SMODE_NONE = 0;
        public const System.Byte IME_SMODE_PLAURALCLAUSE = 1;
        public const System.Byte IME_SMODE_SINGLECONVERT = 2;
        public const System.Byte IME_SMODE_AUTOMATIC = 4;
        public const System.Byte IME_SMODE_PHRASEPREDICT = 8;
        /// <summary>
        /// Style values for a candidate list, telling what the candidates are keyed on.
        /// </summary>
        public const System.Byte IME_CAND_UNKNOWN = 0;
        public const System.Byte IME_CAND_READ = 1;
        public const System.Byte IME_CAND_CODE = 2;
        public const System.Byte IME_CAND_MEANING = 3;
        public const System.Byte IME_CAND_RADICAL = 4;
        public const System.Byte IME_CAND_STROKE = 5;
        /// <summary>
        /// wParam values of WM_IME_NOTIFY, numbered 1 to 14 in sequence.
        /// </summary>
        public const System.Byte IMN_CLOSESTATUSWINDOW = 1;
        public const System.Byte IMN_OPENSTATUSWINDOW = 2;
        public const System.Byte IMN_CHANGECANDIDATE = 3;
        public const System.Byte IMN_CLOSECANDIDATE = 4;
        public const System.Byte IMN_OPENCANDIDATE = 5;
        public const System.Byte IMN_SETCONVERSIONMODE = 6;
        public const System.Byte IMN_SETSENTENCEMODE = 7;
        public const System.Byte IMN_SETOPENSTATUS = 8;
        public const System.Byte IMN_SETCANDIDATEPOS = 9;
        public const System.Byte IMN_SETCOMPOSITIONFONT = 10;
        public const System.Byte IMN_SETCOMPOSITIONWINDOW = 11;
        public const System.Byte IMN_SETSTATUSWINDOWPOS = 12;
        public const System.Byte IMN_GUIDELINE = 13;
        public const System.Byte IMN_PRIVATE = 14;
        /// <summary>
        /// Negative results of ImmGetCompositionString. They fit that function's signed Int32
        /// return, and SByte widens to Int32 with no cast needed.
        /// </summary>
        public const System.SByte IMM_ERROR_NODATA = -1;
        public const System.SByte IMM_ERROR_GENERAL = -2;
        /// <summary>
        /// dwMode values for ImmConfigureIME. Only REGISTERWORD uses the tagREGISTERWORD overload.
        /// </summary>
        public const System.Byte IME_CONFIG_GENERAL = 1;
        public const System.Byte IME_CONFIG_REGISTERWORD = 2;
        public const System.Byte IME_CONFIG_SELECTDICTIONARY = 3;
        /// <summary>
        /// uEscape codes for ImmEscape. 4 to 2047 are reserved and 2048 to 4095 are private, while
        /// the named escapes start at 4097.
        /// </summary>
        public const System.Byte IME_ESC_QUERY_SUPPORT = 3;
        public const System.Byte IME_ESC_RESERVED_FIRST = 4;
        public const System.UInt16 IME_ESC_RESERVED_LAST = 2047;
        public const System.UInt16 IME_ESC_PRIVATE_FIRST = 2048;
        public const System.UInt16 IME_ESC_PRIVATE_LAST = 4095;
        public const System.UInt16 IME_ESC_SEQUENCE_TO_INTERNAL = 4097;
        public const System.UInt16 IME_ESC_GET_EUDC_DICTIONARY = 4099;
        public const System.UInt16 IME_ESC_SET_EUDC_DICTIONARY = 4100;
        public const System.UInt16 IME_ESC_MAX_KEY = 4101;
        public const System.UInt16 IME_ESC_IME_NAME = 4102;
        public const System.UInt16 IME_ESC_SYNC_HOTKEY = 4103;
        public const System.UInt16 IME_ESC_HANJA_MODE = 4104;
        public const System.UInt16 IME_ESC_AUTOMATA = 4105;
        public const System.UInt16 IME_ESC_PRIVATE_HOTKEY = 4106;
        /// <summary>
        /// Register-word style values. The user range 0 to 255 spans a whole Byte and includes the
        /// EUDC value 1.
        /// </summary>
        public const System.Byte IME_REGWORD_STYLE_EUDC = 1;
        public const System.Byte IME_REGWORD_STYLE_USER_FIRST = 0;
        public const System.Byte IME_REGWORD_STYLE_USER_LAST = 255;
        /// <summary>
        /// Soft keyboard type values.
        /// </summary>
        public const System.Byte SOFTKEYBOARD_TYPE_T1 = 1;
        public const System.Byte SOFTKEYBOARD_TYPE_C1 = 2;
        /// <summary>
        /// The DllImport attributes above spell these library names as literals, so editing either
        /// constant does not retarget any import.
        /// </summary>
        public const System.String imm32 = "imm32.dll";
        public const System.String user32 = "user32.dll";
        /// <summary>
        /// Runs once, before the first access to any member of Unit that needs initialization.
        /// </summary>
        static Unit()
        {
            // Forces the class constructors of the three dependency units in this fixed order.
            // Their static state is therefore set up before this unit continues, whatever order
            // callers touch the units in.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            // Called last, so its body runs after all three dependency units are initialized.
            Elrevia.Vcl.Imm.Unit.ake();
        }

        /// <summary>
        /// Has an empty body. Code added here runs exactly once, from the static constructor.
        /// </summary>
        public static void ake()
        {
        }
    }
}
