/*
 * Holds the GDI handles and DIB data of a shared bitmap image and releases them when the image is
 * freed or disposed.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
	public class TBitmapImage : TSharedImage
	{
		internal uint FHandle;

		internal uint FMaskHandle;

		internal uint FPalette;

		internal uint FDIBHandle;

		internal tagDIBSECTION FDIB;

		internal TMemoryStream FSaveStream;

		internal bool FFlag;

		internal ImageFormat FImageFormat;

		protected internal override void FreeHandle()
		{
			// A DIB handle equal to FHandle is skipped here and deleted once through the FHandle
			// branch, which then zeroes FDIBHandle too. Each bitmap handle goes through
			// DoFreeBitmapCanvases before DeleteObject; the palette is deleted directly.
			if (FDIBHandle != 0u && FDIBHandle != FHandle)
			{
				Unit.DoFreeBitmapCanvases(FDIBHandle);
				Elrevia.Vcl.Windows.Unit.DeleteObject(FDIBHandle);
				FDIBHandle = 0u;
			}
			if (FHandle != 0u)
			{
				Unit.DoFreeBitmapCanvases(FHandle);
				Elrevia.Vcl.Windows.Unit.DeleteObject(FHandle);
				if (FHandle == FDIBHandle)
				{
					FDIBHandle = 0u;
				}
				FHandle = 0u;
			}
			if (FMaskHandle != 0u)
			{
				Unit.DoFreeBitmapCanvases(FMaskHandle);
				Elrevia.Vcl.Windows.Unit.DeleteObject(FMaskHandle);
				FMaskHandle = 0u;
			}
			if (FPalette != 0u)
			{
				Elrevia.Vcl.Windows.Unit.DeleteObject(FPalette);
				FPalette = 0u;
			}
		}

		public override void Dispose()
		{
			if (!Disposed_)
			{
				FreeHandle();
				// FreeAndNil needs an object variable by ref, so the stream passes through a local
				// and the nulled result is written back.
				object stream = FSaveStream as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref stream);
				FSaveStream = stream as TMemoryStream;
				// The base Dispose calls FreeHandle again, which finds every handle already zero
				// and does nothing.
				base.Dispose();
				Disposed_ = true;
			}
		}

		static TBitmapImage()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TBitmapImage()
		{
			FDIB.__Initialize__();
		}
	}
}
