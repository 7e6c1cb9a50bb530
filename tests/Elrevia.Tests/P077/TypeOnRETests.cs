using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Instantiations;
using Xunit;

namespace Elrevia.Tests.P077
{
    // A moved element's types are rebuilt as TypeOnRE (079's OnMoveReferenceUpdater): an
    // unresolved reference keeps its text, arrays and pointers are built on their base type.
    public class TypeOnRETests
    {
        static SciType Unresolved(string text)
        {
            return new TypeOnRE(null, text, SciTypeKind.Normal, null, 0);
        }

        [Fact]
        public void ArraysAndPointersAreWrittenFromTheirBaseType()
        {
            SciType matrix = new TypeOnRE(null, null, SciTypeKind.Array, Unresolved("Point"), 2);
            Assert.Equal("Point[,]", matrix.GetCanonicalText());
            Assert.Equal("Point*", ((SciType)new TypeOnRE(null, null, SciTypeKind.Pointer, Unresolved("Point"), 0)).GetCanonicalText());
            Assert.Equal("Unknown", ((SciType)new TypeOnRE(null, "x", SciTypeKind.Compound, null, 0)).GetCanonicalText());
        }

        [Fact]
        public void ACopyKeepsKindRankAndTheUnresolvedText()
        {
            SciType copy = new TypeOnRE(new TypeOnRE(null, null, SciTypeKind.Array, Unresolved("Point"), 3));
            Assert.Equal(SciTypeKind.Array, copy.Kind);
            Assert.Equal(3, copy.ArrayRank);
            Assert.Equal("Point[,,]", copy.GetCanonicalText());
        }
    }
}
