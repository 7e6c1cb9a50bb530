/*
 * Checks how project nodes keep their properties in the project's XML and on disk. A project is
 * made from XML text and a file path, given properties, option sets and file nodes, saved, then
 * read back from that path. Each test uses its own new temporary folder, so no test reads another
 * test's files.
 */
using System.IO;
using com.elrevia.cbuilder.node;
using Xunit;

namespace Elrevia.Tests.P014
{
    public class OptionsetTests
    {
        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "P014-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void AProjectsOptionSetsAreWrittenWithItAndReadBack()
        {
            string path = Path.Combine(NewFolder(), "hello.cbx");
            // Built from XML text rather than read from the path, which is only where it will be
            // saved.
            IProjectNode project = Project.getProject("<project/>", path);
            project.setProperty("sys", "type", "console");
            CBuilderOptionset optionset = ((CBuilderOptionsetManager)CBuilderOptionsetManager.getInstance(project)).addOptionset("debug", "debug options", IOptionsetManager.OPTIONSET_LOCATION_LOCAL);
            optionset.setProperty("compiler", "optimize", "Od");
            // The option set is added through the manager and then tied to the node, so it is
            // written out with the project.
            CBuilderOptionsetManager.addOptionsetToNode(project, optionset);
            project.save();

            // Reading by path alone loads what the save wrote.
            IProjectNode read = Project.getProject(path);
            Assert.Equal("console", read.getProperty("sys", "type"));
            CBuilderOptionset[] optionsets = CBuilderOptionsetManager.getOptionsetsOfNode(read);
            Assert.Single(optionsets);
            optionsets[0].revert();
            Assert.Equal("debug options", optionsets[0].getDescription());
            Assert.Equal("Od", optionsets[0].getProperty("compiler", "optimize", null));

            // A project read from its file is saved over it again.
            read.setProperty("sys", "type", "gui");
            // Saving a project that was read from a file writes back to the same path.
            read.save();
            Assert.Equal("gui", Project.getProject(path).getProperty("sys", "type"));
        }

        [Fact]
        public void ASaveAsThatFailsLeavesTheProjectOnItsFile()
        {
            string path = Path.Combine(NewFolder(), "p.cbx");
            IProjectNode project = Project.getProject("<project/>", path);
            // The target's "missing" folder is never created, so the save cannot write there and
            // throws.
            Assert.ThrowsAny<System.Exception>(() => project.saveAs(Path.Combine(NewFolder(), "missing", "p.cbx")));
            // After the failed save the project still names its first path.
            Assert.Equal(path, project.getFilename());
        }

        [Fact]
        public void AFileNodesPropertiesAreWrittenUnderItsFileApartFromTheProjects()
        {
            string dir = NewFolder();
            IProjectNode project = Project.getProject("<project/>", Path.Combine(dir, "p.cbx"));
            IFileNode file = project.createFileNode(Path.Combine(dir, "main.cpp"));
            file.setProperty("compiler", "optimize", "O2");
            project.setProperty("compiler", "optimize", "Od");

            var doc = project.getXmlDocument();
            // The project's own property is a direct child of the project element, while the
            // file's property sits under its file element.
            Assert.Equal("Od", ((System.Xml.XmlElement)doc.SelectSingleNode("/project/property")).GetAttribute("value"));
            var fileElement = (System.Xml.XmlElement)doc.SelectSingleNode("/project/file");
            // The file element keeps the path relative to the project's folder: only the bare file
            // name.
            Assert.Equal("main.cpp", fileElement.GetAttribute("path"));
            Assert.Equal("O2", ((System.Xml.XmlElement)fileElement.SelectSingleNode("property")).GetAttribute("value"));
        }

        [Fact]
        public void TheProjectsXmlTextBeginsWithItsDeclaration()
        {
            IProjectNode project = Project.getProject("<project/>", Path.Combine(NewFolder(), "p.cbx"));
            Assert.StartsWith("<?xml", project.getXML(), System.StringComparison.Ordinal);
        }

        [Fact]
        public void AValueEqualToItsDefaultIsNotStored()
        {
            IProjectNode project = Project.getProject("<project/>", Path.Combine(NewFolder(), "p.cbx"));
            // The fourth argument is the default value, so "all" differs from it and is stored.
            project.setProperty("compiler", "warnings", "all", "none");
            // Setting the value back to its default removes the stored entry, so both the property
            // lookup and the XML text lose it.
            project.setProperty("compiler", "warnings", "none", "none");
            Assert.Null(project.getProperty("compiler", "warnings"));
            Assert.DoesNotContain("warnings", project.getXML());
        }
    }
}
