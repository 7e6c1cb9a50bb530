using System;
using System.IO;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P036
{
    /// <summary>A design package loaded through the component registry, as job design-package does.</summary>
    public class DesignPackageTests
    {
        [Fact]
        public void TheSamplesPackageIsLoadedItsRegisterRunAndItsSevenComponentsKept()
        {
            IdeCore.Start();
            TextWriter Out = Console.Out;
            StringWriter Listing = new StringWriter();
            Console.SetOut(Listing);
            try
            {
                Assert.Equal(0, Jobs036Packages.DesignPackage(new string[0]));
            }
            finally
            {
                Console.SetOut(Out);
            }
            string Text = Listing.ToString();
            Assert.Contains("package 017_ElreviaVcl", Text);
            foreach (string Name in new[] { "TSpinButton", "TSpinEdit", "TCalendar", "TColorGrid", "TGauge", "TDirectoryOutline", "TCollapsePanel" })
                Assert.Contains(Name + " (unit", Text);
        }
    }
}
