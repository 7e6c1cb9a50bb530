/*
 * Loads a stock bitmap from the system and stores the size of one cell of it in two static fields.
 * The static constructor first makes sure the initializers of the units it depends on have run. It
 * then calls InitializeCheckLst, which calls GetCheckSize, so both sizes are set before other code
 * can read them.
 */
namespace Elrevia.Vcl.Units
{
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using System.Resources;
	using System;
	using System.Drawing;
	using System.Runtime.CompilerServices;

	public sealed class CheckLst
	{
		/// <summary>
		/// Width in pixels of one cell, a quarter of the loaded bitmap's width; it stays zero until
		/// GetCheckSize has run.
		/// </summary>
		internal static int FCheckWidth;
		internal static int FCheckHeight;


		static CheckLst()
		{
			RuntimeHelpers.RunClassConstructor(typeof(CheckLst).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			InitializeCheckLst();
		}


		/// <summary>
		/// The bitmap is read as a grid of four columns and three rows, and integer division drops
		/// any remainder, so a 55 by 40 bitmap gives 13 by 13. The finally block frees the bitmap
		/// object even when setting the handle throws, and in that case neither field changes.
		/// </summary>
		internal static void GetCheckSize()
		{
			TBitmap LBitmap = new TBitmap();
			try
			{
				LBitmap.Handle = Windows.LoadBitmap(IntPtr.Zero, 32759);
				FCheckWidth = LBitmap.Width / 4;
				FCheckHeight = LBitmap.Height / 3;
			}
			finally
			{
				LBitmap.Free();
			}
		}
		/// <summary>
		/// Because this is public, calling it again reloads the bitmap and overwrites both sizes.
		/// </summary>
		public static void InitializeCheckLst()
		{
			GetCheckSize();
		}

		// region For internal use only
		private class CheckListBoxCache
		{
			private TCheckListBox TCheckListBox;
		}
	}
}
