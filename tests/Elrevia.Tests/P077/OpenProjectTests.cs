using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Elrevia.Tests.P077
{
    // As the sci-list job: the core announces an opened project, 035's VFS makes its platform
    // project of the source files and hands it to the model;
    // an assembly's library project is listed through SciModelAccess.
    [Collection("SciModel")]
    public class OpenProjectTests : VFS.VFSProjectsListener
    {
        readonly List<VFS.PlatformProject> added = new List<VFS.PlatformProject>();
        public void ProjectAdded(VFS.PlatformProject p) { added.Add(p); }
        public void ProjectRemoved(VFS.PlatformProject p) { }

        [Fact]
        public void AnOpenedProjectReachesTheModelThroughTheVfs()
        {
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            string folder = Path.Combine(Path.GetTempPath(), "P077Project");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Greeter.cs"), "namespace Demo { public class Greeter { } }");
            File.WriteAllText(Path.Combine(folder, "Notes.txt"), "");
            VFS.VFSListener.RegisterListener(this);

            IOTAProject project = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sCSharpPersonality);
            ((IdeHost.OTAService)ElreviaIDE.OTAService).Notify(project.FileName, OTAFileNotification.ofnFileOpened);
            // Each start that ran (the host's, a test's) listens to the core once.
            VFS.PlatformProject opened = added.Last();
            Assert.Equal(SciLanguage.CSharp, opened.Language);
            Assert.Equal("mscorlib", opened.References.First().Name);
            Assert.Equal("Greeter.cs", opened.GetPlatformFile(Path.Combine(folder, "Greeter.cs")).Name);
            Assert.Null(opened.GetPlatformFile(Path.Combine(folder, "Notes.txt")));

            string path = typeof(VFS.PlatformProject).Assembly.Location;
            SciProject library = SciModelImpl.Instance.AddProject(new VFS.PlatformProjectMSILImpl("066_VFS", path));
            Assert.Contains(library, SciModelAccess.Model.Projects().Cast<SciProject>());
            Assert.Contains(library.RootNamespace.Namespaces.Cast<SciNamespace>().Single().Classes.Cast<SciClass>(), c => c.Name == "PlatformProject");
        }
    }
}
