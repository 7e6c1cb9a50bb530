using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
	/// <summary>
	/// A bitmap graphic with the members that the Graphics unit, its canvases, brushes and pattern
	/// bitmaps call. Its image (FImage) holds a device-dependent bitmap of the screen's format,
	/// made when a handle is first needed, and its size; a monochrome mask is made from a colour
	/// on request. It reads and writes the Windows bitmap file format.
	/// </summary>
	public partial class TBitmap : TGraphic, IDisposable
	{
		internal TBitmapImage FImage;
		internal TBitmapCanvas FCanvas;
		internal TColor FTransparentColor = Unit.clDefault;
		protected internal bool Disposed_;

		public TBitmap()
		{
			FImage = new TBitmapImage();
			FImage.Reference();
		}

		static TBitmap()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FCanvas != null)
					FCanvas.Free();
				FImage.Release();
				Disposed_ = true;
			}
		}

		/// <summary>The canvas that draws into the bitmap; drawing marks the bitmap changed.</summary>
		public TCanvas Canvas
		{
			get
			{
				if (FCanvas == null)
				{
					FCanvas = new TBitmapCanvas(this);
					FCanvas.set_OnChange(new TNotifyEvent(Changed));
				}
				return FCanvas;
			}
		}

		[HBITMAP]
		public uint Handle
		{
			get
			{
				HandleNeeded();
				return FImage.FHandle;
			}
			set
			{
				// The bitmap takes over the given bitmap (a stock one ...) with its size.
				tagBITMAP bm;
				if (value == 0 || Elrevia.Vcl.Windows.Unit.GetObject(value, Marshal.SizeOf(typeof(tagBITMAP)), out bm) == 0)
					bm = default(tagBITMAP);
				NewImage(bm.bmWidth, bm.bmHeight);
				FImage.FHandle = value;
				Changed(this);
			}
		}

		/// <summary>
		/// The image is always a device-dependent bitmap here, which is the only kind its callers
		/// ask for, so setting it changes nothing.
		/// </summary>
		public TBitmapHandleType HandleType
		{
			get { return TBitmapHandleType.bmDDB; }
			set { }
		}

		public TColor TransparentColor
		{
			get { return FTransparentColor; }
			set { FTransparentColor = value; }
		}

		/// <summary>The monochrome mask of the transparent colour, made on first use.</summary>
		[HBITMAP]
		public uint MaskHandle
		{
			get
			{
				if (FImage.FMaskHandle == 0)
					FImage.FMaskHandle = CreateMask(FTransparentColor);
				return FImage.FMaskHandle;
			}
		}

		private static readonly ushort[] PixelFormatBits = { 0, 0, 0, 0, 16, 16, 24, 32, 0 };

		/// <summary>
		/// pfDevice while the image is a device-dependent bitmap. Setting another format makes the
		/// image a DIB section of that many bits per pixel (15 and more; the palette formats are kept
		/// as the device's) with the old pixels copied over, so its scan lines can be read and written.
		/// </summary>
		public TPixelFormat PixelFormat
		{
			get
			{
				if (FImage.FDIBHandle == 0)
					return TPixelFormat.pfDevice;
				int index = Array.IndexOf(PixelFormatBits, FImage.FDIB.dsBmih.biBitCount, 1);
				return index > 0 ? (TPixelFormat)index : TPixelFormat.pfCustom;
			}
			set
			{
				if (value == PixelFormat || PixelFormatBits[(int)value] == 0)
					return;
				int width = Width, height = Height;
				tagBITMAPINFOHEADER header = new tagBITMAPINFOHEADER();
				header.biSize = (uint)Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
				header.biWidth = width;
				header.biHeight = height;
				header.biPlanes = 1;
				header.biBitCount = PixelFormatBits[(int)value];
				IntPtr info = Marshal.AllocHGlobal((int)header.biSize + 256 * 4);
				uint dib;
				try
				{
					Marshal.Copy(new byte[header.biSize + 256 * 4], 0, info, (int)header.biSize + 256 * 4);
					Marshal.StructureToPtr(header, info, false);
					IntPtr bits;
					dib = (uint)Unit.CheckOutOfResourcesError((int)Elrevia.Vcl.Windows.Unit.CreateDIBSection(0, info, Elrevia.Vcl.Windows.Unit.DIB_RGB_COLORS, out bits, 0, 0));
				}
				finally
				{
					Marshal.FreeHGlobal(info);
				}
				if (FImage.FHandle != 0)
				{
					uint dc = Elrevia.Vcl.Windows.Unit.CreateCompatibleDC(0);
					uint old = Elrevia.Vcl.Windows.Unit.SelectObject(dc, dib);
					Canvas.Lock();
					try
					{
						Elrevia.Vcl.Windows.Unit.BitBlt(dc, 0, 0, width, height, Canvas.Handle, 0, 0, Unit.cmSrcCopy);
					}
					finally
					{
						Canvas.Unlock();
						Elrevia.Vcl.Windows.Unit.SelectObject(dc, old);
						Elrevia.Vcl.Windows.Unit.DeleteDC(dc);
					}
				}
				NewImage(width, height);
				FImage.FHandle = dib;
				FImage.FDIBHandle = dib;
				Elrevia.Vcl.Windows.Unit.GetObject(dib, Marshal.SizeOf(typeof(tagDIBSECTION)), out FImage.FDIB);
				Changed(this);
			}
		}

		/// <summary>
		/// The address of a row's pixels (ScanLine); the bitmap must be a DIB section (PixelFormat).
		/// Its rows are stored bottom-up, each padded to 32 bits.
		/// </summary>
		public IntPtr this[int Row]
		{
			get
			{
				Elrevia.Vcl.Windows.Unit.GdiFlush();
				int stride = Unit.BytesPerScanline(Width, FImage.FDIB.dsBmih.biBitCount, 32);
				return FImage.FDIB.dsBm.bmBits + (Height - 1 - Row) * stride;
			}
		}

		/// <summary>
		/// Makes the bitmap's handle when it has a size and none yet: a bitmap compatible with the
		/// screen.
		/// </summary>
		internal void HandleNeeded()
		{
			if (FImage.FHandle == 0 && Width > 0 && Height > 0)
			{
				uint dc = Elrevia.Vcl.Windows.Unit.GetDC(0);
				try
				{
					FImage.FHandle = (uint)Unit.CheckOutOfResourcesError((int)Elrevia.Vcl.Windows.Unit.CreateCompatibleBitmap(dc, Width, Height));
				}
				finally
				{
					Elrevia.Vcl.Windows.Unit.ReleaseDC(0, dc);
				}
			}
		}

		/// <summary>
		/// A device-dependent bitmap carries no colour table, so there is no palette to make; the
		/// image's palette stays as it is.
		/// </summary>
		internal void PaletteNeeded()
		{
		}

		/// <summary>
		/// Turns the bitmap into its monochrome mask: pixels of TransparentColor become white, all
		/// others black.
		/// </summary>
		public void Mask(TColor TransparentColor)
		{
			uint mask = CreateMask(TransparentColor);
			NewImage(Width, Height);
			FImage.FHandle = mask;
			Changed(this);
		}

		private uint CreateMask(TColor Color)
		{
			HandleNeeded();
			if (FImage.FHandle == 0)
				return 0;
			uint mask = Elrevia.Vcl.Windows.Unit.CreateBitmap(Width, Height, 1, 1, IntPtr.Zero);
			uint maskDC = Elrevia.Vcl.Windows.Unit.CreateCompatibleDC(0);
			uint oldMask = Elrevia.Vcl.Windows.Unit.SelectObject(maskDC, mask);
			Canvas.Lock();
			try
			{
				uint dc = Canvas.Handle;
				// A colour-to-monochrome copy makes the pixels of the background colour white.
				uint oldBk = Elrevia.Vcl.Windows.Unit.SetBkColor(dc, (uint)Unit.ColorToRGB(Color));
				Elrevia.Vcl.Windows.Unit.BitBlt(maskDC, 0, 0, Width, Height, dc, 0, 0, Unit.cmSrcCopy);
				Elrevia.Vcl.Windows.Unit.SetBkColor(dc, oldBk);
			}
			finally
			{
				Canvas.Unlock();
				Elrevia.Vcl.Windows.Unit.SelectObject(maskDC, oldMask);
				Elrevia.Vcl.Windows.Unit.DeleteDC(maskDC);
			}
			return mask;
		}

		/// <summary>
		/// Drops the image (the canvas loses its context with the handle) and starts an empty one of
		/// the given size.
		/// </summary>
		private void NewImage(int AWidth, int AHeight)
		{
			if (FCanvas != null)
				FCanvas.FreeContext();
			FImage.Release();
			FImage = new TBitmapImage();
			FImage.Reference();
			FImage.FDIB.dsBm.bmWidth = AWidth;
			FImage.FDIB.dsBm.bmHeight = AHeight;
		}

		/// <summary>
		/// A bitmap is copied: its size, pixels and transparent colour. Anything else goes to
		/// TGraphic.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source == null || Source is TBitmap)
			{
				TBitmap bitmap = Source as TBitmap;
				NewImage(bitmap != null ? bitmap.Width : 0, bitmap != null ? bitmap.Height : 0);
				if (bitmap != null)
				{
					FTransparentColor = bitmap.FTransparentColor;
					if (bitmap.FImage.FHandle != 0)
					{
						TRect rect = Elrevia.Vcl.Types.Unit.Rect(0, 0, Width, Height);
						Canvas.CopyRect(rect, bitmap.Canvas, rect);
					}
				}
				Changed(this);
			}
			else
				base.Assign(Source);
		}

		protected internal override bool GetEmpty()
		{
			return FImage.FHandle == 0 && (Width == 0 || Height == 0);
		}

		protected internal override int GetWidth()
		{
			return FImage.FDIB.dsBm.bmWidth;
		}

		protected internal override int GetHeight()
		{
			return FImage.FDIB.dsBm.bmHeight;
		}

		/// <summary>A new size starts a new, blank image.</summary>
		protected internal override void SetWidth(int Value)
		{
			if (Value != Width)
			{
				NewImage(Value, Height);
				Changed(this);
			}
		}

		protected internal override void SetHeight(int Value)
		{
			if (Value != Height)
			{
				NewImage(Width, Value);
				Changed(this);
			}
		}

		protected internal override void Draw(TCanvas ACanvas, TRect Rect)
		{
			if (Empty)
				return;
			Canvas.Lock();
			try
			{
				Elrevia.Vcl.Windows.Unit.StretchBlt(ACanvas.Handle, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top,
					Canvas.Handle, 0, 0, Width, Height, (uint)ACanvas.CopyMode);
			}
			finally
			{
				Canvas.Unlock();
			}
		}

		/// <summary>
		/// Reads a Windows bitmap file: the file header ("BM", the offset of the bits), the DIB
		/// header with its colour table, then the bits, made into a bitmap compatible with the
		/// screen.
		/// </summary>
		public override void LoadFromStream(TStream Stream)
		{
			byte[] fileHeader = new byte[14];
			Stream.ReadBuffer(ref fileHeader, 14);
			if (fileHeader[0] != (byte)'B' || fileHeader[1] != (byte)'M')
				Unit.InvalidBitmap();
			int offBits = BitConverter.ToInt32(fileHeader, 10);
			byte[] info = new byte[offBits - 14];
			Stream.ReadBuffer(ref info, info.Length);
			tagBITMAPINFOHEADER header = (tagBITMAPINFOHEADER)Elrevia.Vcl.WinUtils.Unit.BytesToStructure(info, typeof(tagBITMAPINFOHEADER));
			byte[] bits = new byte[Unit.BytesPerScanline(header.biWidth, header.biBitCount, 32) * System.Math.Abs(header.biHeight)];
			Stream.ReadBuffer(ref bits, bits.Length);
			NewImage(header.biWidth, System.Math.Abs(header.biHeight));
			IntPtr infoPtr = Marshal.AllocHGlobal(info.Length);
			uint dc = Elrevia.Vcl.Windows.Unit.GetDC(0);
			try
			{
				Marshal.Copy(info, 0, infoPtr, info.Length);
				FImage.FHandle = (uint)Unit.CheckOutOfResourcesError((int)Elrevia.Vcl.Windows.Unit.CreateDIBitmap(dc, ref header, Elrevia.Vcl.Windows.Unit.CBM_INIT, bits, infoPtr, Elrevia.Vcl.Windows.Unit.DIB_RGB_COLORS));
			}
			finally
			{
				Elrevia.Vcl.Windows.Unit.ReleaseDC(0, dc);
				Marshal.FreeHGlobal(infoPtr);
			}
			Changed(this);
		}

		/// <summary>
		/// Writes the bitmap as a Windows bitmap file of its own colour depth (GetDIB fills the
		/// header, the colour table and the bits).
		/// </summary>
		public override void SaveToStream(TStream Stream)
		{
			HandleNeeded();
			if (FImage.FHandle == 0)
				return;
			uint infoSize = 0, imageSize = 0;
			Unit.GetDIBSizes(FImage.FHandle, ref infoSize, ref imageSize);
			byte[] bits = new byte[imageSize];
			byte[] info = new byte[infoSize];
			IntPtr infoPtr = Marshal.AllocHGlobal((int)infoSize);
			try
			{
				Marshal.Copy(info, 0, infoPtr, info.Length);
				if (!Unit.GetDIB(FImage.FHandle, FImage.FPalette, infoPtr, ref bits))
					Unit.InvalidBitmap();
				Marshal.Copy(infoPtr, info, 0, info.Length);
			}
			finally
			{
				Marshal.FreeHGlobal(infoPtr);
			}
			byte[] fileHeader = new byte[14];
			fileHeader[0] = (byte)'B';
			fileHeader[1] = (byte)'M';
			BitConverter.GetBytes((int)(14 + infoSize + imageSize)).CopyTo(fileHeader, 2);
			BitConverter.GetBytes((int)(14 + infoSize)).CopyTo(fileHeader, 10);
			Stream.WriteBuffer(fileHeader, 14);
			Stream.WriteBuffer(info, info.Length);
			Stream.WriteBuffer(bits, bits.Length);
		}

		/// <summary>The clipboard gets a copy of the bitmap (format 2) and of its palette.</summary>
		public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
		{
			AFormat = 2;
			AData = (int)Elrevia.Vcl.Windows.Unit.CopyImage(Handle, Elrevia.Vcl.Windows.Unit.IMAGE_BITMAP, 0, 0, 0);
			APalette = Unit.CopyPalette(FImage.FPalette);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TGraphic.MetaTGraphic
		{
			internal static readonly MetaClass Instance = new MetaClass();

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TBitmap).TypeHandle;
				FClassParent = TGraphic.MetaTGraphic.cjp;
			}

			public override object Create()
			{
				return new TBitmap();
			}
		}
	}
}
