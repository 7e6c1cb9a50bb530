using System;
using Elrevia.Vcl.ListActns;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class ListActionTests
    {
        [Fact]
        public void AListActionStopsAtItsUnitsStartOnThisMachine()
        {
            Exception E = Assert.Throws<TypeInitializationException>(() => new TStaticListAction(null));
            for (; E is TypeInitializationException; E = E.InnerException) { }
            Assert.Contains("GetDC", E.Message);
        }
    }
}
