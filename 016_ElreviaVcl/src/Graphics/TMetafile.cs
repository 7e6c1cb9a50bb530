/*
 * Wraps a Windows enhanced metafile for the graphics framework. The handle, sizes in hundredths of
 * a millimetre, an Inch value, a cached palette and fallback pixel sizes all live in a
 * reference-counted TMetafileImage in vw, which Assign shares between metafiles. The MM and Inch
 * setters and ReleaseHandle call UniqueImage first, which copies the image and its metafile handle
 * while another owner still refers to it. Loading picks EMF or WMF by probing the stream header
 * with TestEMF. Saving picks by Enhanced, and WriteData/ReadData wrap the bytes in a four-byte
 * length prefix.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{

	public partial class TMetafile : TGraphic, IDisposable
	{
		/// <summary>
		/// Asks the API for the description length with a zero-size buffer, then fills a
		/// StringBuilder of that capacity. Marshalling ends the string at its first null, so only
		/// the text before the first separator comes back. The result is empty with no image, no
		/// handle or no description.
		/// </summary>
		internal string GetCreatedBy()
		{
			int bufSize;
			 
			System.Text.StringBuilder buf;
			string Result = "";
			if (vw != null && vw.a != 0)
			{
				bufSize = (int)Elrevia.Vcl.Windows.Unit.GetEnhMetaFileDescription((uint)vw.a, 0, (System.Text.StringBuilder)null);
				if (bufSize > 0)
				{
					buf = new System.Text.StringBuilder(bufSize);
					Elrevia.Vcl.Windows.Unit.GetEnhMetaFileDescription((uint)vw.a, (uint)bufSize, buf);
					Result = buf.ToString();
				}
			}
			return Result;
		}

		/// <summary>
		/// Reads the whole description as raw bytes, since the wanted part sits after an embedded
		/// null. The size query counts characters, hence the multiply by SystemDefaultCharSize.
		/// With 1-based Pos, "App\0Pic\0\0" gives S2EPos 4; PosEx from 5 finds 8, so nPos is 7 and
		/// Substring(4, 3) is "Pic". Without both nulls the result stays empty.
		/// </summary>
		internal string GetDescription()
		{
			int DescSize, S2EPos, nPos;
			string Result = "";
			string DescStr;

			byte[] Desc = null;
			if ((vw != null) && (vw.a != 0))
			{
				DescSize = (int)Elrevia.Vcl.Windows.Unit.GetEnhMetaFileDescription((uint)vw.a, 0, (System.Text.StringBuilder)null);
				if (DescSize > 0)
				{
					Desc = new byte[DescSize * Marshal.SystemDefaultCharSize];
					Elrevia.Vcl.Windows.Unit.GetEnhMetaFileDescription((uint)vw.a, (uint)DescSize, Desc);
					DescStr = Elrevia.Delphi.Units.System.PlatformStringOf(Desc);
					S2EPos = Elrevia.Delphi.Units.System.Pos("\0", DescStr);
					if (S2EPos > 0)
					{
						nPos = Elrevia.Vcl.StrUtils.Unit.PosEx("\0", DescStr, S2EPos + 1) - 1;
						if (nPos > 0)
						{
							Result = DescStr.Substring(S2EPos, nPos - S2EPos);
						}
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Zero means no handle, both when no image exists and when the image holds none.
		/// </summary>
		internal int GetHandle()
		{
			if (vw != null)
				return vw.a;
			else
				return 0;
		}

		internal ushort GetInch()
		{
			ushort Result;
			Result = 0;
			if (vw != null)
				Result = vw.xh;

			return Result;
		}

		/// <summary>
		/// Returns the stored height in hundredths of a millimetre, the unit GetHeight converts
		/// from, after creating an image if none exists.
		/// </summary>
		internal int GetMMHeight()
		{
			if (vw == null)
				NewImage();
			return vw.c;
		}

		internal int GetMMWidth()
		{
			if (vw == null)
				NewImage();
			return vw.b;
		}

		/// <summary>
		/// Drops this object's reference and takes a fresh image holding its own reference, so
		/// metafiles that shared the old image keep it.
		/// </summary>
		internal void NewImage()
		{
			vw.Release();
			vw = new TMetafileImage();
			vw.Reference();
		}

		/// <summary>
		/// Acts only when the value differs, copying a shared image first so other owners keep
		/// their value, then raises Changed.
		/// </summary>
		internal void SetInch(ushort i)
		{
			if (vw == null)
				NewImage();
			if (vw.xh != i)
			{
				UniqueImage();
				vw.xh = i;
				Changed(this);
			}
		}

		/// <summary>
		/// The no-handle height fallback e is cleared before the comparison, even when the height
		/// is unchanged.
		/// </summary>
		internal void SetMMHeight(int i)
		{
			if (vw == null)
				NewImage();
			
			vw.e = 0;
			if (vw.c != i)
			{
				UniqueImage();
				vw.c = i;
				Changed(this);
			}
		}

		internal void SetMMWidth(int i)
		{
			if (vw == null)
				NewImage();
			vw.d = 0;
			if (vw.b != i)
			{
				UniqueImage();
				vw.b = i;
				Changed(this);
			}
		}

		/// <summary>
		/// Copy-on-write step, which does nothing for a single owner. With RefCount above 1 it
		/// builds a new image and duplicates the handle via CopyEnhMetaFile, so each image owns its
		/// own handle. It copies the size, Inch and fallback fields and swaps the copy in. The
		/// palette field xg is not among the copied fields.
		/// </summary>
		internal void UniqueImage()
		{
			TMetafileImage temp;

			if (vw == null)
				NewImage();
			else if (vw.RefCount > 1)
			{
				temp = new TMetafileImage();
				if (vw.a != 0)
					temp.a = (int)Elrevia.Vcl.Windows.Unit.CopyEnhMetaFile((uint)vw.a, System.IntPtr.Zero);

				temp.c = vw.c;
				temp.b = vw.b;
				temp.xh = vw.xh;
				temp.d = vw.d;
				temp.e = vw.e;
				vw.Release();
				vw = temp;
				vw.Reference();
			}
		}

		/// <summary>
		/// Empty only when no image object exists; an image without a handle still counts as not
		/// empty.
		/// </summary>
		protected internal override bool GetEmpty()
		{
			return vw == null;
		}

		protected internal override int GetHeight()
		{
			if (vw == null)
				NewImage();

			TMetafileImage temp = vw;
			// With Inch at zero, the height comes from the header's device-to-millimetre ratio;
			// otherwise from hundredths of a millimetre and Unit.DeviceLogPixels, 2540 hundredths being one
			// inch.
			if (temp.xh == 0)
				if (temp.a == 0)
					return temp.e;
				else
				{
					tagENHMETAHEADER header;
					Elrevia.Vcl.Windows.Unit.GetEnhMetaFileHeader((uint)temp.a, (uint)Marshal.SizeOf(typeof(tagENHMETAHEADER)), out header);
					// Example: MMHeight 2540 (25.4 mm) with a header of 768 device rows over 203
					// mm gives MulDiv(2540, 768, 20300) = 96 pixels.
					return Elrevia.Vcl.Windows.Unit.MulDiv(temp.c, header.szlDevice.cy, header.szlMillimeters.cy * 100);
				}
			else
				return Elrevia.Vcl.Windows.Unit.MulDiv(temp.c, Unit.DeviceLogPixels, 2540);
		}

		/// <summary>
		/// Builds a GDI palette from the metafile's entries once and caches it in vw.xg, so later
		/// calls return the cached value. It returns 0 with no handle or no palette entries. 768
		/// (0x300) is the logical-palette version GDI expects.
		/// </summary>
		[return: HPALETTE]
		protected internal override uint GetPalette()
		{
			TMaxLogPalette LogPalette = new TMaxLogPalette();
			LogPalette.__Initialize__();

			int NumPalEntries;
			uint Result;
			Result = 0;

			if ((vw != null) && (vw.a != 0))
			{
				if (vw.xg == 0)
				{
					NumPalEntries = (int)Elrevia.Vcl.Windows.Unit.GetEnhMetaFilePaletteEntries((uint)vw.a, 0, System.IntPtr.Zero);
					if (NumPalEntries == 0)
					{
						return Result;
					}
					if (NumPalEntries > 256)
						NumPalEntries = NumPalEntries & 255;

					Unit.DeletePalette(vw.xg);
					LogPalette.palVersion = 768;
					LogPalette.palNumEntries = (ushort)NumPalEntries;
					Elrevia.Vcl.Windows.Unit.GetEnhMetaFilePaletteEntries((uint)vw.a, (uint)NumPalEntries, LogPalette.palPalEntry);
					vw.xg = Elrevia.Vcl.Windows.Unit.CreatePalette(ref LogPalette);
				}

				Result = vw.xg;
			}
			return Result;
		}

		protected internal override int GetWidth()
		{
			if (vw == null)
				NewImage();
			
			TMetafileImage temp = vw;
			// Mirrors GetHeight on the horizontal axis: MMWidth 2540 with nonzero Inch and
			// DeviceLogPixels 96 gives MulDiv(2540, 96, 2540) = 96.
			if (temp.xh == 0)
				if (temp.a == 0)
					return temp.d;
				else
				{
					tagENHMETAHEADER header;
					Elrevia.Vcl.Windows.Unit.GetEnhMetaFileHeader((uint)temp.a, (uint)Marshal.SizeOf(typeof(tagENHMETAHEADER)), out header);
					return Elrevia.Vcl.Windows.Unit.MulDiv(temp.b, header.szlDevice.cx, header.szlMillimeters.cx * 100);
				}
			else
				return Elrevia.Vcl.Windows.Unit.MulDiv(temp.b, Unit.DeviceLogPixels, 2540);

		}

		/// <summary>
		/// Selects the palette as a background palette and realizes it before playback, then
		/// restores the previous one. R is a copy with right and bottom pulled in by one pixel, so
		/// 0,0,100,50 plays into 0,0,99,49. Nothing is drawn without an image.
		/// </summary>
		protected internal override void Draw(TCanvas ACanvas, [In] TRect Rect)
		{
			uint TmpPalette, OldPalette;
			TRect R;

			if (vw != null)
			{
				TmpPalette = Palette;
				OldPalette = 0;
				if (TmpPalette != 0)
				{
					OldPalette = Elrevia.Vcl.Windows.Unit.SelectPalette(ACanvas.Handle, TmpPalette, (LongBool)(-1));
					Elrevia.Vcl.Windows.Unit.RealizePalette(ACanvas.Handle);
				}
				R = Rect;
				R.Right = R.Right - 1;
				R.Bottom = R.Bottom - 1;
				Elrevia.Vcl.Windows.Unit.PlayEnhMetaFile(ACanvas.Handle, (uint)vw.a, ref R);
				if (TmpPalette != 0)
					Elrevia.Vcl.Windows.Unit.SelectPalette(ACanvas.Handle, OldPalette, (LongBool)(-1));
			}
		}

		/// <summary>
		/// Expects what WriteData produces: a 4-byte length that counts itself, then the metafile
		/// bytes. A length of 4 or less resets to an empty enhanced image through Assign(null).
		/// Otherwise the header probe picks EMF, and the WMF reader gets the length minus the
		/// prefix, so 204 becomes 200 bytes.
		/// </summary>
		protected internal override void ReadData(TStream Stream)
		{
			int Size = 0;
			Stream.Read(ref Size, 4);
			if (Size <= 4)
				Assign(null);
			else
				if (TestEMF(Stream))
				ReadEMFStream(Stream);
			else
				ReadWMFStream(Stream, Size - 4);

			PaletteModified = Palette != 0;
			Changed(this);
		}

		/// <summary>
		/// Inverse of GetHeight. With no Inch and no handle, the pixel value goes straight into e,
		/// without UniqueImage or Changed. The other paths go through MMHeight, which copies a
		/// shared image first; 96 pixels at 96 DeviceLogPixels becomes 2540.
		/// </summary>
		protected internal override void SetHeight(int Value)
		{
			tagENHMETAHEADER header;

			if (vw == null)
				NewImage();
			TMetafileImage temp = vw;
			if (temp.xh == 0)
				if (temp.a == 0)
					temp.e = Value;
				else
				{
					Elrevia.Vcl.Windows.Unit.GetEnhMetaFileHeader((uint)temp.a, (uint)Marshal.SizeOf(typeof(tagENHMETAHEADER)), out header);
					MMHeight = Elrevia.Vcl.Windows.Unit.MulDiv(Value, header.szlMillimeters.cy * 100, header.szlDevice.cy);
				}
			else
				MMHeight = Elrevia.Vcl.Windows.Unit.MulDiv(Value, 2540, Unit.DeviceLogPixels);
		}

		protected internal override void SetTransparent(bool Value)
		{
			//do nothing;
		}

		/// <summary>
		/// Same conversion as SetHeight on the horizontal axis, writing d or MMWidth.
		/// </summary>
		protected internal override void SetWidth(int Value)
		{
			tagENHMETAHEADER header;

			if (vw == null)
				NewImage();

			TMetafileImage temp = vw;
			if (temp.xh == 0)
				if (temp.a == 0)
					temp.d = Value;
				else
				{
					Elrevia.Vcl.Windows.Unit.GetEnhMetaFileHeader((uint)temp.a, (uint)Marshal.SizeOf(typeof(tagENHMETAHEADER)), out header);
					MMWidth = Elrevia.Vcl.Windows.Unit.MulDiv(Value, header.szlMillimeters.cx * 100, header.szlDevice.cx);
				}
			else
				MMWidth = Elrevia.Vcl.Windows.Unit.MulDiv(Value, 2540, Unit.DeviceLogPixels);
		}

		/// <summary>
		/// Peeks without moving the stream: it reads header-size bytes, then seeks back by the same
		/// amount. Unless strictly more bytes remain than the header size, h keeps its defaults and
		/// the result is false, sending callers to WMF. A match needs iType 1 and the expected
		/// signature constant.
		/// </summary>
		protected internal bool TestEMF(TStream Stream)
		{

			int amtRead;
			tagENHMETAHEADER h = new tagENHMETAHEADER();

			amtRead = (int)(Stream.Size - Stream.Position);

			if (amtRead > Marshal.SizeOf(typeof(tagENHMETAHEADER)))
			{
				Byte[] bh = new byte[Marshal.SizeOf(typeof(tagENHMETAHEADER))];

				Stream.Read(ref bh, Marshal.SizeOf(typeof(tagENHMETAHEADER)));
				Stream.Seek(-1 * Marshal.SizeOf(typeof(tagENHMETAHEADER)), TSeekOrigin.soCurrent);
				h = (tagENHMETAHEADER)Elrevia.Vcl.WinUtils.Unit.BytesToStructure(bh, typeof(tagENHMETAHEADER));
			}
			return ((((amtRead > Marshal.SizeOf(typeof(tagENHMETAHEADER))) && (h.iType == 1)) && (h.dSignature == 0x464D4520)) ? 1 : 0) != 0;
		}

		/// <summary>
		/// Writes a zero placeholder, remembers where it starts, writes the body, then seeks back
		/// and overwrites it with Stream.Size minus that start. The length therefore counts the
		/// prefix and assumes the body ends the stream: a prefix at 10 and a 200-byte body give 214
		/// bytes in all and a stored 204. The stream is left at its end.
		/// </summary>
		protected internal override void WriteData(TStream Stream)
		{
			int Size = 0;
			if (vw != null)
			{
				Size = 0;
				Stream.Write(Size, 4);
				Size = (int)Stream.Position - 4;
				if (Enhanced)
					WriteEMFStream(Stream);
				else
					WriteWMFStream(Stream);
				Stream.Seek(Size, TSeekOrigin.soBeginning);
				Size = (int)Stream.Size - Size;
				Stream.Write(Size, 4);
				Stream.Seek(0, TSeekOrigin.soEnd);
			}
		}

		/// <summary>
		/// Calls GetEnhMetaFileBits twice, for the size and then the bytes; a size of 0 writes
		/// nothing.
		/// </summary>
		protected internal void WriteEMFStream(TStream Stream)
		{
			int BufSize;
			Byte[] Buffer = null;
			if (vw != null)
			{
				BufSize = (int)Elrevia.Vcl.Windows.Unit.GetEnhMetaFileBits((uint)vw.a, 0, System.IntPtr.Zero);
				if (BufSize != 0)
				{
					Buffer = new byte[BufSize];
					Elrevia.Vcl.Windows.Unit.GetEnhMetaFileBits((uint)vw.a, (uint)BufSize, Buffer);
					Stream.WriteBuffer(Buffer, BufSize);
				}
			}
		}

		/// <summary>
		/// Starts in enhanced mode with a fresh empty image from Assign(null).
		/// </summary>
		public TMetafile()
		{
			vx = true;
			base.b = true;
			Assign(null);
		}

		/// <summary>
		/// Disposed_ keeps the image reference from being released twice.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				vw.Release();
				Disposed_ = true;
			}
		}

		public void Clear()
		{
			NewImage();
		}

		/// <summary>
		/// True only when an image exists and its handle is nonzero.
		/// </summary>
		public bool HandleAllocated()
		{
			return !((((vw == null) || (vw.a == 0))));
		}

		/// <summary>
		/// Unlike ReadData this reads no length prefix, so a WMF body is taken to run to the end of
		/// the stream.
		/// </summary>
		public override void LoadFromStream(TStream Stream)
		{
			if (TestEMF(Stream))
				ReadEMFStream(Stream);
			else
				ReadWMFStream(Stream, (int)(Stream.Size - Stream.Position));
				
			PaletteModified = Palette != 0;
			Changed(this);
		}

		/// <summary>
		/// A .wmf extension in any letter case saves in the older format for this call only;
		/// finally restores Enhanced even if saving throws.
		/// </summary>
		public override void SaveToFile([In] string Filename)
		{
			bool OldEnhanced;
			OldEnhanced = Enhanced;
			try
			{
				if (Elrevia.Vcl.Units.SysUtils.AnsiLowerCaseFileName(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(Filename)) == ".wmf")
					Enhanced = false;
		
				base.SaveToFile(Filename);
			}
			finally
			{
				Enhanced = OldEnhanced;
			}
		}

		/// <summary>
		/// Writes raw metafile bytes with no length prefix, in the format chosen by Enhanced.
		/// </summary>
		public override void SaveToStream(TStream Stream)
		{
			if (vw != null)
				if (Enhanced)
					WriteEMFStream(Stream);
				else
					WriteWMFStream(Stream);
		}

		/// <summary>
		/// When an image exists, it hands out a copy of the handle so this image keeps its own,
		/// with the palette output set to 0.
		/// </summary>
		public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
		{
			if (vw != null)
			{
				AFormat = 14;
				APalette = 0;
				AData = (int)Elrevia.Vcl.Windows.Unit.CopyEnhMetaFile((uint)vw.a, System.IntPtr.Zero);
			}
		}

		/// <summary>
		/// For null or another TMetafile, it drops this object's reference and then shares the
		/// source's image by adding a reference rather than copying. A later edit on either side
		/// copies via UniqueImage, and null gives a fresh enhanced image. The old palette is read
		/// before release, so PaletteModified is set only when the palette changed to a nonzero
		/// one.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			uint OldPalette;
			if ((Source == null) || (Source is TMetafile))
			{
				OldPalette = 0;
				if (vw != null)
				{
					OldPalette = vw.xg;
					vw.Release();
				}
				if (Source != null)
				{
					vw = (Source as TMetafile).vw;
					vx = (Source as TMetafile).Enhanced;
				}
				else
				{
					vw = new TMetafileImage();
					vx = true;
				}
				vw.Reference();
				PaletteModified = OldPalette != Palette && Palette != 0;
				Changed(this);
			}
			else
			{
				base.Assign(Source);
			}
		}

		/// <summary>
		/// Makes the image private first so other sharers keep their handle, then clears the stored
		/// handle and returns it, passing ownership to the caller.
		/// </summary>
		public int ReleaseHandle()
		{
			UniqueImage();
			int Result = vw.a;
			vw.a = 0;
			return Result;
		}

		[System.ComponentModel.Browsable(false)]
		public string CreatedBy
		{
			get
			{
				return GetCreatedBy();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string Description
		{
			get
			{
				return GetDescription();
			}
		}

		/// <summary>
		/// Only chooses the save format; loading leaves it unchanged.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool Enhanced
		{
			get
			{
				return vx;
			}
			set
			{
				vx = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int Handle
		{
			get
			{
				return GetHandle();
			}
			set
			{
				a(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int MMWidth
		{
			get
			{
				return GetMMWidth();
			}
			set
			{
				SetMMWidth(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int MMHeight
		{
			get
			{
				return GetMMHeight();
			}
			set
			{
				SetMMHeight(value);
			}
		}

		/// <summary>
		/// The size getters and setters only test Inch for zero: any nonzero value switches
		/// conversion to DeviceLogPixels.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public ushort Inch
		{
			get
			{
				return GetInch();
			}
			set
			{
				SetInch(value);
			}
		}
	}
}
