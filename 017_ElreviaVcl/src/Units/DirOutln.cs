/*
 * Holds the DirOutln unit class, which offers a case-insensitive letter comparison and a static
 * constructor that readies the units it depends on. Alongside it are the small types the directory
 * outline uses: a one-int buffer, a scan-state record, a placeholder marker class, the BuildTree
 * interface, a string-to-string case delegate and the text case choice.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units {
	public sealed class DirOutln {
		/// <summary>
		/// Compares after applying UpCase to both sides, so 'c' and 'C' match while 'c' and 'd' do
		/// not; characters that UpCase leaves unchanged are compared as they are.
		/// </summary>
		public static bool SameLetter(char Letter1, char Letter2) 
		{
            return Elrevia.Delphi.Units.System.UpCase(Letter1) == Elrevia.Delphi.Units.System.UpCase(Letter2);
		}
		/// <summary>
		/// Forces the listed units' class constructors in order, then runs InitializeUnit, which is
		/// empty.
		/// </summary>
		static DirOutln() 
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (DirOutln).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Outline.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Grids.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			InitializeUnit();
		}
		#region Nested class: DirOutlineTypes
		private class DirOutlineTypes {
			private TTextCase TTextCase;
			private TCaseFunction TCaseFunction;
			private IDirectoryOutline IDirectoryOutline;
			private TDirectoryOutline TDirectoryOutline;
		}
		#endregion

		public static void InitializeUnit()
		{
		}
	}
}
namespace Elrevia.Vcl {
	/// <summary>
	/// With LayoutKind.Auto the runtime chooses the field layout, so this struct's layout cannot be
	/// relied on for unmanaged marshalling.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct ItemBuffer {
		public int TempItem;
	}

	/// <summary>
	/// What TDirectoryOutline.BuildOneLevel works with while it scans one folder.
	/// </summary>
	internal struct DirectoryScanState {
		public string RootName;
		public int DosError;
		public Elrevia.Vcl.SysUtils.TSearchRec SearchRec;
		public Elrevia.Vcl.Outline.TOutlineNode RootNode;
		public int TempChild;
		public int NewChild;
	}

	/// <summary>
	/// The object BuildOneLevel puts in a scanned node's Data, so Expand does not scan it again.
	/// </summary>
	internal class PlaceholderClass {
	}

	[TUnitName("Elrevia.Vcl.DirOutln")]
	public interface IDirectoryOutline {
		void BuildTree();
	}

	/// <summary>
	/// A TCaseFunction maps one string to another; an upper-casing function given "abc", for
	/// example, would return "ABC".
	/// </summary>
	[TUnitName("Elrevia.Vcl.DirOutln")]
	public delegate string TCaseFunction(string AString);

	/// <summary>
	/// Three choices with ordinals 0, 1 and 2 in a byte: lower case, upper case, or text left as it
	/// is.
	/// </summary>
	[TUnitName("Elrevia.Vcl.DirOutln")]
	public enum TTextCase : byte {
		tcLowerCase,
		tcUpperCase,
		tcAsIs
	}
}
