using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// The ComCtrls unit's animation pieces: the open message, the animate styles, the shell's
	/// built-in clips and the module that holds them, and the common controls' version.
	/// </summary>
	public partial class Unit
	{
		/// <summary>ACM_OPEN in the system's character width (ANSI or Unicode).</summary>
		internal static readonly int o = Marshal.SystemDefaultCharSize == 1 ? 1124 : 1127;
		/// <summary>Center: ACS_CENTER.</summary>
		internal static readonly uint[] E = { 0, 0x1 };
		/// <summary>Timers: ACS_TIMER.</summary>
		internal static readonly uint[] F = { 0, 0x4 };
		/// <summary>Transparent: ACS_TRANSPARENT.</summary>
		internal static readonly uint[] G = { 0, 0x2 };
		/// <summary>The shell's clip resource ids by TCommonAVI (none, find folder, find file, find computer, copy files, copy file, recycle file, empty recycle bin, delete file).</summary>
		internal static readonly int[] dda = { 0, 150, 151, 152, 160, 161, 162, 163, 164 };

		/// <summary>The libraries loaded for the common controls (the shell, the rich edit), freed once.</summary>
		internal static THandleWrapper dbp;

		/// <summary>The shell module, which holds the built-in clips: loaded on first use.</summary>
		internal static int a()
		{
			if (dbp == null)
				dbp = new THandleWrapper();
			dbp.InitializeShell32();
			return dbp.FShell32Handle;
		}

		private static int FComCtlVersion;

		/// <summary>The common controls' version, major in the high word and minor in the low (4.71 is 262215); asked once.</summary>
		public static int GetComCtlVersion()
		{
			if (FComCtlVersion == 0)
			{
				DLLVERSIONINFO Info = new DLLVERSIONINFO();
				Info.cbSize = (uint)Marshal.SizeOf(typeof(DLLVERSIONINFO));
				if (DllGetVersion(ref Info) == 0)
					FComCtlVersion = (int)(Info.dwMajorVersion << 16 | Info.dwMinorVersion);
			}
			return FComCtlVersion;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct DLLVERSIONINFO
		{
			public uint cbSize;
			public uint dwMajorVersion;
			public uint dwMinorVersion;
			public uint dwBuildNumber;
			public uint dwPlatformID;
		}

		[DllImport("comctl32.dll")]
		private static extern int DllGetVersion(ref DLLVERSIONINFO pdvi);
	}
}
