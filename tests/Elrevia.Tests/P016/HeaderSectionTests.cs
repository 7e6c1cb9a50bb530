using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class HeaderSectionTests
    {
        [Fact]
        public void ASectionsWidthStaysWithinItsLimits()
        {
            // Sections made through their class reference, as a header's sections collection makes them.
            TCollection Sections = new TCollection(THeaderSection.nr.csn);
            THeaderSection S = (THeaderSection)Sections.Add();

            S.MinWidth = 10;
            S.Width = 5;
            Assert.Equal(10, S.Width);                 // raised to the minimum
            S.Width = 300;
            S.MaxWidth = 120;                           // a narrower maximum narrows the section
            Assert.Equal(120, S.Width);
            S.Width = 500;
            Assert.Equal(120, S.Width);
            S.MinWidth = 200;                           // a minimum past the maximum moves both up
            Assert.Equal(200, S.MaxWidth);
            Assert.Equal(200, S.Width);
        }
    }
}
