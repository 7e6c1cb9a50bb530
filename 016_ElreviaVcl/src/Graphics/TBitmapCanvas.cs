/*
 * Gives a TBitmap a canvas backed by a memory device context. CreateHandle makes a DC compatible
 * with the screen, selects the bitmap into it and adds the canvas to Unit.BitmapCanvasList.
 * FreeContext undoes each of those steps. Both run under the canvas lock, and Dispose calls
 * FreeContext before the base disposal.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Graphics
{
	internal class TBitmapCanvas : TCanvas
	{
		internal TBitmap FMDCBitmap;

		internal TBitmapDC xe;

		internal void FreeContext()
		{
			// With no DC there is nothing to release, so a second call does nothing.
			if (xe.Handle != 0)
			{
				Lock();
				try
				{
					if (xe.OldBitmap != 0)
						Elrevia.Vcl.Windows.Unit.SelectObject(unchecked((uint)xe.Handle), xe.OldBitmap);
					if (xe.OldPalette != 0)
						Elrevia.Vcl.Windows.Unit.SelectPalette(unchecked((uint)xe.Handle), xe.OldPalette, true);
					// The canvas handle is cleared before DeleteDC runs, so the canvas never holds
					// a handle to a deleted DC.
					Handle = 0;
					Elrevia.Vcl.Windows.Unit.DeleteDC(unchecked((uint)xe.Handle));
					xe.Handle = 0;
					Unit.BitmapCanvasList.Remove(this);
				}
				finally
				{
					Unlock();
				}
			}
		}

		protected internal override void CreateHandle()
		{
			// Without a bitmap no DC is created and Handle keeps its current value.
			if (FMDCBitmap != null)
			{
				Lock();
				try
				{
					FMDCBitmap.HandleNeeded();
					Unit.DoFreeBitmapCanvases(FMDCBitmap.FImage.FHandle);
					FMDCBitmap.PaletteNeeded();
					xe.Handle = ((int)(Elrevia.Vcl.Windows.Unit.CreateCompatibleDC(0)));
					// A bitmap whose handle is still zero is not selected, and OldBitmap is set to
					// zero so FreeContext skips restoring it.
					if (FMDCBitmap.FImage.FHandle != 0)
						xe.OldBitmap = Elrevia.Vcl.Windows.Unit.SelectObject(unchecked((uint)xe.Handle), FMDCBitmap.FImage.FHandle);
					else
						xe.OldBitmap = 0;
					Handle = unchecked((uint)xe.Handle);
					Unit.BitmapCanvasList.Add(this);
				}
				finally
				{
					Unlock();
				}
			}
		}

		public TBitmapCanvas(TBitmap ABitmap)
		{
			xe = new TBitmapDC();
			FMDCBitmap = ABitmap;
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				FreeContext();
				GC.SuppressFinalize(this.xe);
				base.Dispose();
				Disposed_ = true;
			}
		}

		static TBitmapCanvas()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
				typeof(Unit).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		protected internal class fe : TCanvas.eq
		{
			public fe()
			{
				FInstanceTypeHandle = typeof(TBitmapCanvas).TypeHandle;
				FClassParent = TCanvas.eq.cjq;
			}

			internal static fe cke;

			static fe()
			{
				cke = new fe();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
					typeof(TBitmapCanvas).TypeHandle);
			}

			public virtual Object __n44d8890f883820620ec58307(TBitmap ABitmap)
			{
				return new TBitmapCanvas(ABitmap);
			}
		}
	}
}
