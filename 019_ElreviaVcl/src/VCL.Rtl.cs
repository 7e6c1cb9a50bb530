/*
 * Declares managed views of COM interfaces for enumerators, error reporting, icon extraction and
 * the shell file dialog, so Delphi-style VCL code can call native objects through their vtables.
 * Each `ComImport` interface is bound to its native counterpart by its `Guid` and is based on
 * IUnknown, so the order of declared methods fixes the vtable slots; reordering or inserting a
 * member shifts every later call. Methods marked `PreserveSig` hand back the raw HRESULT as an
 * `int`, which callers must check themselves. `IErrorLookupSC` reuses `IErrorLookup`'s Guid
 * without `PreserveSig`, so its failures arrive as exceptions instead.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Elrevia.Delphi.System;

namespace Elrevia.Vcl
{
			[TUnitName("Elrevia.Vcl.ActiveX")]
			[ComImport]
			[Guid("00000105-0000-0000-C000-000000000046")]
			[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			public partial interface IEnumSTATDATA
			{
				/// <summary>
				/// Fills the caller's array with up to `celt` items; `SizeParamIndex = 0` makes the
				/// marshaller size the copy-back from `celt`, so `rgelt` must hold at least that
				/// many entries. Under the usual enumerator contract, asking for 10 with 3 left
				/// yields `pceltFetched` = 3 and S_FALSE rather than S_OK.
				/// </summary>
				[PreserveSig]
				[return: HRESULT()]
				int Next(uint celt, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] tagSTATDATA[] rgelt, out uint pceltFetched);
				/// <summary>
				/// The HRESULT comes back unchanged, so reaching the end shows up as a status code,
				/// not an exception.
				/// </summary>
				[PreserveSig]
				[return: HRESULT()]
				int Skip(int celt);
				[PreserveSig]
				[return: HRESULT()]
				int Reset();
				/// <summary>
				/// Yields a second enumerator positioned where this one is, so both can be advanced
				/// separately.
				/// </summary>
				[PreserveSig]
				[return: HRESULT()]
				int Clone(out IEnumSTATDATA Enum);
			}

	
			[TUnitName("Elrevia.Vcl.ActiveX")]
			[ComImport]
			[Guid("0000013B-0000-0000-C000-000000000046")]
			[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			public partial interface IEnumSTATPROPSETSTG
			{
				/// <summary>
				/// Same fetch pattern as the other enumerators: only the first `pceltFetched` slots
				/// of `rgelt` are filled, and any remaining entries keep their prior contents.
				/// </summary>
				[PreserveSig]
				[return: HRESULT()]
				int Next(uint celt, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] tagSTATPROPSETSTG[] rgelt, out int pceltFetched);
				[PreserveSig]
				[return: HRESULT()]
				int Skip(uint celt);
				[PreserveSig]
				[return: HRESULT()]
				int Reset();
				[PreserveSig]
				[return: HRESULT()]
				int Clone(out IEnumSTATPROPSETSTG ppenum);
			}

	
			[TUnitName("Elrevia.Vcl.ActiveX")]
			[ComImport]
			[Guid("00000139-0000-0000-C000-000000000046")]
			[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
			public partial interface IEnumSTATPROPSTG
			{
				/// <summary>
				/// `celt` is unsigned here, so a count above `int.MaxValue` is still passed through
				/// as-is.
				/// </summary>
				[PreserveSig]
				[return: HRESULT()]
				int Next(uint celt, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] tagSTATPROPSTG[] rgelt, out int pceltFetched);
				[PreserveSig]
				[return: HRESULT()]
				int Skip(uint celt);
				[PreserveSig]
				[return: HRESULT()]
				int Reset();
				[PreserveSig]
				[return: HRESULT()]
				int Clone(out IEnumSTATPROPSTG ppenum);
			}

		[TUnitName("Elrevia.Vcl.ShlObj")]
		[ComImport]
		[Guid("70629033-e363-4a28-a567-0db78006e6d7")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IEnumShellItems
		{
			/// <summary>
			/// Each filled slot receives a shell item interface wrapped by the runtime; a loop
			/// should stop when `pceltFetched` is 0.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Next(uint celt, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IShellItem[] rgelt, out int pceltFetched);
			[PreserveSig]
			[return: HRESULT()]
			int Skip(uint celt);
			[PreserveSig]
			[return: HRESULT()]
			int Reset();
			[PreserveSig]
			[return: HRESULT()]
			int Clone(out IEnumShellItems ppenum);
		}

	
		[TUnitName("Elrevia.Vcl.ActiveX")]
		[ComImport]
		[Guid("0000000D-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IEnumStatStg
		{
			/// <summary>
			/// Here `celt` is a signed `int`, unlike the `uint` counts of the enumerators above, so
			/// callers must pass a non-negative value.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Next(/* Int32 */int celt, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] tagSTATSTG[] rgelt, out int pceltFetched);
			[PreserveSig]
			[return: HRESULT()]
			int Skip(int celt);
			[PreserveSig]
			[return: HRESULT()]
			int Reset();
			[PreserveSig]
			[return: HRESULT()]
			int Clone(out IEnumStatStg enm);
		}

	
		[TUnitName("Elrevia.Vcl.ActiveX")]
		[ComImport]
		[Guid("00000101-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IEnumString
		{
			/// <summary>
			/// `ArraySubType = LPWStr` makes each fetched element a wide-character string pointer
			/// that the marshaller turns into a managed `string`.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Next(/* Int32 */int celt, [Out][MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 0)] string[] rgelt,  out int pceltFetched);
			[PreserveSig]
			[return: HRESULT()]
			int Skip(int celt);
			[PreserveSig]
			[return: HRESULT()]
			int Reset();
			[PreserveSig]
			[return: HRESULT()]
			int Clone(out IEnumString enm);
		}

	
		[TUnitName("Elrevia.Vcl.ActiveX")]
		[ComImport]
		[Guid("00000100-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IEnumUnknown
		{
			/// <summary>
			/// Entries come back as managed objects; only the first `pceltFetched` positions are
			/// meaningful.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Next(/* Int32 */int celt, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] object[] rgelt, out int pceltFetched);
			[PreserveSig]
			[return: HRESULT()]
			int Skip(int celt);
			[PreserveSig]
			[return: HRESULT()]
			int Reset();
			[PreserveSig]
			[return: HRESULT()]
			int Clone(out IEnumUnknown enm);
		}

	
		[TUnitName("Elrevia.Vcl.ActiveX")]
		[ComImport]
		[Guid("00020404-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IEnumVariant
		{
			[PreserveSig]
			[return: HRESULT()]
			int Next(/* Int32 */int celt, [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] rgelt, out int pceltFetched);
			/// <summary>
			/// Advances past `celt` items without returning them; the result is returned as a raw
			/// HRESULT.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Skip(uint celt);
			/// <summary>
			/// Rewinds to the first item, so a later `Next` starts the sequence over.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Reset();
			[PreserveSig]
			[return: HRESULT()]
			int Clone(out IEnumVariant Enum);
		}

	
		[TUnitName("Elrevia.Vcl.ActiveX")]
		[ComImport]
		[Guid("1CF2B120-547D-101B-8E65-08002B2BD119")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IErrorInfo
		{
			/// <summary>
			/// Each getter returns its value through a parameter and reports success only through
			/// the returned HRESULT.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int GetGUID(out Guid guid);
			/// <summary>
			/// The `ref` BSTR is marshalled both ways: the current string goes in and the returned
			/// BSTR is converted back into the same variable.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int GetSource([In][Out][MarshalAs(UnmanagedType.BStr)]  ref string bstrSource);
			[PreserveSig]
			[return: HRESULT()]
			int GetDescription([In][Out][MarshalAs(UnmanagedType.BStr)] ref string bstrDescription);
			[PreserveSig]
			[return: HRESULT()]
			int GetHelpFile([In][Out][MarshalAs(UnmanagedType.BStr)] ref string bstrHelpFile);
			[PreserveSig]
			[return: HRESULT()]
			int GetHelpContext(out int dwHelpContext);
		}

	
		[TUnitName("Elrevia.Vcl.ActiveX")]
		[ComImport]
		[Guid("3127CA40-446E-11CE-8135-00AA004BB851")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IErrorLog
		{
			/// <summary>
			/// The exception details travel as a raw pointer, so the caller must lay out that
			/// structure and keep it valid for the duration of the call.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int AddError([MarshalAs(UnmanagedType.LPWStr)] string pszPropName,  IntPtr pExcepInfo);
		}

	
		[TUnitName("Elrevia.Vcl.OleDB")]
		[ComImport]
		[Guid("0C733A66-2A1C-11CE-ADE5-00AA0044773D")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IErrorLookup
		{
			/// <summary>
			/// BSTR results come back as `IntPtr`, so the marshaller neither converts nor releases
			/// them; the caller has to read and free them.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int GetErrorDescription([HRESULT] int hrError,  uint dwLookupID, IntPtr pdispparams,  uint lcid, out IntPtr pbstrSource,  out IntPtr pbstrDescription);
			[PreserveSig]
			[return: HRESULT()]
			int GetHelpInfo([HRESULT] int hrError, uint dwLookupID, uint lcid,  out IntPtr pbstrHelpFile, out uint pdwHelpContext);
			/// <summary>
			/// Takes the dynamic error ID used when the error descriptions were looked up.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int ReleaseErrors(uint dwDynamicErrorID);
		}

		[TUnitName("Elrevia.Vcl.OleDB")]
		[ComImport]
		[Guid("0C733A66-2A1C-11CE-ADE5-00AA0044773D")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IErrorLookupSC
		{
			/* ret: void */void GetErrorDescription([HRESULT] int hrError,  uint dwLookupID, IntPtr pdispparams,  uint lcid, out IntPtr pbstrSource,  out IntPtr pbstrDescription);
			/* ret: void */void GetHelpInfo([HRESULT] int hrError, uint dwLookupID, uint lcid,  out IntPtr pbstrHelpFile, out uint pdwHelpContext);
			/* ret: void */void ReleaseErrors(uint dwDynamicErrorID);
		}

		[Guid("DD46A379-569A-46AA-89E5-8AACA764304B")]
		[TUnitName("Elrevia.Vcl.HelpIntfs")]
		public partial interface IExtendedHelpViewer2 : IExtendedHelpViewer, ICustomHelpViewer
		{
			/* ret: void */void DisplayIndex([In] string Topic);
			/* ret: void */void DisplaySearch([In] string Topic);
			/* ret: void */void DisplayTopic([In] string Topic, [In] string Anchor);
		}

	
		[TUnitName("Elrevia.Vcl.ActiveX")]
		[ComImport]
		[Guid("00000019-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IExternalConnection
		{
			/// <summary>
			/// Returns the HRESULT as a plain `int` without the `HRESULT` return attribute, and the
			/// DWORD arguments are declared as signed `int`.
			/// </summary>
			[PreserveSig]
			/* HRESULT */int AddConnection(/* DWORD */int extconn, /* DWORD */int reserved);
			/// <summary>
			/// `fLastReleaseCloses` is a four-byte `LongBool`, matching a native BOOL rather than a
			/// one-byte flag.
			/// </summary>
			[PreserveSig]
			/* HRESULT */int ReleaseConnection(/* DWORD */int extconn, /* DWORD */int reserved,  LongBool fLastReleaseCloses);
		}

		[TUnitName("Elrevia.Vcl.ShlObj")]
		[ComImport]
		[Guid("000214EB-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IExtractIconA
		{
			/// <summary>
			/// `szIconFile` is a caller-owned buffer of `cchMax` characters that the object writes
			/// the icon path into; the index and flags return through the `out` values.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int GetIconLocation(uint uFlags, IntPtr szIconFile, uint cchMax, out int piIndex, out uint pwFlags);
			/// <summary>
			/// The ANSI variant: `LPStr` marshals `pszFile` as a single-byte string, and the large
			/// and small icon handles come back as raw handles.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Extract([MarshalAs(UnmanagedType.LPStr)] string pszFile, uint nIconIndex, [THandle] out IntPtr phiconLarge, [THandle] out IntPtr phiconSmall, uint nIconSize);
		}

		[TUnitName("Elrevia.Vcl.ShlObj")]
		[ComImport]
		[Guid("000214FA-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IExtractIconW
		{
			[PreserveSig]
			[return: HRESULT()]
			int GetIconLocation(uint uFlags, IntPtr szIconFile, uint cchMax, out int piIndex, out uint pwFlags);
			/// <summary>
			/// The wide variant with the same slot layout; it differs in the string marshalling of
			/// `pszFile` (`LPTStr`).
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Extract([MarshalAs(UnmanagedType.LPTStr)] string pszFile, uint nIconIndex, [THandle] out IntPtr phiconLarge, [THandle] out IntPtr phiconSmall, uint nIconSize);
		}

		[TUnitName("Elrevia.Vcl.ShlObj")]
		[ComImport]
		[Guid("42f85136-db7e-439c-85f1-e4075d135fc8")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IFileDialog
		{
			/// <summary>
			/// Runs the dialog modally over `hwndParent`; the dialog's result code is returned
			/// directly.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Show([THandle] IntPtr hwndParent);
			/// <summary>
			/// `SizeParamIndex = 0` makes `cFileTypes` give the number of filter entries copied out
			/// of `rgFilterSpec`.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int SetFileTypes(uint cFileTypes, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] _COMDLG_FILTERSPEC[] rgFilterSpec);
			[PreserveSig]
			[return: HRESULT()]
			int SetFileTypeIndex(uint iFileType);
			[PreserveSig]
			[return: HRESULT()]
			int GetFileTypeIndex(ref uint piFileType);
			/// <summary>
			/// Registers an event sink and returns a cookie through `pdwCookie`; that same value
			/// must later go to `Unadvise` to detach the sink.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Advise([In]  IFileDialogEvents pfde, ref uint pdwCookie);
			[PreserveSig]
			[return: HRESULT()]
			int Unadvise(uint dwCookie);
			[PreserveSig]
			[return: HRESULT()]
			int SetOptions(uint fos);
			[PreserveSig]
			[return: HRESULT()]
			int GetOptions(ref uint pfos);
			[PreserveSig]
			[return: HRESULT()]
			int SetDefaultFolder([In]  IShellItem psi);
			[PreserveSig]
			[return: HRESULT()]
			int SetFolder([In] IShellItem psi);
			/// <summary>
			/// Interface results use `ref`, so the variable passed in must already be assigned
			/// before the call.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int GetFolder(ref IShellItem ppsi);
			[PreserveSig]
			[return: HRESULT()]
			int GetCurrentSelection(ref IShellItem ppsi);
			[PreserveSig]
			[return: HRESULT()]
			int SetFileName(string pszName);
			/// <summary>
			/// The file name comes back as a raw string pointer that the caller must convert and
			/// release.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int GetFileName(ref IntPtr pszName);
			[PreserveSig]
			[return: HRESULT()]
			int SetTitle(string pszTitle);
			[PreserveSig]
			[return: HRESULT()]
			int SetOkButtonLabel(string pszText);
			[PreserveSig]
			[return: HRESULT()]
			int SetFileNameLabel(string pszLabel);
			[PreserveSig]
			[return: HRESULT()]
			int GetResult(ref IShellItem ppsi);
			[PreserveSig]
			[return: HRESULT()]
			int AddPlace([In] IShellItem psi, uint /* FDAP */ fdap);
			[PreserveSig]
			[return: HRESULT()]
			int SetDefaultExtension(string pszDefaultExtension);
			/// <summary>
			/// Ends the dialog while it is shown, passing `hr` as the code that the pending `Show`
			/// returns.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int Close([HRESULT] int hr);
			/// <summary>
			/// `LPStruct` passes the `Guid` by pointer, as the native signature expects.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int SetClientGuid([MarshalAs(UnmanagedType.LPStruct)] Guid guid);
			[PreserveSig]
			[return: HRESULT()]
			int ClearClientData();
			/// <summary>
			/// Installs a filter object that decides which items the dialog shows.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int SetFilter([In] IShellItemFilter pFilter);
		}

		[TUnitName("Elrevia.Vcl.ShlObj")]
		[ComImport]
		[Guid("36116642-D713-4b97-9B83-7484A9D00433")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public partial interface IFileDialogControlEvents
		{
			/// <summary>
			/// Callbacks that managed code implements and the native dialog calls; the returned
			/// HRESULT goes back to the dialog, and `pfdc` identifies which customized dialog
			/// raised the event.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int OnItemSelected([In] IFileDialogCustomize pfdc, uint dwIDCtl, uint dwIDItem);
			[PreserveSig]
			[return: HRESULT()]
			int OnButtonClicked([In] IFileDialogCustomize pfdc, uint dwIDCtl);
			/// <summary>
			/// `bChecked` arrives as a four-byte `LongBool` giving the control's new checked state.
			/// </summary>
			[PreserveSig]
			[return: HRESULT()]
			int OnCheckButtonToggled([In] IFileDialogCustomize pfdc, uint dwIDCtl,  LongBool bChecked);
			[PreserveSig]
			[return: HRESULT()]
			int OnControlActivating([In] IFileDialogCustomize pfdc, uint dwIDCtl);
		}

  
}
