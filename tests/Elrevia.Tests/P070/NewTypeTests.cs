using System.IO;
using System.Linq;
using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Elrevia.Tests.P070
{
    // As together-create-class: CreateClassPerformer's SciUtils.AddNewType makes a class with the
    // project's factory and pastes it into the root namespace, which 002 writes to a new file of
    // the project; the project, told of the file, reports the class back. (SciUtils itself needs
    // the modeling core's resources, which this collection does not start.)
    [Collection("SciModel")]
    public class NewTypeTests
    {
        [Fact]
        public void ANewTypeInTheRootNamespaceComesBackFromItsNewFile()
        {
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            string folder = Path.Combine(Path.GetTempPath(), "P070-" + System.Guid.NewGuid().ToString("N"), "P070Types");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle { } }");
            IOTAProject otaProject = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sCSharpPersonality);
            ((IdeHost.OTAService)ElreviaIDE.OTAService).Notify(otaProject.FileName, OTAFileNotification.ofnFileOpened);
            SciProject project = SciModelAccess.Model.Projects().Cast<SciProject>().Last(p => p.Name == "P070Types");

            SciClass created = (SciClass)project.RootNamespace.Paste(project.GetFactory().NewClass(SciElementKind.Class), null, false);

            Assert.Equal("Class1", created.Name);
            Assert.Equal("Class1.cs", Path.GetFileName(created.ContainingFile.Name));
            Assert.Same(created, project.FindClass("Class1"));
        }
    }
}
