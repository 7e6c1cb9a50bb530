using System.Reflection;
using System.Runtime.Serialization;
using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The cool bar's row rule, which runs without its native rebar (comctl32): a band's row runs
    /// from a band that breaks to the next, and is as high as its tallest shown band. The bar's
    /// constructor stops at once at InitCommonControls (comctl32, not stood in for), so the bar
    /// here is one whose constructor has not run; its bands are made by its band collection.
    /// </summary>
    public class CoolBarTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void Set(object O, string Name, object Value)
        {
            O.GetType().GetField(Name, Any).SetValue(O, Value);
        }

        /// <summary>A bar of bands holding a control: each (min height, break, shown, horizontal only).</summary>
        static TCoolBar Bar(params object[][] Bands)
        {
            TCoolBar Bar = (TCoolBar)FormatterServices.GetUninitializedObject(typeof(TCoolBar));
            TCoolBands List = new TCoolBands(Bar);
            Set(Bar, "FBands", List);
            foreach (object[] B in Bands)
            {
                TCoolBand Band = List.Add();
                Band.MinHeight = (int)B[0];
                Band.Break = (bool)B[1];
                Band.Visible = (bool)B[2];
                Band.HorizontalOnly = (bool)B[3];
                Band.BorderStyle = Elrevia.Vcl.Forms.TBorderStyle.bsSingle;
                Set(Band, "FControl", new Elrevia.Vcl.Controls.TWinControl(null));   // its control, without the bar's window
            }
            return Bar;
        }

        static int RowHeight(TCoolBar Bar, int Index)
        {
            return (int)typeof(TCoolBar).GetMethod("GetRowHeight", Any).Invoke(Bar, new object[] { Index });
        }

        [Fact]
        public void ARowIsAsHighAsItsTallestShownBandAndEndsWhereABandBreaks()
        {
            TCoolBar B = Bar(new object[] { 25, false, true, false }, new object[] { 40, false, true, true },
                             new object[] { 30, true, true, false }, new object[] { 50, false, false, false });
            Assert.Equal(44, RowHeight(B, 0));                  // 40 + 4
            Assert.Equal(44, RowHeight(B, 1));
            Assert.Equal(34, RowHeight(B, 3));                  // the hidden 50 does not count
            Set(B, "FVertical", true);                                // vertical: the horizontal-only band hides
            Assert.Equal(29, RowHeight(B, 0));
            Set(B, "FVertical", false);
            Set(B, "FFixedSize", true);                                // fixed size: one row
            Assert.Equal(44, RowHeight(B, 3));
        }
    }
}
