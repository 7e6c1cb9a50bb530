/*
 * Checks the variant helpers: type codes, conversions, Null handling, comparisons across mixed
 * types, variant arrays, and the error classes raised for bad casts.
 */
using System;
using Elrevia.Vcl.Variants;
using Xunit;
using V = Elrevia.Vcl.Variants.Unit;

namespace Elrevia.Tests.P019
{
    public class VariantsTests
    {
        [Fact]
        public void CreatesConvertsAndComparesVariants()
        {
            Assert.Equal(V.varInteger, V.VarType(7));
            Assert.Equal(V.varEmpty, V.VarType(V.Unassigned()));
            Assert.True(V.VarIsNull(V.Null()));
            // VarTypeAsText names the type of the value passed.
            Assert.Equal("Double", V.VarTypeAsText(2.5));
            Assert.Equal(42, V.VarAsType("42", V.varInteger));
            Assert.Equal("True", V.VarToStr(true));
            // Null becomes empty text, unless a default is given as below.
            Assert.Equal("", V.VarToStr(V.Null()));
            Assert.Equal("n/a", V.VarToStrDef(V.Null(), "n/a"));
            Assert.Equal(TVariantRelationship.vrLessThan, V.VarCompareValue(1, 2.5));
            // Two Nulls compare as equal.
            Assert.Equal(TVariantRelationship.vrEqual, V.VarCompareValue(V.Null(), V.Null()));
            Assert.True(V.VarInRange(5, 1, 10));

            // Bounds 1 to 3 give three integer elements. The type code combines the array flag
            // with the element type.
            object list = V.VarArrayCreate(new[] { 1, 3 }, V.varInteger);
            Assert.Equal(V.varArray | V.varInteger, V.VarType(list));
            // The array is passed by ref so the store reaches the caller's variable. 9 goes to
            // index 2.
            V.VarArrayPut(ref list, 9, 2);
            Assert.Equal(9, V.VarArrayGet(list, 2));
            // The high bound of dimension 1 is the 3 given at creation.
            Assert.Equal(3, V.VarArrayHighBound(list, 1));
        }

        [Fact]
        public void ComparisonsGoByTheOperandsCommonType()
        {
            // Two texts compare as text, a number with a text as numbers.
            Assert.True(VariantHelper.op_LessThan("10", "9"));
            Assert.True(VariantHelper.op_GreaterThan(10, "9"));
            Assert.False(VariantHelper.op_LessThanOrEqual("b", "a"));
            Assert.True(VariantHelper.op_GreaterThanOrEqual("b", "a"));
            // A text that reads as no number ends the numeric steps; the two compare as text.
            Assert.True(VariantHelper.op_LessThan(5, "abc"));
            Assert.False(VariantHelper.op_Equality(5, "abc"));
            // 3 and 3.0 meet as numbers and are equal.
            Assert.True(VariantHelper.op_Equality(3, 3.0));
            Assert.True(VariantHelper.op_Inequality(3, 3.5));
            // uint.MaxValue is below ulong.MaxValue, so the common type must hold both without
            // wrapping.
            Assert.True(VariantHelper.op_LessThan(uint.MaxValue, ulong.MaxValue));
            // A decimal compares with an integer as a number.
            Assert.True(VariantHelper.op_GreaterThanOrEqual(2.5m, 2));
        }

        [Fact]
        public void ConversionAndTypeErrorsRaiseVariantErrors()
        {
            Assert.Throws<EVariantTypeCastError>(() => V.VarAsType("abc", V.varInteger));
            // Casting Null raises its own null-cast error, not the general cast error.
            Assert.Throws<EVariantTypeNullCastError>(() => V.VarAsType(V.Null(), V.varInteger));
            // 300 names no variant type here, so asking for its name raises.
            Assert.Throws<EVariantInvalidVarTypeError>(() => V.VarTypeAsText(300));
            // A plain integer is not an array.
            Assert.Throws<EVariantNotAnArrayError>(() => V.VarArrayGet(5, 0));
        }
    }
}
