using System.Reflection;
using Elrevia.SCI.Impl.Common.Instantiations;
using Xunit;

namespace Elrevia.Tests.P077
{
    // The C# code editors read a header with its comments blanked out (SourceCodeHelper.StripComments).
    public class SourceCodeHelperTests
    {
        [Fact]
        public void ABlockCommentEndingInTwoStarsIsClosed()
        {
            MethodInfo strip = typeof(TypeOnRE).Assembly.GetType("SourceCodeHelper")
                .GetMethod("StripComments", BindingFlags.Static | BindingFlags.NonPublic);
            Assert.Equal("          int x;", (string)strip.Invoke(null, new object[] { "/** a **/ int x;" }));
        }
    }
}
