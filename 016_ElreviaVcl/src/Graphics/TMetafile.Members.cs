using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
	/// <summary>
	/// The members of TMetafile that its own code and the clipboard formats use and no file
	/// declares: the shared image (vw), the Enhanced flag (vx), the handle setter, the readers and
	/// the writer of the old placeable format and the class reference.
	/// </summary>
	public partial class TMetafile
	{
		/// <summary>The key that opens a placeable Windows metafile header.</summary>
		internal const int WMFKey = unchecked((int)0x9AC6CDD7);

		internal TMetafileImage vw;
		internal bool vx;
		protected internal bool Disposed_;

		/// <summary>
		/// Takes over an enhanced metafile handle. The image is made unique first, its old handle
		/// deleted, and its size in hundredths of a millimetre read from the new header's frame.
		/// </summary>
		internal void a(int Value)
		{
			tagENHMETAHEADER header;
			if (Value != 0 && Elrevia.Vcl.Windows.Unit.GetEnhMetaFileHeader((uint)Value, (uint)Marshal.SizeOf(typeof(tagENHMETAHEADER)), out header) == 0)
				Unit.InvalidMetafile();
			UniqueImage();
			if (vw.a != 0)
				Elrevia.Vcl.Windows.Unit.DeleteEnhMetaFile((uint)vw.a);
			Unit.DeletePalette(vw.xg);
			vw.xg = 0;
			vw.a = Value;
			vw.d = 0;
			vw.e = 0;
			if (Value != 0)
			{
				Elrevia.Vcl.Windows.Unit.GetEnhMetaFileHeader((uint)Value, (uint)Marshal.SizeOf(typeof(tagENHMETAHEADER)), out header);
				vw.b = header.rclFrame.Right - header.rclFrame.Left;
				vw.c = header.rclFrame.Bottom - header.rclFrame.Top;
			}
			Changed(this);
		}

		/// <summary>
		/// Reads an enhanced metafile: the header gives the whole length, which is read and handed
		/// to the system as the new image.
		/// </summary>
		protected internal void ReadEMFStream(TStream Stream)
		{
			int size = Marshal.SizeOf(typeof(tagENHMETAHEADER));
			byte[] headerBytes = new byte[size];
			Stream.ReadBuffer(ref headerBytes, size);
			tagENHMETAHEADER header = (tagENHMETAHEADER)Elrevia.Vcl.WinUtils.Unit.BytesToStructure(headerBytes, typeof(tagENHMETAHEADER));
			if (header.dSignature != 0x464D4520)
				Unit.InvalidMetafile();
			byte[] bits = new byte[header.nBytes];
			Array.Copy(headerBytes, bits, size);
			byte[] rest = new byte[header.nBytes - size];
			Stream.ReadBuffer(ref rest, rest.Length);
			Array.Copy(rest, 0, bits, size, rest.Length);
			uint handle = Elrevia.Vcl.Windows.Unit.SetEnhMetaFileBits(header.nBytes, bits);
			if (handle == 0)
				Unit.InvalidMetafile();
			NewImage();
			vw.a = (int)handle;
			vw.b = header.rclFrame.Right - header.rclFrame.Left;
			vw.c = header.rclFrame.Bottom - header.rclFrame.Top;
			vx = true;
		}

		/// <summary>
		/// Reads a placeable Windows metafile of Length bytes: the header (whose key and checksum
		/// must match) gives the units per inch and the box, the rest is converted to an enhanced
		/// metafile of the box's size.
		/// </summary>
		protected internal void ReadWMFStream(TStream Stream, int Length)
		{
			int size = Marshal.SizeOf(typeof(TMetafileHeader));
			byte[] headerBytes = new byte[size];
			Stream.ReadBuffer(ref headerBytes, size);
			TMetafileHeader header = (TMetafileHeader)Elrevia.Vcl.WinUtils.Unit.BytesToStructure(headerBytes, typeof(TMetafileHeader));
			if (header.Key != WMFKey || header.CheckSum != Unit.FileFormatChecksum(ref header) || header.Inch == 0)
				Unit.InvalidMetafile();
			byte[] bits = new byte[Length - size];
			Stream.ReadBuffer(ref bits, bits.Length);
			tagMETAFILEPICT pict = new tagMETAFILEPICT();
			pict.mm = Elrevia.Vcl.Windows.Unit.MM_ANISOTROPIC;
			pict.xExt = Elrevia.Vcl.Windows.Unit.MulDiv(header.Box.Right - header.Box.Left, 2540, header.Inch);
			pict.yExt = Elrevia.Vcl.Windows.Unit.MulDiv(header.Box.Bottom - header.Box.Top, 2540, header.Inch);
			uint handle = Elrevia.Vcl.Windows.Unit.SetWinMetaFileBits((uint)bits.Length, bits, 0, ref pict);
			if (handle == 0)
				Unit.InvalidMetafile();
			NewImage();
			vw.a = (int)handle;
			vw.b = pict.xExt;
			vw.c = pict.yExt;
			vw.xh = header.Inch;
			vx = false;
		}

		/// <summary>
		/// Writes the image as a placeable Windows metafile: the header with the box at the image's
		/// units per inch (96 when none is set) and its checksum, then the converted bits.
		/// </summary>
		protected internal void WriteWMFStream(TStream Stream)
		{
			if (vw == null)
				return;
			TMetafileHeader header = new TMetafileHeader();
			header.Key = WMFKey;
			header.Inch = vw.xh != 0 ? vw.xh : (ushort)96;
			header.Box.Right = (short)Elrevia.Vcl.Windows.Unit.MulDiv(MMWidth, header.Inch, 2540);
			header.Box.Bottom = (short)Elrevia.Vcl.Windows.Unit.MulDiv(MMHeight, header.Inch, 2540);
			header.CheckSum = Unit.FileFormatChecksum(ref header);
			uint dc = Elrevia.Vcl.Windows.Unit.GetDC(0);
			try
			{
				uint size = Elrevia.Vcl.Windows.Unit.GetWinMetaFileBits((uint)vw.a, 0, null, Elrevia.Vcl.Windows.Unit.MM_ANISOTROPIC, dc);
				byte[] bits = new byte[size];
				Elrevia.Vcl.Windows.Unit.GetWinMetaFileBits((uint)vw.a, size, bits, Elrevia.Vcl.Windows.Unit.MM_ANISOTROPIC, dc);
				byte[] headerBytes = Elrevia.Vcl.WinUtils.Unit.StructureToBytes(header);
				Stream.WriteBuffer(headerBytes, headerBytes.Length);
				Stream.WriteBuffer(bits, bits.Length);
			}
			finally
			{
				Elrevia.Vcl.Windows.Unit.ReleaseDC(0, dc);
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TGraphic.MetaTGraphic
		{
			internal static readonly MetaClass Instance = new MetaClass();

			public MetaClass()
			{
				FInstanceTypeHandle = typeof(TMetafile).TypeHandle;
				FClassParent = TGraphic.MetaTGraphic.cjp;
			}

			public override object Create()
			{
				return new TMetafile();
			}
		}
	}
}
