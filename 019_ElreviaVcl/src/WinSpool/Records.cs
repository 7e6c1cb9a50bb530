/*
 * Sequential records that the spooler imports read or fill in. String fields are pointers to text,
 * and each IntPtr field is a raw pointer the caller follows itself. The change-notification
 * records carry their variable parts either as a count beside a pointer or as a one-element
 * trailing array. Adding, removing or reordering a field shifts every offset after it, so each
 * record has to keep the header's field order exactly.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.WinSpool
{
	// The WinSpool unit's records that the import declarations name and that no other file of the
	// unit holds, laid out as winspool.h declares them. The imports take the neutral form (the A
	// and W imports name it too), so its strings follow CharSet.Auto.

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _FORM_INFO_1
	{
		public uint Flags;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pName;
		/// <summary>
		/// Size and ImageableArea are held by value, so TSize and TRect must keep the layout of the
		/// header's SIZEL and RECTL.
		/// </summary>
		public TSize Size;
		public TRect ImageableArea;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _ADDJOB_INFO_1
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string Path;
		public uint JobId;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _MONITOR_INFO_2
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pEnvironment;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pDLLName;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _PORT_INFO_3
	{
		public uint dwStatus;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pszStatus;
		public uint dwSeverity;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _PRINTER_INFO_2
	{
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pServerName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pPrinterName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pShareName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pPortName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pDriverName;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pComment;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pLocation;
		/// <summary>
		/// Left as a raw pointer because the DEVMODE it points to runs on for dmDriverExtra driver
		/// bytes; it can be read, for instance, into _devicemode.
		/// </summary>
		public IntPtr pDevMode;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pSepFile;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pPrintProcessor;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pDatatype;
		[MarshalAs(UnmanagedType.LPTStr)]
		public string pParameters;
		public IntPtr pSecurityDescriptor;
		public uint Attributes;
		public uint Priority;
		public uint DefaultPriority;
		public uint StartTime;
		public uint UntilTime;
		public uint Status;
		public uint cJobs;
		public uint AveragePPM;
	}

	/// <summary>
	/// Has no strings, so no CharSet is needed. pTypes points to Count option-type entries laid out
	/// one after another.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct _PRINTER_NOTIFY_OPTIONS
	{
		public uint Version;
		public uint Flags;
		public uint Count;
		public IntPtr pTypes;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _PRINTER_NOTIFY_INFO_DATA
	{
		/// <summary>
		/// Type tells whether the entry concerns the printer or a job, Field names the item that
		/// changed, and Id names the job.
		/// </summary>
		public ushort Type;
		public ushort Field;
		public uint Reserved;
		public uint Id;
		// NotifyData: adwData[2], or Data.cbBuf and Data.pBuf over the same bytes
		public uint adwData0;
		public uint adwData1;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct _PRINTER_NOTIFY_INFO
	{
		public uint Version;
		public uint Flags;
		public uint Count;
		/// <summary>
		/// SizeConst = 1 means marshaling copies exactly one entry. The native record is followed
		/// by Count entries, so every entry after the first has to be read from the buffer by
		/// offset.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
		public _PRINTER_NOTIFY_INFO_DATA[] aData;
	}
}
