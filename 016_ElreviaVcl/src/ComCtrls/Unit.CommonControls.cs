using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// The ComCtrls unit's window-style tables and messages that the track bar, page scroller and
	/// status bar read under their names, and the progress bar's range error.
	/// </summary>
	public partial class Unit
	{
		/// <summary>Track bar orientation: TBS_HORZ, TBS_VERT.</summary>
		internal static readonly uint[] dcq = { 0, 0x2 };
		/// <summary>Track bar tick style, [span over 10000][TTickStyle]: no tics (TBS_NOTICKS), automatic tics (TBS_AUTOTICKS, not over a long span), manual.</summary>
		internal static readonly uint[,] dcr = { { 0x10, 0x1, 0 }, { 0x10, 0, 0 } };
		/// <summary>Track bar tick marks by TTickMark: TBS_BOTTOM, TBS_TOP, TBS_BOTH.</summary>
		internal static readonly uint[] dcs = { 0, 0x4, 0x8 };

		/// <summary>Page scroller orientation: PGS_HORZ, PGS_VERT.</summary>
		internal static readonly uint[] OrientationStyles = { 0x1, 0 };
		/// <summary>Page scroller buttons: PGB_TOPORLEFT, PGB_BOTTOMORRIGHT.</summary>
		internal static readonly int[] ButtonNames = { 0, 1 };

		/// <summary>SB_SETTEXT in the system's character width (ANSI or Unicode).</summary>
		internal static readonly int dbs = Marshal.SystemDefaultCharSize == 1 ? 1025 : 1035;
		/// <summary>A status bar part's right-to-left reading: SBT_RTLREADING.</summary>
		internal static readonly int[] dca = { 0, 1024 };
		/// <summary>The status bar's size grip: SBARS_SIZEGRIP.</summary>
		internal static readonly int[] dcb = { 0, 0x100 };

		/// <summary>ProgressLimitError: a progress bar without the extended range keeps to 0..65535.</summary>
		internal static void b()
		{
			throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassFromTypeHandle(typeof(Exception).TypeHandle),
				Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SOutOfRange"), new object[] { 0, 65535 });
		}
	}
}
