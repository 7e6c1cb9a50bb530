using System;
using Elrevia.Vcl.Classes;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class ResNotFoundTests
    {
        [Fact]
        public void CreateFmtThroughTheClassReferenceMakesAnEResNotFoundWithTheFormattedText()
        {
            Exception E = EResNotFound.CreateFmt(EResNotFound.MetaEResNotFound.Instance, "Resource %s not found", "TFrame1");
            Assert.IsType<EResNotFound>(E);
            Assert.Equal("Resource TFrame1 not found", E.Message);
        }
    }
}
