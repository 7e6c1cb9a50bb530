using Elrevia.Vcl.ActnColorMaps;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Graphics;
using Xunit;

namespace Elrevia.Tests.P018
{
    /// <summary>The action bars' colour maps, made through their class references as a style makes them.</summary>
    public class ColorMapTests
    {
        [Fact]
        public void EachMapSetsItsSchemeWhenMade()
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            var XP = (TCustomActionBarColorMap)TXPColorMap.cg.hj.__n44d8890f883820620ec58307(Form);
            Assert.IsType<TXPColorMap>(XP);
            Assert.Equal((TColor)0xEFD3C6, XP.SelectedColor);
            Assert.Equal(TColor.clBtnFace, XP.Color);
            // The highlight and unused colours are derived from the button face, so they start equal.
            Assert.Equal(Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(TColor.clBtnFace, 15), XP.HighlightColor);
            Assert.Equal(XP.HighlightColor, XP.UnusedColor);
            var Twilight = (TCustomActionBarColorMap)TTwilightColorMap.cu.hx.__n44d8890f883820620ec58307(Form);
            Assert.Equal(TColor.clBlack, Twilight.Color);
            Assert.Equal(TColor.clWhite, Twilight.FontColor);
            // A map copied from another takes its whole scheme.
            Twilight.Assign(XP);
            Assert.Equal(XP.SelectedColor, Twilight.SelectedColor);
            Assert.Equal(XP.FontColor, Twilight.FontColor);
        }
    }
}
