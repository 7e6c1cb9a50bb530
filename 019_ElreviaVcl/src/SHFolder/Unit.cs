/*
 * Exposes the shell folder-path lookup from SHFolder.dll. Callers pick a folder with a CSIDL
 * constant, optionally OR in CSIDL_FLAG_CREATE, and receive the path in a StringBuilder they size
 * beforehand. The static constructor initializes the base units before any member here is used.
 */
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.SHFolder
{
	public class Unit
	{
		public const byte CSIDL_PERSONAL = 5;
		public const byte CSIDL_APPDATA = 26;
		public const byte CSIDL_LOCAL_APPDATA = 28;
		public const byte CSIDL_INTERNET_CACHE = 32;
		public const byte CSIDL_COOKIES = 33;
		public const byte CSIDL_HISTORY = 34;
		public const byte CSIDL_COMMON_APPDATA = 35;
		public const byte CSIDL_WINDOWS = 36;
		public const byte CSIDL_SYSTEM = 37;
		public const byte CSIDL_PROGRAM_FILES = 38;
		public const byte CSIDL_MYPICTURES = 39;
		public const byte CSIDL_PROGRAM_FILES_COMMON = 43;
		public const byte CSIDL_COMMON_DOCUMENTS = 46;
		/// <summary>
		/// This is a bit flag, not a folder id. OR it into csidl so the folder is created if it is
		/// missing, e.g. CSIDL_APPDATA | CSIDL_FLAG_CREATE = 26 | 32768 = 32794.
		/// </summary>
		public const ushort CSIDL_FLAG_CREATE = 32768;
		public const byte CSIDL_COMMON_ADMINTOOLS = 47;
		public const byte CSIDL_ADMINTOOLS = 48;
		
		/// <summary>
		/// Returns an HRESULT, which is 0 on success. pszPath takes no length argument, so its
		/// capacity must be at least MAX_PATH (260) characters. SetLastError=true makes the native
		/// error readable through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("SHFolder.dll", EntryPoint="SHGetFolderPath", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Auto)]
		[return: Elrevia.Vcl.Windows.HRESULT()]
		public static extern int SHGetFolderPath([Elrevia.Vcl.Windows.HWND()] uint hwnd, int csidl, int hToken, uint dwFlags, StringBuilder pszPath);

		[DllImport("SHFolder.dll", EntryPoint="SHGetFolderPathA", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Ansi)]
		[return: Elrevia.Vcl.Windows.HRESULT()]
		public static extern int SHGetFolderPathA([Elrevia.Vcl.Windows.HWND()] uint hwnd, int csidl, int hToken, uint dwFlags, StringBuilder pszPath);

		[DllImport("SHFolder.dll", EntryPoint="SHGetFolderPathW", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode)]
		[return: Elrevia.Vcl.Windows.HRESULT()]
		public static extern int SHGetFolderPathW([Elrevia.Vcl.Windows.HWND()] uint hwnd, int csidl, int hToken, uint dwFlags, StringBuilder pszPath);

		#region Class Constructor

		/// <summary>
		/// Forces the dependency units' static constructors to run, in this order, before
		/// InitializeUnit. Their state is then ready when this type is first touched.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			InitializeUnit();
		}

	
		public static void InitializeUnit()
		{
		}
		#endregion
	}
}
