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

        // together-hyperlink-rename: two classes of a C# project linked both ways (the links kept
        // as doc-comment tags in their source); the hyperlinks' module's post-name performer links
        // the renamed class again, so the other class's link and tag name it as it is now.
        [Fact]
        public void ALinkToARenamedClassFollowsTheRename()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p082" + System.Guid.NewGuid().ToString("N").Substring(0, 8));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "Code.cs"), "namespace Demo {\n    public class Circle { }\n    public class Square { }\n}\n");
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, System.IO.Path.GetFileName(folder) + ".dproj"), "");

            string output = Elrevia.Tests.P043.RenameTests.RunJob("together-hyperlink-rename \"" + folder + "\" Square Circle Ring");

            Assert.Contains("link of Square: ELEMENT ..Circle", output);
            Assert.Contains("renamed: Circle -> Ring", output);
            Assert.Contains("link of Square: ELEMENT ..Ring", output);
            Assert.Contains("<url>element://model:project::" + System.IO.Path.GetFileName(folder) + "/source:" + System.IO.Path.GetFileName(folder) + ":Demo.Ring</url>", output);
        }
    }
}
