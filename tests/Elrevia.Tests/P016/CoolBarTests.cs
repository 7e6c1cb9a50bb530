using System;
using System.Reflection;
using System.Runtime.Serialization;
using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The cool bar's row rule, which runs without its native rebar (comctl32): a band's row runs
    /// from a band that breaks to the next, and is as high as its tallest shown band. The bar and
    /// bands are ones whose constructors (a canvas and bitmaps: GetDC) have not run, the bands put
    /// in the bar's collection as a band's Collection does.
    /// </summary>
    public class CoolBarTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void Set(object O, string Name, object Value)
        {
            for (Type T = O.GetType(); T != null; T = T.BaseType)
            {
                FieldInfo F = T.GetField(Name, Any | BindingFlags.DeclaredOnly);
                if (F != null) { F.SetValue(O, Value); return; }
            }
            throw new MissingFieldException(Name);
        }

        /// <summary>A bar of bands holding a control: each (min height, break, shown, horizontal only).</summary>
        static TCoolBar Bar(params object[][] Bands)
        {
            TCoolBar Bar = (TCoolBar)FormatterServices.GetUninitializedObject(typeof(TCoolBar));
            TCoolBands List = new TCoolBands(Bar);
            Set(Bar, "bqn", List);
            foreach (object[] B in Bands)
            {
                TCoolBand Band = (TCoolBand)FormatterServices.GetUninitializedObject(typeof(TCoolBand));
                Set(Band, "FMinHeight", B[0]);
                Set(Band, "FBreak", B[1]);
                Set(Band, "FVisible", B[2]);
                Set(Band, "FHorizontalOnly", B[3]);
                Set(Band, "FBorderStyle", Elrevia.Vcl.Forms.TBorderStyle.bsSingle);
                Set(Band, "bqf", FormatterServices.GetUninitializedObject(typeof(Elrevia.Vcl.Controls.TWinControl)));
                typeof(Elrevia.Vcl.Classes.TCollectionItem).GetMethod("SetCollection", Any).Invoke(Band, new object[] { List });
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
            Set(B, "bqz", true);                                // vertical: the horizontal-only band hides
            Assert.Equal(29, RowHeight(B, 0));
            Set(B, "bqz", false);
            Set(B, "bqu", true);                                // fixed size: one row
            Assert.Equal(44, RowHeight(B, 3));
        }
    }
}
