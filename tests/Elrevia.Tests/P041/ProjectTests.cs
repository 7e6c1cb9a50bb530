using System;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Xunit;

namespace Elrevia.Tests.P041
{
    // The IDE's projects reach the modeling feature through 041's event listener (the entry's
    // QUAVABEXEventListener), which hands them to the core's project manager.
    [Collection("TogetherCore")]
    public class ProjectTests
    {
        public ProjectTests(StartedCore core) { }

        [Fact]
        public void AnOpenedProjectIsListedAndGetsModelSupportOnlyOnceItsFileIsSaved()
        {
            string folder = Path.Combine(Path.GetTempPath(), "elrevia-p041-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "class A { }");
            string name = Path.GetFileName(folder);
            IOTAProject native = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sCSharpPersonality);
            ((IdeHost.OTAService)ElreviaIDE.OTAService).Notify(native.FileName, OTAFileNotification.ofnFileOpened);

            IIdeProjectManager manager = ProjectManagerAccess.Instance;
            IIdeProject project = manager.IdeGroup.GetProject(name);
            Assert.Equal("csharp", project.Language);

            // The project's file is not on disk: support waits for its save. The save the first
            // request asks for does not complete; the user asks again.
            manager.AddProjectSupport(project);
            manager.AddProjectSupport(project);
            Assert.False(manager.IsSupported(name));
            // The IDE asks the listener what the project's file stores for model support: the
            // support asked for before the save is stored as required.
            IOTAProjectFileStorage storage = (IOTAProjectFileStorage)ElreviaIDE.GetService(typeof(IOTAProjectFileStorage));
            IOTAProjectFileStorageNotifier listener = storage.GetNotifier(storage.GetNotifierCount() - 1);
            string data = "";
            listener.ProjectSaving(native, ref data);
            Assert.Equal("Required", data);

            File.WriteAllText(native.FileName, "");
            manager.AddProjectSupport(project);
            Assert.True(manager.IsSupported(name));
            Assert.True(Directory.Exists(Path.Combine(folder, "ModelSupport_" + name)));
            data = "";
            listener.ProjectSaving(native, ref data);
            Assert.Equal("Supported", data);
        }

        [Fact]
        public void DeletingAFolderTakesEachOfItsFilesOutOfTheProject()
        {
            string folder = Path.Combine(Path.GetTempPath(), "elrevia-p041d-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            string sub = Path.Combine(folder, "Sub");
            Directory.CreateDirectory(sub);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "class A { }");
            IOTAProject native = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sCSharpPersonality);
            ((IdeHost.OTAService)ElreviaIDE.OTAService).Notify(native.FileName, OTAFileNotification.ofnFileOpened);
            foreach (string file in new string[] { "B.cs", "C.cs" })
            {
                File.WriteAllText(Path.Combine(sub, file), "class " + file[0] + " { }");
                native.AddFile(Path.Combine(sub, file));
            }

            ProjectManagerAccess.Instance.IdeGroup.GetProject(Path.GetFileName(folder)).DeleteFolder(sub);

            Assert.Equal(1, native.ModuleCount);
            Assert.Equal(Path.Combine(folder, "A.cs"), native.GetModuleFileName(0));
        }
    }
}
