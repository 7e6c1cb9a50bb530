/*
 * Looks up strings in an embedded resource set and maps three-letter Windows language names to
 * cultures. A missing key gives null rather than an exception. Extra arguments are formatted into
 * the string's placeholders in order.
 */
using System.Globalization;
using Elrevia.Globalization;
using Xunit;

namespace Elrevia.Tests.P040
{
    public class ResourceStringManagerTests
    {
        // Callers build the manager over "<assembly>.ResourceStrings" in their own assembly.
        static readonly ResourceStringManager rm =
            new ResourceStringManager("Elrevia.Tests.P040.ResourceStrings", typeof(ResourceStringManagerTests).Assembly);

        [Fact]
        public void LooksUpAndFormatsLocalisedStrings()
        {
            Assert.Equal("Ready", rm.GetString("sReady"));
            // "a.pas" and "src" fill the first and second placeholders of the stored format
            // string.
            Assert.Equal("File a.pas not found in src", rm.GetString("sFileNotFound", "a.pas", "src"));
            Assert.Null(rm.GetString("sNoSuchString"));
        }

        [Fact]
        public void MapsWindowsLanguageCodesToCultures()
        {
            Assert.Equal("en-US", ResourceStringManager.GetCultureFromThreeLetterWindowsLanguageName("ENU").Name);
            // A longer name such as "DEUTSCH" is still mapped to the German culture.
            Assert.Equal("de", ResourceStringManager.GetCultureFromThreeLetterWindowsLanguageName("DEUTSCH").TwoLetterISOLanguageName);
            // An unknown code falls back to the invariant culture rather than failing.
            Assert.Equal(CultureInfo.InvariantCulture, ResourceStringManager.GetCultureFromThreeLetterWindowsLanguageName("QQQ"));
        }
    }
}
