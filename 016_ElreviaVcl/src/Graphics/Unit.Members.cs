using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Graphics
{
  /// <summary>
  /// Functions of the Graphics unit that its own code (TFont's handle setter, the DIB helpers)
  /// calls and no file declares.
  /// </summary>
  public partial class Unit {

    /// <summary>
    /// The font data of an existing font handle, read back from its logical font: the inverse of
    /// what TFont.GetHandle builds. The handle is kept as the data's own.
    /// </summary>
    internal static TFontData GetFontData(uint Font) {
      TFontData Result = DefFontData.Clone();
      if (Font != 0) {
        Windows.tagLOGFONT LogFont;
        if (Windows.Unit.GetObject(Font, Marshal.SizeOf(typeof(Windows.tagLOGFONT)), out LogFont) != 0) {
          Result.Height = LogFont.lfHeight;
          Result.Orientation = LogFont.lfEscapement;
          Result.Style = 0;
          if (LogFont.lfWeight >= 700) Result.Style |= TFontStyles.fsBold;
          if (LogFont.lfItalic != 0) Result.Style |= TFontStyles.fsItalic;
          if (LogFont.lfUnderline != 0) Result.Style |= TFontStyles.fsUnderline;
          if (LogFont.lfStrikeOut != 0) Result.Style |= TFontStyles.fsStrikeOut;
          Result.Charset = (TFontCharset)LogFont.lfCharSet;
          Result.Name = LogFont.lfFaceName;
          switch (LogFont.lfPitchAndFamily & 0x0F) {
            case 1: Result.Pitch = TFontPitch.fpFixed; break;
            case 2: Result.Pitch = TFontPitch.fpVariable; break;
            default: Result.Pitch = TFontPitch.fpDefault; break;
          }
          Result.FontHandle = Font;
        }
      }
      return Result;
    }

    /// <summary>
    /// Fills a DIB header for the bitmap: its size, one plane, uncompressed, Options bits per
    /// pixel (the bitmap's own depth when Options is 0) and the image size with each scan line
    /// padded to 32 bits.
    /// </summary>
    internal static void GetDIBHeader(uint Bitmap, ref Windows.tagBITMAPINFOHEADER BI, int Options) {
      Windows.tagBITMAP BM;
      if (Windows.Unit.GetObject(Bitmap, Marshal.SizeOf(typeof(Windows.tagBITMAP)), out BM) == 0)
        InvalidBitmap();
      BI.biSize = (uint)Marshal.SizeOf(typeof(Windows.tagBITMAPINFOHEADER));
      BI.biWidth = BM.bmWidth;
      BI.biHeight = BM.bmHeight;
      BI.biPlanes = 1;
      BI.biBitCount = (ushort)(Options != 0 ? Options : BM.bmBitsPixel * BM.bmPlanes);
      BI.biCompression = 0;
      BI.biSizeImage = (uint)(BytesPerScanline(BI.biWidth, BI.biBitCount, 32) * System.Math.Abs(BI.biHeight));
    }

    /// <summary>
    /// The size of the header with its colour table (a table only up to 8 bits per pixel) and of
    /// the image bits that GetDIB fills for the bitmap.
    /// </summary>
    internal static void GetDIBSizes(uint Bitmap, ref uint InfoHeaderSize, ref uint ImageSize, int Options) {
      Windows.tagBITMAPINFOHEADER BI = new Windows.tagBITMAPINFOHEADER();
      GetDIBHeader(Bitmap, ref BI, Options);
      InfoHeaderSize = BI.biSize;
      if (BI.biBitCount <= 8)
        InfoHeaderSize += (uint)((1 << BI.biBitCount) * 4);
      ImageSize = BI.biSizeImage;
    }
  }
}
