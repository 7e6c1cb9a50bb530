/*
 * Checks the graphics objects on their own, without any form: a bitmap's canvas drawing and change
 * events, colour conversions both ways, the colour names registered for the form reader, font size
 * against pixels per inch, and the handles of pens and brushes. Each object's OnChange is counted
 * to show which assignments count as real changes.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Graphics;
using Xunit;
using G = Elrevia.Vcl.Graphics.Unit;

namespace Elrevia.Tests.P016
{
    public class GraphicsTests
    {
        [Fact]
        public void ABitmapsCanvasDrawsWithItsBrushAndTellsTheBitmap()
        {
            TBitmap Bitmap = new TBitmap();
            Assert.True(Bitmap.Empty);
            Bitmap.Width = 16;
            Bitmap.Height = 8;
            int Changes = 0;
            // Changes counts every OnChange, so the later counts show how many edits the bitmap
            // reported.
            Bitmap.OnChange += delegate(object Sender) { Changes++; };
            Bitmap.Canvas.Brush.Color = G.clRed;
            Bitmap.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, 16, 8));
            // A single FillRect on the canvas counts as one change to the bitmap.
            Assert.Equal(1, Changes);
            Assert.NotEqual(0u, Bitmap.Handle);
            Assert.False(Bitmap.Empty);
            Bitmap.Width = 32;                                          // a new image, the old context freed
            Assert.Equal(2, Changes);
            // Resizing the width keeps the height at 8.
            Assert.Equal(8, Bitmap.Height);
            Bitmap.Free();
        }

        [Fact]
        public void ColorToRGBReadsASystemColourByItsLowByteAndPassesOthersThrough()
        {
            Assert.Equal(0xC0C0C0, G.ColorToRGB(G.clBtnFace));         // the device's button face
            Assert.Equal((int)G.clNone, G.ColorToRGB(G.clNone));     // a marker, not a system colour
        }

        [Fact]
        public void ColourNamesAndHexNumbersGoBothWays()
        {
            Assert.Equal("clBtnFace", G.ColorToString(G.clBtnFace));
            Assert.Equal("$00123456", G.ColorToString((TColor)0x123456));
            // Values above int.MaxValue need an unchecked cast into TColor, and ColorToString
            // writes all eight hex digits, so the same value reads back through StringToColor.
            Assert.Equal("$FF00001F", G.ColorToString(unchecked((TColor)(int)0xFF00001F)));
            Assert.Equal(unchecked((TColor)(int)0xFF00001F), G.StringToColor(G.ColorToString(unchecked((TColor)(int)0xFF00001F))));
            // Colour names are matched without regard to case.
            Assert.Equal(G.clMoneyGreen, G.StringToColor("CLMONEYGREEN"));
            Assert.Throws<EConvertError>(() => G.StringToColor("clNoSuchColour"));
        }

        [Fact]
        public void TheUnitsStartRegistersTheColourNamesForTheFormReader()
        {
            // Color starts at 7, so the assertion shows that the lookup overwrote it.
            int Color = 7;
            Assert.True(Elrevia.Vcl.Classes.Unit.FindIdentToInt(typeof(TColor))("clInfoBk", ref Color));
            Assert.Equal((int)G.clInfoBk, Color);
        }

        [Fact]
        public void FontSizeAndHeightFollowPixelsPerInch()
        {
            TFont Font = new TFont();
            // Worked example: 8 points at 96 pixels per inch is 8 times 96 over 72, or 10.67
            // pixels, rounded to 11; the negative sign marks it as a character height.
            Assert.Equal(-11, Font.Height);                             // 8 points at the screen's 96
            Assert.Equal(8, Font.Size);
            TFont Large = new TFont();
            Large.PixelsPerInch = 120;
            Font.Size = 10;
            // 10 points at 96 is 13.33 pixels, rounded to 13.
            Assert.Equal(-13, Font.Height);
            Large.Assign(Font);                                         // the size is kept, not the height
            Assert.Equal(10, Large.Size);
            // Assign carries the 10 points across, and the larger font's 120 pixels per inch gives
            // 10 times 120 over 72, or 16.67 pixels, rounded to 17.
            Assert.Equal(-17, Large.Height);
        }

        [Fact]
        public void AFontTellsOfEachRealChange()
        {
            TFont Font = new TFont();
            int Changes = 0;
            Font.OnChange += delegate(object Sender) { Changes++; };
            uint Handle = Font.Handle;
            Font.Style = TFontStyles.fsBold;
            // The same style set again raises no second change.
            Font.Style = TFontStyles.fsBold;
            Assert.Equal(1, Changes);
            Assert.NotEqual(Handle, Font.Handle);
            Font.Charset = (TFontCharset)204;
            Font.Pitch = TFontPitch.fpFixed;
            Font.Name = "";                                             // ignored
            // The count rises by one each for the charset and the pitch, and not at all for the
            // empty name.
            Assert.Equal(3, Changes);
            Assert.Equal(TFontPitch.fpFixed, Font.Pitch);
            Assert.Equal((TFontCharset)204, Font.Charset);
        }

        [Fact]
        public void PensAndBrushesWithEqualSettingsShareOneHandle()
        {
            TPen A = new TPen(), B = new TPen();
            A.Color = G.clRed;
            B.Color = G.clRed;
            // Two pens with equal settings get the same handle, and a different width gives a
            // different one.
            Assert.Equal(A.Handle, B.Handle);
            B.Width = 2;
            Assert.NotEqual(A.Handle, B.Handle);
            TBrush Brush = new TBrush();
            Brush.Color = G.clRed;
            Brush.Style = TBrushStyle.bsClear;                          // a clear brush has no colour
            Assert.Equal(G.clWhite, Brush.Color);
            Brush.Color = G.clBlue;                                     // and a colour makes it solid
            Assert.Equal(TBrushStyle.bsSolid, Brush.Style);
        }
    }
}
