using System.Reflection;
using Elrevia.Vcl.Classes;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The ExtCtrls unit's colour name map, from which a colour box with pretty names takes an
    /// item's name by the colour's value (no resources ship here, so a name reads as its key).
    /// </summary>
    public class ColorNameTests
    {
        static string Name(int Color)
        {
            TIdentMapEntry[] Map = (TIdentMapEntry[])typeof(Elrevia.Vcl.ExtCtrls.Unit)
                .GetField("ColorNameMap", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            string Result = null;
            return Elrevia.Vcl.Classes.Unit.IntToIdent(Color, ref Result, Map) ? Result : null;
        }

        [Fact]
        public void AColourIsNamedByItsValueAndAnUnlistedValueHasNoName()
        {
            Assert.Equal("clNameMoneyGreen", Name(12639424));
            Assert.Equal("clNameBtnFace", Name(-16777201));           // a system colour
            Assert.Equal("clNameScrollBar", Name(-16777216));         // the value "no colour selected" shares
            Assert.Null(Name(0x123456));
        }
    }
}
