/*
 * Checks file-name wildcard matching and values that carry a conversion unit, including converting
 * between units and integer division across units.
 */
using Elrevia.Vcl.Masks;
using Xunit;
using Std = Elrevia.Vcl.StdConvs.Unit;

namespace Elrevia.Tests.P019
{
    public class MasksConvertTests
    {
        [Fact]
        public void FileMasksMatchNames()
        {
            // Matching ignores case.
            Assert.True(Unit.MatchesMask("Unit1.PAS", "*.pas"));
            Assert.True(Unit.MatchesMask("b7.txt", "[a-c]?.txt"));
            Assert.False(Unit.MatchesMask("d7.txt", "[a-c]?.txt"));
            // '!' negates the set, so 'a' fails.
            Assert.False(Unit.MatchesMask("a.txt", "[!a-c].txt"));
            // An unclosed set in the mask raises EMaskException rather than matching.
            Assert.Throws<EMaskException>(() => Unit.MatchesMask("a", "[a-"));
        }

        [Fact]
        public void ConversionVariantsCarryTheirUnit()
        {
            object Miles = Elrevia.Vcl.VarConv.Unit.VarConvertCreate(2, Std.duMiles);
            Assert.True(Elrevia.Vcl.VarConv.Unit.VarIsConvert(Miles));
            Elrevia.Vcl.Convert.TConvert Km = ((Elrevia.Vcl.Convert.TConvert)Miles).AsType(Std.duKilometers);
            // 2 × 1.609344 = 3.218688 km.
            Assert.Equal(3.218688, Km.Value, 9);
        }

        [Fact]
        public void IntegerDivisionConvertsTheRightOperandToTheLeftUnit()
        {
            Elrevia.Vcl.Convert.TConvert Km = Elrevia.Vcl.Convert.TConvert.From(3, Std.duKilometers);
            Elrevia.Vcl.Convert.TConvert M = Elrevia.Vcl.Convert.TConvert.From(500, Std.duMeters);
            // 500 m becomes 0.5 km, and 3 div 0.5 gives 6.
            Assert.Equal(6, Elrevia.Vcl.Convert.TConvert.op_IntDivide(Km, M));
        }
    }
}
