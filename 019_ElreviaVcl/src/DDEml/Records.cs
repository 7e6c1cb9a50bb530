using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.DDEml
{
	// The DDEml unit's records that the import declarations name and that no other file of the
	// unit holds, laid out as ddeml.h declares them. Conversation and string handles are ints, as
	// in the imports.

	[StructLayout(LayoutKind.Sequential)]
	public struct tagCONVCONTEXT
	{
		public uint cb;
		public uint wFlags;
		public uint wCountryID;
		public int iCodePage;
		public uint dwLangID;
		public uint dwSecurity;
		public _SECURITY_QUALITY_OF_SERVICE qos;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct tagCONVINFO
	{
		public uint cb;
		public IntPtr hUser;
		public int hConvPartner;
		public int hszSvcPartner;
		public int hszServiceReq;
		public int hszTopic;
		public int hszItem;
		public uint wFmt;
		public uint wType;
		public uint wStatus;
		public uint wConvst;
		public uint wLastError;
		public int hConvList;
		public tagCONVCONTEXT ConvCtxt;
		[HWND] public uint hwnd;
		[HWND] public uint hwndPartner;
	}
	[StructLayout(LayoutKind.Sequential)] public struct tagHSZPAIR { public int hszSvc; public int hszTopic; }
}
