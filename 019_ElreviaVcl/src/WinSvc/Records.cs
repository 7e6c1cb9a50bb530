/*
 * Declares service-manager records with sequential layout, so field order fixes the native
 * offsets. The A, W and unsuffixed forms differ only in CharSet, which sets how their strings
 * marshal.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.WinSvc
{
	// The WinSvc unit's records that the import declarations name and that WinSvc.cs does not
	// hold, laid out as winsvc.h declares them.
	[StructLayout(LayoutKind.Sequential, Pack=8)] public struct _SERVICE_STATUS 
	{
		/// <summary>
		/// Seven 4-byte fields with no padding make this record 28 bytes; the enum records embed it
		/// by value.
		/// </summary>
		public uint dwServiceType;
		public uint dwCurrentState;
		public uint dwControlsAccepted;
		public uint dwWin32ExitCode;
		public uint dwServiceSpecificExitCode;
		public uint dwCheckPoint;
		public uint dwWaitHint;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Auto)] public struct _ENUM_SERVICE_STATUS 
	{
		/// <summary>
		/// LPTStr takes its width from the struct's CharSet: Ansi gives one-byte text, Unicode
		/// two-byte, and Auto follows the platform.
		/// </summary>
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpServiceName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpDisplayName;
		/// <summary>
		/// Two string pointers come before this field, so it starts at offset 8 in a 32-bit process
		/// and at offset 16 in a 64-bit one.
		/// </summary>
		public _SERVICE_STATUS ServiceStatus;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Ansi)] public struct _ENUM_SERVICE_STATUSA 
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpServiceName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpDisplayName;
		public _SERVICE_STATUS ServiceStatus;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)] public struct _ENUM_SERVICE_STATUSW 
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpServiceName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpDisplayName;
		public _SERVICE_STATUS ServiceStatus;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Auto)] public struct _QUERY_SERVICE_LOCK_STATUS 
	{
		/// <summary>
		/// In a 64-bit process, Pack=8 lets the next pointer align to 8, so 4 padding bytes follow
		/// this field.
		/// </summary>
		public uint fIsLocked;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpLockOwner;
		public uint dwLockDuration;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Ansi)] public struct _QUERY_SERVICE_LOCK_STATUSA 
	{
		public uint fIsLocked;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpLockOwner;
		public uint dwLockDuration;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)] public struct _QUERY_SERVICE_LOCK_STATUSW 
	{
		public uint fIsLocked;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpLockOwner;
		public uint dwLockDuration;
	}
	[StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Auto)] public struct _QUERY_SERVICE_CONFIG 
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
		/// Kept as a raw pointer, so no string is marshaled and its text must be read from that
		/// memory by hand. On 64-bit it sits at offset 40: 12 bytes of uints, 4 padding, two 8-byte
		/// pointers, dwTagId, then 4 more padding.
		/// </summary>
		public System.IntPtr lpDependencies;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpServiceStartName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string lpDisplayName;
	}
}
