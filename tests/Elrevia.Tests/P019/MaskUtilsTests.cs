/*
 * Formats a phone number through an edit mask. The escaped parentheses and dash are literals, the
 * 0 after the first ';' keeps literals from being saved, and '_' is the blank.
 */
using Elrevia.Vcl.MaskUtils;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class MaskUtilsTests
    {
        [Fact]
        public void FormatMaskTextPutsTheValueBetweenTheMasksLiterals()
        {
            Assert.Equal("(555)123-4567", Unit.FormatMaskText("!\\(999\\)000-0000;0;_", "5551234567"));
            Assert.False(Unit.MaskGetMaskSave("!\\(999\\)000-0000;0;_"));
            Assert.Equal('_', Unit.MaskGetMaskBlank("!\\(999\\)000-0000;0;_"));
        }
    }
}
