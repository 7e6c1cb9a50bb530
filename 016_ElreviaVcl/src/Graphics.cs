/*
 * Wraps a GDI bitmap in TBitmap, whose pixels, handles, palette, mask, image format and kept save
 * stream live in a reference-counted TBitmapImage (FImage) that several bitmaps can share. Readers
 * such as GetHandle, GetPalette and GetMaskHandle first call a matching HandleNeeded,
 * PaletteNeeded or MaskHandleNeeded, then return the field. Writers call Changing before touching
 * the image and Changed afterwards; Changing drops the kept save stream and Changed clears
 * FMaskBitsValid. Loading goes from LoadFromStream or ReadData through ReadStream and ReadDIB,
 * which decode with System.Drawing and hand the result to NewImage. The Canvas is a BitmapCanvas
 * created on first use, whose change events feed back into Changed and Changing.
 */
namespace Elrevia.Vcl.Graphics
{
	using System;
	using System.Runtime.InteropServices;
	using System.IO;
	using System.Globalization;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	#pragma warning disable 0067, 0162, 0169, 0219, 0414, 1030

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Graphics")]
	public partial class TBitmap: TGraphic, System.IDisposable
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class BitmapFactory : TGraphic.MetaTGraphic
		{

			public BitmapFactory()
			{
				// Points the factory at TBitmap so CreateInstance and the base metaclass agree on
				// the produced type.
				FInstanceTypeHandle = typeof(TBitmap).TypeHandle;
				FClassParent = TGraphic.MetaTGraphic.cjp;
			}

			static BitmapFactory()
			{
				// Stores one factory instance in aso, then forces TBitmap's static constructor to
				// run so Graphics is initialized before any instance is made.
				aso = new TBitmap.BitmapFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBitmap).TypeHandle);
			}

			public override object CreateInstance()
			{
				object __result;
				__result = new TBitmap();
				return __result;
			}
		}

		/// <summary>
		/// Runs before any change to pixels, handle or palette, so the color counts and the kept
		/// save stream no longer describe an image that is about to differ.
		/// </summary>
		internal void Changing(object Sender)
		{
			FreeImage();
			FImage.FDIB.dsBmih.biClrUsed = 0;
			FImage.FDIB.dsBmih.biClrImportant = 0;
			{
				// FreeAndNil takes a ref object, and C# cannot pass a TMemoryStream field there
				// directly, so a temporary carries the value there and back; the same pattern
				// recurs below.
				object temp1;
				temp1 = FImage.FSaveStream;
				SysUtils.FreeAndNil(ref temp1);
				FImage.FSaveStream = temp1 as TMemoryStream;
			}
		}

		/// <summary>
		/// Releases only the canvas's context; with no canvas yet there is nothing to free.
		/// </summary>
		internal void FreeContext()
		{
			if (FCanvas != null)
			{
				(FCanvas as BitmapCanvas).FreeContext();
			}
		}

		internal TCanvas GetCanvas()
		{
			TCanvas Result;
			// The canvas is built only once; the second null test keeps any canvas present after
			// HandleNeeded has run.
			if (FCanvas == null)
			{
				HandleNeeded();
				if (FCanvas == null)
				{
					FCanvas = new BitmapCanvas(this);
					// Wiring the canvas events to this bitmap makes drawing on the canvas drop the
					// save stream and mask bits, just as direct changes do.
					FCanvas.OnChange = Changed;
					FCanvas.OnChanging = Changing;
				}
			}
			Result = FCanvas;
			return Result;
		}

		[return: Elrevia.Delphi.THandle()]
		internal virtual IntPtr GetHandle()
		{
			IntPtr Result;
			// The canvas context is released and Changing is called before the handle is given
			// out, since the caller may draw on the raw handle without this class seeing it.
			FreeContext();
			HandleNeeded();
			Changing(this);
			Result = FImage.FHandle;
			return Result;
		}

		[return: Elrevia.Delphi.THandle()]
		internal virtual IntPtr GetMaskHandle()
		{
			IntPtr Result;
			MaskHandleNeeded();
			Result = FImage.FMaskHandle;
			return Result;
		}

		internal unsafe bool GetMonochrome()
		{
			bool Result;
			// The field lives inside a class, so its address can only be taken while fixed; e.g. 1
			// plane at 1 bit per pixel gives true, 1 plane at 8 bits gives false.
			fixed (tagBITMAP* Bm = &FImage.FDIB.dsBm)
			{
				Result = ((*Bm).bmPlanes == 1) && ((*Bm).bmBitsPixel == 1);
			}
			return Result;
		}

		internal TColor GetTransparentColor()
		{
			TColor Result;
			// In auto mode the color is derived: white for monochrome, otherwise the bottom-left
			// pixel at x 0, y Height-1.
			if (FTransparentColor == TColor.clDefault)
			{
				if (Monochrome)
				{
					Result = ((TColor)0x00FFFFFF);
				}
				else
				{
					Result = Canvas[0, Height - 1];
				}
			}
			else
			{
				Result = ((TColor)Graphics.ColorToRGB(FTransparentColor));
			}
			// The flag bit is ORed into every result, so white 0x00FFFFFF comes back as
			// 0x02FFFFFF.
			Result = Result | ((TColor)0x02000000);
			return Result;
		}

		internal void ReadStream(TStream Stream, int Size)
		{
			TMemoryStream MemStream = default(TMemoryStream);
			tagDIBSECTION DIB = default(tagDIBSECTION);
			DIB.__Initialize__();
			FreeContext();
			// A zero size makes an empty image from a zeroed DIB without reading the stream.
			if (Size == 0)
			{
				NewImage(IntPtr.Zero, IntPtr.Zero, DIB, null, null);
			}
			else if (Stream.Position == 0)
			{
				ReadDIB(Stream, ((uint)(Size)));
			}
			else
			{
				// When data starts mid-stream, exactly Size bytes are copied into a stream of
				// their own, because ReadDIB places the image at the last ImageSize bytes of
				// whatever stream it is given.
				MemStream = new TMemoryStream();
				MemStream.SetSize(System.Convert.ToInt64(Size));
				MemStream.CopyFrom(Stream, System.Convert.ToInt64(Size));
				ReadDIB(MemStream, ((uint)(Size)));
			}
		}

		internal void SetMaskHandle([THandle()] IntPtr Value)
		{
			TBitmapImage Image = default(TBitmapImage);
			Image = FImage;
			// Image aliases the shared FImage, so the new mask reaches every bitmap that
			// references it; both validity flags are set because a supplied mask needs no
			// rebuilding.
			if (Image.FMaskHandle != Value)
			{
				Image.FMaskHandle = Value;
				FMaskValid = true;
				FMaskBitsValid = true;
			}
		}

		internal void SetTransparentColor(TColor Value)
		{
			if (Value != FTransparentColor)
			{
				// Mode follows the color: clDefault means auto, any other value fixes it.
				if (Value == TColor.clDefault)
				{
					FTransparentMode = TTransparentMode.tmAuto;
				}
				else
				{
					FTransparentMode = TTransparentMode.tmFixed;
				}
				FTransparentColor = Value;
				// When more than one bitmap holds this image, CopyImage runs from its handle,
				// palette and DIB; the reference is captured before HandleNeeded and CopyImage.
				if (FImage.FRefCount > 1)
				{
					TBitmapImage Image = default(TBitmapImage);
					Image = FImage;
					HandleNeeded();
					CopyImage(Image.FHandle, Image.FPalette, Image.FDIB);
				}
				Changed(this);
			}
		}

		internal void SetTransparentMode(TTransparentMode Value)
		{
			if (Value != FTransparentMode)
			{
				if (Value == TTransparentMode.tmAuto)
				{
					SetTransparentColor(TColor.clDefault);
				}
				else
				{
					// Switching to fixed freezes the color auto mode would pick now, flag bit
					// included; e.g. a bottom-left red 0x000000FF is stored as 0x020000FF.
					SetTransparentColor(GetTransparentColor());
				}
			}
		}

		internal bool TransparentColorStored()
		{
			bool Result;
			// The color is worth streaming only when fixed; in auto mode it is derived again on
			// read.
			Result = FTransparentMode == TTransparentMode.tmFixed;
			return Result;
		}

		internal System.Drawing.Imaging.ImageFormat GetImageFormat()
		{
			System.Drawing.Imaging.ImageFormat Result;
			Result = FImage.FImageFormat;
			return Result;
		}

		internal unsafe IntPtr GetScanline(int Row)
		{
			IntPtr Result;
			// Changing runs first because the returned pointer lets the caller write pixels
			// directly.
			Changing(this);
			fixed (tagBITMAP* Bm = &FImage.FDIB.dsBm)
			{
				if ((Row < 0) || (Row >= (*Bm).bmHeight))
				{
					Graphics.InvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SScanLine"));
				}
				DIBNeeded();
				// GdiFlush makes pending GDI drawing land in the bits before they are read or
				// written through the pointer.
				Windows.GdiFlush();
				// DIB rows are stored bottom-up, so with height 10 row 0 maps to memory row 9, at
				// bmBits plus 9 times the 32-bit-aligned stride from BytesPerScanline.
				Row = (*Bm).bmHeight - Row - 1;
				Result = new IntPtr((*Bm).bmBits.ToInt64() + Row * Graphics.BytesPerScanline((*Bm).bmWidth, (*Bm).bmBitsPixel, 32));
			}
			return Result;
		}

		internal void ReadDIB(TStream Stream, uint ImageSize)
		{
			TMemoryStream MemStream = default(TMemoryStream);
			System.Drawing.Bitmap Bitmap = default(System.Drawing.Bitmap);
			System.Drawing.Imaging.ImageFormat ImgFmt = default(System.Drawing.Imaging.ImageFormat);
			IntPtr ImgBits = default(IntPtr);
			IntPtr ImgPal = default(IntPtr);
			tagDIBSECTION DIB = default(tagDIBSECTION);
			DIB.__Initialize__();
			// System.Drawing decodes the image; InternalLoadFromBitmap turns it into bits, palette
			// and DIB header, and RawFormat is read before Dispose frees the managed bitmap.
			Bitmap = System.Drawing.Image.FromStream(((System.IO.Stream)(Stream))) as System.Drawing.Bitmap;
			InternalLoadFromBitmap(Bitmap, ref ImgBits, ref ImgPal, ref DIB);
			ImgFmt = Bitmap.RawFormat;
			Bitmap.Dispose();
			MemStream = new TMemoryStream();
			// The stream's last ImageSize bytes are taken as the image; e.g. Size 1000 and
			// ImageSize 400 copies from 600. They are kept as the save stream alongside the
			// decoded image.
			Stream.Position = Stream.Size - ImageSize;
			MemStream.SetSize((long)ImageSize);
			MemStream.CopyFrom(Stream, ImageSize);
			NewImage(ImgBits, ImgPal, DIB, ImgFmt, MemStream);
			Changed(this);
		}

		internal void SetImageFormat(System.Drawing.Imaging.ImageFormat Value)
		{
			TBitmapImage Image = default(TBitmapImage);
			Image = FImage;
			// A new format makes the kept save stream stale, since it holds bytes in the old
			// format, so it is freed.
			if (!System.Object.Equals(Value, Image.FImageFormat))
			{
				Image.FImageFormat = Value;
				{
					object temp2;
					temp2 = FImage.FSaveStream;
					SysUtils.FreeAndNil(ref temp2);
					FImage.FSaveStream = temp2 as TMemoryStream;
				}
			}
		}

		internal void PreMultiplyAlpha()
		{
			IntPtr Pixel;
			ushort A;
			// Only 32-bit images carry an alpha byte; other depths and an image without bits are
			// left unchanged.
			if (FImage.FDIB.dsBmih.biBitCount == 32)
			{
				Pixel = FImage.FDIB.dsBm.bmBits;
				if (Pixel != IntPtr.Zero)
				{
					// Pixels are walked 4 bytes at a time over biSizeImage bytes, in byte order
					// blue, green, red, alpha.
					while (Pixel.ToInt64() < FImage.FDIB.dsBm.bmBits.ToInt64() + FImage.FDIB.dsBmih.biSizeImage)
					{
						A = Marshal.ReadByte(Pixel, 0x00000003);
						// Each color channel is scaled by alpha and truncated: 200 with alpha 128
						// gives 25600/255 = 100.
						Marshal.WriteByte(Pixel, 0x00000000, ((byte)((int)((Marshal.ReadByte(Pixel, 0x00000000) * A) / 255))));
						Marshal.WriteByte(Pixel, 0x00000001, ((byte)((int)((Marshal.ReadByte(Pixel, 0x00000001) * A) / 255))));
						Marshal.WriteByte(Pixel, 0x00000002, ((byte)((int)((Marshal.ReadByte(Pixel, 0x00000002) * A) / 255))));
						Pixel = new IntPtr(Pixel.ToInt64() + 4);
					}
				}
			}
		}

		internal void UnPreMultiplyAlpha()
		{
			IntPtr Pixel;
			ushort A;
			if (FImage.FDIB.dsBmih.biBitCount == 32)
			{
				Pixel = FImage.FDIB.dsBm.bmBits;
				if (Pixel != IntPtr.Zero)
				{
					while (Pixel.ToInt64() < FImage.FDIB.dsBm.bmBits.ToInt64() + FImage.FDIB.dsBmih.biSizeImage)
					{
						A = Marshal.ReadByte(Pixel, 0x00000003);
						// Zero alpha would divide by zero, so the color is cleared instead.
						if (A == 0)
						{
							Marshal.WriteByte(Pixel, 0x00000000, ((byte)((int)(0))));
							Marshal.WriteByte(Pixel, 0x00000001, ((byte)((int)(0))));
							Marshal.WriteByte(Pixel, 0x00000002, ((byte)((int)(0))));
						}
						else
						{
							// Reverses the scaling with truncation, so 100 at alpha 128 gives
							// 25500/128 = 199; a round trip can lose one step.
							Marshal.WriteByte(Pixel, 0x00000000, ((byte)((int)((Marshal.ReadByte(Pixel, 0x00000000) * 255) / A))));
							Marshal.WriteByte(Pixel, 0x00000001, ((byte)((int)((Marshal.ReadByte(Pixel, 0x00000001) * 255) / A))));
							Marshal.WriteByte(Pixel, 0x00000002, ((byte)((int)((Marshal.ReadByte(Pixel, 0x00000002) * 255) / A))));
						}
						Pixel = new IntPtr(Pixel.ToInt64() + 4);
					}
				}
			}
		}

		internal void SetAlphaFormat(TAlphaFormat Value)
		{
			if (FAlphaFormat != Value)
			{
				// Pixels change only on a move away from or back to afIgnored; a move between the
				// other formats just relabels the data.
				if (FAlphaFormat == TAlphaFormat.afIgnored)
				{
					PreMultiplyAlpha();
				}
				else if (Value == TAlphaFormat.afIgnored)
				{
					UnPreMultiplyAlpha();
				}
				FAlphaFormat = Value;
			}
		}

		protected internal override bool GetSupportsPartialTransparency()
		{
			bool Result;
			Result = (FImage.FDIB.dsBmih.biBitCount == 32) && ((FAlphaFormat == TAlphaFormat.afDefined) || (FAlphaFormat == TAlphaFormat.afPremultiplied));
			return Result;
		}

		protected internal override void Changed(object Sender)
		{
			// Any change makes the mask bits stale, so the flag is cleared before listeners are
			// told.
			FMaskBitsValid = false;
			base.Changed(Sender);
		}

		protected internal override int GetHeight()
		{
			int Result;
			// A negative bmHeight marks a top-down DIB, so the magnitude is the height.
			Result = System.Math.Abs(FImage.FDIB.dsBm.bmHeight);
			return Result;
		}

		[return: Elrevia.Delphi.THandle()]
		protected internal override IntPtr GetPalette()
		{
			IntPtr Result;
			PaletteNeeded();
			Result = FImage.FPalette;
			return Result;
		}

		protected internal override int GetWidth()
		{
			int Result;
			Result = FImage.FDIB.dsBm.bmWidth;
			return Result;
		}

		protected internal override void ReadData(TStream Stream)
		{
			int Size = 0;
			// Data written by the filer starts with a 4-byte length, which tells ReadStream how
			// many bytes belong to this image.
			Stream.Read(ref Size, (int)4);
			ReadStream(Stream, Size);
		}

		protected internal override void SetHeight(int Value)
		{
			// Keeps the current width and changes only the height; SetWidth below does the
			// reverse, both through SetSize.
			SetSize(FImage.FDIB.dsBm.bmWidth, Value);
		}

		protected internal override void SetWidth(int Value)
		{
			SetSize(Value, FImage.FDIB.dsBm.bmHeight);
		}

		protected internal override void WriteData(TStream Stream)
		{
			// The true argument differs from SaveToStream, which passes false; ReadData expects
			// the 4-byte length in front of the image.
			WriteStream(Stream, true);
		}

		public TBitmap()
		{
			// A new bitmap starts in auto transparency with alpha ignored, holding the one
			// reference to a fresh image.
			FTransparentColor = TColor.clDefault;
			FAlphaFormat = TAlphaFormat.afIgnored;
			FImage = new TBitmapImage();
			FImage.Reference();
			// When Graphics.DDBsOnly is set, every new bitmap is switched to a device-dependent
			// handle type.
			if (Graphics.DDBsOnly)
			{
				HandleType = TBitmapHandleType.bmDDB;
			}
		}
		#pragma warning disable 693
		public virtual void Dispose()
		{
			// The Disposed_ guard makes repeated calls do nothing; the context is freed before the
			// shared image is released and the canvas destroyed.
			if (!Disposed_)
			{
				FreeContext();
				FImage.Release();
				{
					object temp3;
					temp3 = FCanvas;
					SysUtils.FreeAndNil(ref temp3);
					FCanvas = temp3 as TCanvas;
				}
				Disposed_ = true;
			}
		}
		
		#pragma warning restore 693

		public void Dormant()
		{
			TMemoryStream MemStream = default(TMemoryStream);
			tagDIBSECTION DIB = default(tagDIBSECTION);
			DIB.__Initialize__();
			MemStream = new TMemoryStream();
			// The image is saved to memory and rebuilt from that stream with no handle or palette;
			// the header is kept but its bits pointer is cleared, so no reference to the old pixel
			// memory survives.
			SaveToStream(MemStream);
			MemStream.Size = MemStream.Size;
			DIB = FImage.FDIB;
			DIB.__nc8d204cec111633a37a5c28c();
			DIB.dsBm.bmBits = IntPtr.Zero;
			FreeContext();
			{
				object temp4;
				temp4 = FCanvas;
				SysUtils.FreeAndNil(ref temp4);
				FCanvas = temp4 as TCanvas;
			}
			NewImage(IntPtr.Zero, IntPtr.Zero, DIB, FImage.FImageFormat, MemStream);
		}

		public override void LoadFromStream(TStream Stream)
		{
			// Reads everything from the current position to the end of the stream.
			ReadStream(Stream, ((int)(Stream.Size - Stream.Position)));
		}

		[return: Elrevia.Delphi.THandle()]
		public IntPtr ReleaseHandle()
		{
			IntPtr Result;
			TBitmapImage Image = default(TBitmapImage);
			// The caller takes ownership of the handle, so this image forgets it; when it is also
			// the DIB handle, the DIB handle and bits pointer are cleared too.
			HandleNeeded();
			Changing(this);
			Image = FImage;
			Result = Image.FHandle;
			if (Image.FHandle == Image.FDIBHandle)
			{
				Image.FDIBHandle = IntPtr.Zero;
				Image.FDIB.dsBm.bmBits = IntPtr.Zero;
			}
			Image.FHandle = IntPtr.Zero;
			return Result;
		}

		[return: Elrevia.Delphi.THandle()]
		public IntPtr ReleaseMaskHandle()
		{
			IntPtr Result;
			// GetMaskHandle builds the mask if needed before ownership passes to the caller.
			Result = GetMaskHandle();
			FImage.FMaskHandle = IntPtr.Zero;
			return Result;
		}

		[return: Elrevia.Delphi.THandle()]
		public IntPtr ReleasePalette()
		{
			IntPtr Result;
			HandleNeeded();
			// As with ReleaseHandle, the palette becomes the caller's, and the image keeps none.
			Changing(this);
			Result = FImage.FPalette;
			FImage.FPalette = IntPtr.Zero;
			return Result;
		}

		public override void SaveToClipboardFormat(ref ushort Format, [THandle()] ref IntPtr Data, [THandle()] ref IntPtr APalette)
		{
			TBitmapImage Image = default(TBitmapImage);
			tagDIBSECTION DIB = default(tagDIBSECTION);
			DIB.__Initialize__();
			Format = 2;
			HandleNeeded();
			Image = FImage;
			DIB = Image.FDIB;
			// A header copy with biSize 0 and no bits pointer is handed to CopyBitmap, which
			// builds a separate bitmap for the clipboard.
			DIB.__nc8d204cec111633a37a5c28c();
			DIB.dsBmih.biSize = 0;
			DIB.dsBm.bmBits = IntPtr.Zero;
			Data = Graphics.CopyBitmap(Image.FHandle, Image.FPalette, Image.FPalette, ref DIB, FCanvas);
			try
			{
				APalette = Graphics.CopyPalette(FImage.FPalette);
			}
			catch (System.Exception E)
			{
				object Current = (E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E);
				Elrevia.Delphi.Units.System.CurrentException = Current;
				// If copying the palette fails, the bitmap just copied is deleted so it is not
				// left behind, then the error is rethrown.
				Windows.DeleteObject(Data);
				throw;
			}
		}

		public override void SaveToStream(TStream Stream)
		{
			WriteStream(Stream, false);
		}

		public override void SetSize(int AWidth, int AHeight)
		{
			TBitmapImage Image = default(TBitmapImage);
			tagDIBSECTION DIB = default(tagDIBSECTION);
			DIB.__Initialize__();
			// HandleNeeded runs first so FDIB reflects the real size before it is compared; an
			// equal size does nothing.
			HandleNeeded();
			Image = FImage;
			if (Image.FDIB.dsBm.bmWidth != AWidth || Image.FDIB.dsBm.bmHeight != AHeight)
			{
				DIB = Image.FDIB;
				DIB.__nc8d204cec111633a37a5c28c();
				// Width and height are set in both the BITMAP and header parts of the copy; e.g.
				// SetHeight(80) on a 100x50 bitmap passes 100x80 to CopyImage.
				DIB.dsBm.bmWidth = AWidth;
				DIB.dsBm.bmHeight = AHeight;
				DIB.dsBmih.biWidth = AWidth;
				DIB.dsBmih.biHeight = AHeight;
				CopyImage(Image.FHandle, Image.FPalette, DIB);
				Changed(this);
			}
		}

		public override int GetHashCode()
		{
			int Result;
			// Mixes in the image and, if present, the canvas, shifted so equal hashes do not
			// cancel out.
			Result = base.GetHashCode() ^ (FImage.GetHashCode() << 1);
			if (FCanvas != null)
			{
				Result = Result ^ (FCanvas.GetHashCode() << 2);
			}
			return Result;
		}

		public void LoadFromBitmap(System.Drawing.Bitmap Bitmap)
		{
			tagDIBSECTION DIB = default(tagDIBSECTION);
			DIB.__Initialize__();
			IntPtr Img = default(IntPtr);
			IntPtr Pal = default(IntPtr);
			InternalLoadFromBitmap(Bitmap, ref Img, ref Pal, ref DIB);
			// The decoded bitmap's RawFormat becomes the image format; no save stream is kept.
			NewImage(Img, Pal, DIB, Bitmap.RawFormat, null);
			Changed(this);
		}

		public void LoadFromResourceName([In()] string ResName, [In()] string BaseName, System.Reflection.Assembly ResourceAssembly, [Optional()][DefaultParameterValue(null)] CultureInfo Culture)
		{
			System.Resources.ResourceManager Mgr = new System.Resources.ResourceManager(BaseName, ResourceAssembly);
			// A null Culture makes ResourceManager use the current UI culture; the entry is cast
			// with as, so a non-bitmap value arrives as null.
			LoadFromBitmap(Mgr.GetObject(ResName, Culture) as System.Drawing.Bitmap);
		}

		public void LoadFromResourceName([In()] string ResName, [In()] string BaseName, System.Reflection.Assembly ResourceAssembly, Type ResourceSet, [Optional()][DefaultParameterValue(null)] CultureInfo Culture)
		{
			System.Resources.ResourceManager Mgr = new System.Resources.ResourceManager(BaseName, ResourceAssembly, ResourceSet);
			LoadFromBitmap(Mgr.GetObject(ResName, Culture) as System.Drawing.Bitmap);
		}

		public void LoadFromResourceName([In()] string ResName, Type AType, [Optional()][DefaultParameterValue(null)] CultureInfo Culture)
		{
			System.Resources.ResourceManager Mgr = new System.Resources.ResourceManager(AType);
			LoadFromBitmap(Mgr.GetObject(ResName, Culture) as System.Drawing.Bitmap);
		}

		public void LoadFromResourceName([THandle()] IntPtr Instance, [In()] string ResName)
		{
			tagDIBSECTION DIB = default(tagDIBSECTION);
			DIB.__Initialize__();
			IntPtr Module = default(IntPtr);
			// The loaded handle is queried with GetObject so NewImage gets its dimensions and
			// bits; no palette is supplied.
			Module = Windows.LoadImage(Instance, ResName, 0, 0, 0, 0x2000 | 0x0040);
			Windows.GetObject(Module, Marshal.SizeOf(DIB), out DIB);
			NewImage(Module, IntPtr.Zero, DIB, null, null);
			Changed(this);
		}

		public void LoadFromResourceID([THandle()] IntPtr Instance, int ResID)
		{
			tagDIBSECTION DIB = default(tagDIBSECTION);
			DIB.__Initialize__();
			IntPtr Module = default(IntPtr);
			Module = Windows.LoadImage(Instance, ResID, 0, 0, 0, 0x2000 | 0x0040);
			Windows.GetObject(Module, Marshal.SizeOf(DIB), out DIB);
			NewImage(Module, IntPtr.Zero, DIB, null, null);
			Changed(this);
		}

		[System.ComponentModel.Browsable(false)]
		public TCanvas Canvas
		{
			// Reading Canvas creates the canvas and a handle on first access.
			get
			{
				TCanvas Result;
				Result = GetCanvas();
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		[Elrevia.Delphi.THandle()]
		public IntPtr Handle
		{
			[return: Elrevia.Delphi.THandle()]
			get
			{
				IntPtr Result;
				Result = GetHandle();
				return Result;
			}

			[param: Elrevia.Delphi.THandle()]
			set
			{
				SetHandle(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TBitmapHandleType HandleType
		{
			get
			{
				TBitmapHandleType Result;
				Result = GetHandleType();
				return Result;
			}

			set
			{
				SetHandleType(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool IgnorePalette
		{
			// A plain flag; this class only stores it.
			get
			{
				bool Result;
				Result = FIgnorePalette;
				return Result;
			}

			set
			{
				FIgnorePalette = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		[Elrevia.Delphi.THandle()]
		public IntPtr MaskHandle
		{
			[return: Elrevia.Delphi.THandle()]
			get
			{
				IntPtr Result;
				Result = GetMaskHandle();
				return Result;
			}

			[param: Elrevia.Delphi.THandle()]
			set
			{
				SetMaskHandle(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Monochrome
		{
			get
			{
				bool Result;
				Result = GetMonochrome();
				return Result;
			}

			set
			{
				SetMonochrome(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TPixelFormat PixelFormat
		{
			get
			{
				TPixelFormat Result;
				Result = GetPixelFormat();
				return Result;
			}

			set
			{
				SetPixelFormat(value);
			}
		}

		/// <summary>
		/// Transparent color is exposed as get, set and stored methods, with stored true only in
		/// fixed mode.
		/// </summary>
		public TColor get_TransparentColor()
		{
			TColor Result;
			Result = GetTransparentColor();
			return Result;
		}

		public void set_TransparentColor(TColor Value)
		{
			SetTransparentColor(Value);
		}

		public bool stored_TransparentColor()
		{
			bool Result;
			Result = TransparentColorStored();
			return Result;
		}

		[System.ComponentModel.Browsable(false)]
		public TTransparentMode TransparentMode
		{
			get
			{
				TTransparentMode Result;
				Result = FTransparentMode;
				return Result;
			}

			set
			{
				SetTransparentMode(value);
			}
		}

		[System.Runtime.CompilerServices.IndexerName("ScanLine")]
		[System.ComponentModel.Browsable(false)]
		public IntPtr this[int Row]
		{
			// Each read calls Changing, so merely fetching a row pointer drops the kept save
			// stream.
			get
			{
				IntPtr Result;
				Result = GetScanline(Row);
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public System.Drawing.Imaging.ImageFormat ImageFormat
		{
			get
			{
				System.Drawing.Imaging.ImageFormat Result;
				Result = GetImageFormat();
				return Result;
			}

			set
			{
				SetImageFormat(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TAlphaFormat AlphaFormat
		{
			get
			{
				TAlphaFormat Result;
				Result = FAlphaFormat;
				return Result;
			}

			set
			{
				SetAlphaFormat(value);
			}
		}

		static TBitmap()
		{
			// Forces Graphics' static setup to run first, since the constructor reads
			// Graphics.DDBsOnly.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
		}
	}

	internal partial class BitmapCanvas: TCanvas
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class BitmapCanvasFactory : TCanvas.kz
		{

			public BitmapCanvasFactory()
			{
				FInstanceTypeHandle = typeof(BitmapCanvas).TypeHandle;
				FClassParent = TCanvas.kz.asd;
			}

			static BitmapCanvasFactory()
			{
				// Stores one factory in asr and forces BitmapCanvas' static constructor to run.
				asr = new BitmapCanvas.BitmapCanvasFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BitmapCanvas).TypeHandle);
			}

			public virtual object CreateCanvas(TBitmap ABitmap)
			{
				object __result;
				__result = new BitmapCanvas(ABitmap);
				return __result;
			}
		}

		protected internal override void Changed()
		{
			base.Changed();
			// Counts every change so GetHashCode differs after each drawing change.
			FChangeCount = FChangeCount + 1;
		}

		public BitmapCanvas(TBitmap ABitmap)
		{
			FBitmapDC = new TBitmapCanvasDeviceContext();
			FChangeCount = 0;
			FBitmap = ABitmap;
		}
		#pragma warning disable 693
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FreeContext();
				// The device context object is not finalized separately once the canvas has freed
				// its context.
				GC.SuppressFinalize(FBitmapDC);
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		#pragma warning restore 693

		public override int GetHashCode()
		{
			int Result;
			// Combines the change count with brush, font and pen hashes, each shifted by a
			// different amount.
			Result = base.GetHashCode() ^ (FChangeCount << 1);
			if (Brush != null)
			{
				Result = Result ^ (((TGraphicsObject)Brush).GetHashCode() << 2);
			}
			if (Font != null)
			{
				Result = Result ^ (((TGraphicsObject)Font).GetHashCode() << 3);
			}
			if (Pen != null)
			{
				Result = Result ^ (((TGraphicsObject)Pen).GetHashCode() << 4);
			}
			return Result;
		}

		static BitmapCanvas()
		{
			// Ensures Graphics is initialized before any BitmapCanvas is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
		}
	}
}
