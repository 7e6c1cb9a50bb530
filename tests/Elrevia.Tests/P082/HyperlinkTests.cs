using Xunit;

namespace Elrevia.Tests.P082
{
    // together-hyperlinks, run as its own IdeHost process (P043's runner): 082's manager links a
    // package to its project's diagram and to an address, lists both, and following the element
    // link opens the diagram.
    public class HyperlinkTests
    {
        [Fact]
        public void APackagesLinksToItsDiagramAndAnAddressAreListedAndTheDiagramsIsFollowed()
        {
            string output = Elrevia.Tests.P043.RenameTests.RunJob("together-hyperlinks Crates http://localhost/crates.html");

            Assert.Contains("link of Crates: ELEMENT IdeHost. (element://model:project::IdeHost/project:IdeHost:main", output);
            Assert.Contains("link of Crates: HTTP http://localhost/crates.html (http://localhost/crates.html)", output);
            Assert.Contains("followed IdeHost.: diagram opened, 1 elements", output);
        }
    }
}
