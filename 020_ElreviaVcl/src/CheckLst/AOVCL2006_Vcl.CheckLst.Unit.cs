/*
 * Measures one cell of a check-box image strip once, when the unit is first used, and keeps its
 * size in two static fields; it also packs a check-box state and a disabled flag into one object
 * and reads them back. The static constructor first forces the listed units' static constructors
 * to run in order. It then calls jp, which calls GetCheckSize, so CheckWidth and CheckHeight are
 * set before any other member of this class is used.
 */
namespace Elrevia.Vcl.CheckLst
{
	using Elrevia.Delphi;
    using Elrevia.Delphi.System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.StdCtrls;
	using Elrevia.Vcl.CheckLst;
	
	public class Unit
    {
        /// <summary>
        /// Width of one cell in pixels as set by GetCheckSize; like CheckHeight it holds 0 until
        /// that method has run.
        /// </summary>
        internal static int CheckWidth;
        internal static int CheckHeight;
	static Unit()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
jp();
			}
		internal static void GetCheckSize()
			{
				Elrevia.Vcl.Graphics.TBitmap Bitmap = new Elrevia.Vcl.Graphics.
					TBitmap();
				try
				{
					Bitmap.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(0, 0x7FF7);
					// The loaded bitmap is treated as a grid of 4 columns by 3 rows, so a 52 by 39
					// pixel image gives 13 by 13 cells; integer division drops any remainder.
					CheckWidth = (int)(Bitmap.Width / 4);
					CheckHeight = (int)(Bitmap.Height / 3);
				}
				finally
				{
					// Free is in finally, so the bitmap is released even when loading it or
					// reading its size throws.
					Bitmap.Free();
				}
			}
		/// <summary>
		/// Packs State and Disabled into one object so both can be passed as a single value;
		/// GetSaveState and GetSaveDisabled read the two parts back.
		/// </summary>
		internal static object MakeSaveState(Elrevia.Vcl.StdCtrls.TCheckBoxState State, bool Disabled)
			{
				object Result;
				Result = new TSaveStateInfo(State, Disabled);
				return Result;
			}
		internal static Elrevia.Vcl.StdCtrls.TCheckBoxState GetSaveState(object AObject)
			{
				Elrevia.Vcl.StdCtrls.TCheckBoxState Result;
				// The as cast gives null for any object that is not a TSaveStateInfo, and reading
				// FState then throws, so only objects made by MakeSaveState belong here.
				Result = (AObject as TSaveStateInfo).FState;
				return Result;
			}
		internal static bool GetSaveDisabled(object AObject)
			{
				bool Result;
				Result = (AObject as TSaveStateInfo).FDisabled;
				return Result;
			}
		public static void jp()
			{
				GetCheckSize();
			}
    }
}
