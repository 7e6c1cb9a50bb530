/*
 * Sequential structs for passing service configuration records and service table entries to native
 * code through platform invoke, in ANSI, Unicode and Auto character-set forms. Pack=8 and the
 * order of the fields fix the native layout, so reordering, adding or removing fields changes what
 * native code reads. Each table entry pairs a service name with a delegate that is marshalled as a
 * native function pointer.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.WinSvc
{
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Ansi)] public struct _QUERY_SERVICE_CONFIGA 
	{
		public uint dwServiceType;
		public uint dwStartType;
		public uint dwErrorControl;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpBinaryPathName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpLoadOrderGroup;
		public uint dwTagId;
		/// <summary>
		/// Kept as a raw pointer, as in the Unicode struct, so the caller must walk the list of
		/// names.
		/// </summary>
		public System.IntPtr lpDependencies;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpServiceStartName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpDisplayName;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)] public struct _QUERY_SERVICE_CONFIGW 
	{
		public uint dwServiceType;
		public uint dwStartType;
		public uint dwErrorControl;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpBinaryPathName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpLoadOrderGroup;
		public uint dwTagId;
		/// <summary>
		/// lpDependencies points to a list of names, each ending in a '\0', with an extra '\0' at
		/// the end; it is kept as a pointer, as a string would hold only the first name.
		/// </summary>
		public System.IntPtr lpDependencies;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpServiceStartName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpDisplayName;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Auto)] public struct _SERVICE_TABLE_ENTRY 
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpServiceName;
		/// <summary>
		/// Marshalled as a native function pointer, so the delegate must stay referenced for as
		/// long as native code may call it, or the garbage collector can reclaim it.
		/// </summary>
		public LPSERVICE_MAIN_FUNCTION lpServiceProc;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Ansi)] public struct _SERVICE_TABLE_ENTRYA 
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpServiceName;
		/// <summary>
		/// Same pairing as the Auto entry, with the delegate type for the ANSI form.
		/// </summary>
		public LPSERVICE_MAIN_FUNCTIONA lpServiceProc;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)] public struct _SERVICE_TABLE_ENTRYW 
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpServiceName;
		/// <summary>
		/// Same pairing as the Auto entry, with the delegate type for the Unicode form.
		/// </summary>
		public LPSERVICE_MAIN_FUNCTIONW lpServiceProc;
	}
}
