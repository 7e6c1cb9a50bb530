using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using Xunit;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // they set the SysUtils unit's locale
    public class BiDiTextFlagsTests
    {
        // The label's and the message dialog's DrawText flags: on a Middle East locale a
        // right-to-left control swaps DT_LEFT (0) and DT_RIGHT (2), keeps DT_CENTER (1), and reads
        // right to left (DT_RTLREADING, 0x20000); left to right changes nothing.
        [Fact]
        public void RightToLeftSwapsLeftAndRightAndReadsRightToLeft()
        {
            TControl Label = new TControl(null);
            bool Saved = SysUtils.SysLocale.MiddleEast;
            SysUtils.SysLocale.MiddleEast = true;
            try
            {
                Label.BiDiMode = TBiDiMode.bdRightToLeft;
                Assert.Equal(2 | 0x10 | 0x20000, Label.DrawTextBiDiModeFlags(0 | 0x10));
                Assert.Equal(0 | 0x20000, Label.DrawTextBiDiModeFlags(2));
                Assert.Equal(1 | 0x20000, Label.DrawTextBiDiModeFlags(1));
                Label.BiDiMode = TBiDiMode.bdLeftToRight;
                Assert.Equal(2, Label.DrawTextBiDiModeFlags(2));
                Assert.Equal(0, Label.DrawTextBiDiModeFlagsReadingOnly());
            }
            finally
            {
                SysUtils.SysLocale.MiddleEast = Saved;
            }
        }
    }
}
