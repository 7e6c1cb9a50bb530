/*
 * Describes one project module as a flat, sequentially laid out record for COM callers, with four
 * names and an array of co-class names. Its static constructor makes the runtime run the static
 * initializer of the Unit type before this record type is first used.
 */
namespace Elrevia.Vcl.Design.Interop {
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.TypInfo;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Dialogs;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Contnrs;
	using Elrevia.Studio.Interop;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Vcl.Design.DesignIntf;
	
	/// <summary>
	/// A project-module record exposed to COM. The string fields are marshalled as BSTRs, in the
	/// order they are declared.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential), System.Runtime.InteropServices.GuidAttribute("A3D6194C-3D12-4B4A-884F-4F464549C999"), System.Runtime.InteropServices.ComVisible(true)]
	public struct TProjectModule {
		[field: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public string FileName;
		
		[field: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public string UnitName;
		
		[field: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public string FormName;
		
		[field: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public string DesignClass;
		
		/// <summary>
		/// This field has no MarshalAs attribute, so the default array marshalling applies to it,
		/// not the BSTR rule that the four string fields above use.
		/// </summary>
		public string[] CoClasses;
		
		/// <summary>
		/// RunClassConstructor runs the Unit type's static constructor at most once, so repeated
		/// type initializations cost nothing extra.
		/// </summary>
		static TProjectModule() {
			RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
		}
	}
}
