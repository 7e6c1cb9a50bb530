/*
 * Describes one project module for COM callers: its file, unit, form and designer class names,
 * plus a list of coclass names.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
	[StructLayout(LayoutKind.Sequential)]
	[ComVisible(true)]
	[Guid("749DC370-0A76-4212-97E0-D91DB85810E8")]
	[TUnitNameAttribute("Elrevia.Vcl.Design.Interop")]
	public struct TProjectModule
		{
		[MarshalAs(UnmanagedType.BStr)]
		public string FileName;
		[MarshalAs(UnmanagedType.BStr)]
		public string UnitName;
		[MarshalAs(UnmanagedType.BStr)]
		public string FormName;
		[MarshalAs(UnmanagedType.BStr)]
		public string DesignClass;
		/// <summary>
		/// Unlike the string fields above, this array has no MarshalAs attribute, so default array
		/// marshalling applies.
		/// </summary>
		public string[] CoClasses;

		static TProjectModule()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
			}
	}
}
