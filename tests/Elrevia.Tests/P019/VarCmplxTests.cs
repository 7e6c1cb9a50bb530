/*
 * Checks the complex variant type: creation from parts or text, its own registered type code,
 * arithmetic, comparison, conversion, trigonometry, and errors on bad text and zero inversion.
 */
using System;
using Elrevia.Vcl.Complex;
using Elrevia.Vcl.Units;
using Xunit;
using V = Elrevia.Vcl.Variants.Unit;

namespace Elrevia.Tests.P019
{
    public class VarCmplxTests
    {
        [Fact]
        public void ComplexVariantsAreATypeOfTheirOwnAndCompute()
        {
            object a = VarCmplx.VarComplexCreate(1, 2);
            // Text of the form 'a - bi' is parsed into its two parts.
            object b = VarCmplx.VarComplexCreate("3 - 1i");
            // The registered type code is at least 256.
            Assert.True(VarCmplx.VarComplex() >= 256);
            Assert.Equal(VarCmplx.VarComplex(), V.VarType(a));
            Assert.Equal("TComplex", V.VarTypeAsText(a));

            Assert.Equal("4 + 1i", ((TComplex)a + (TComplex)b).ToString());
            // (1 + 2i)(3 - i) = 3 - i + 6i + 2 = 5 + 5i.
            Assert.Equal("5 + 5i", ((TComplex)a * (TComplex)b).ToString());
            // (1 + 2i)² = 1 + 4i - 4 = -3 + 4i.
            Assert.Equal("-3 + 4i", VarCmplx.VarComplexSqr(a).ToString());
            // A custom type: variant comparisons take it as itself, not through the number chains.
            Assert.True(Elrevia.Vcl.Variants.VariantHelper.op_Equality(a, VarCmplx.VarComplexCreate("1 + 2i")));
            Assert.True(Elrevia.Vcl.Variants.VariantHelper.op_Inequality(a, b));
            Assert.Equal(5.0, VarCmplx.VarComplexAbs(VarCmplx.VarComplexCreate(3, 4)), 12);
            // A real result collapses to a plain number; numbers and text convert to complex.
            Assert.Equal(2.0, VarCmplx.VarComplexSimplify(VarCmplx.VarComplexCreate(2, 0)));
            Assert.Equal("7 + 0i", VarCmplx.VarAsComplex(7.0).ToString());
        }

        [Fact]
        public void TrigonometryOfPlainValuesAndInfinityAsText()
        {
            // ArcTan of 1 gives π/4 on the real part.
            Assert.Equal(Math.PI / 4, TComplex.ArcTan(TComplex.From(1)).Real, 12);
            Assert.Equal(1.0, TComplex.Sec(TComplex.Zero()).Real, 12);
            // Tan at π/2 still yields text, whatever form its infinite part takes.
            Assert.NotEmpty(TComplex.Tan(TComplex.HalfPi()).ToString());
        }

        [Fact]
        public void BadTextAndDivisionByZeroRaise()
        {
            // A 'j' suffix is not accepted.
            Assert.Throws<Elrevia.Delphi.EConvertError>(() => VarCmplx.VarComplexCreate("1 + 2j"));
            // With no arguments the value is zero, so taking the inverse divides by zero.
            Assert.Throws<DivideByZeroException>(() => VarCmplx.VarComplexInverse(VarCmplx.VarComplexCreate()));
        }
    }
}
