/*
 * Builds a temporary C# project with A.cs and an empty project file, opens it and gives it model
 * support. It then runs a file-creating command through the command processor and undoes it with
 * the model-view undo manager. After undo, B.cs must be gone and A.cs must still exist.
 */
using System;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Xunit;

namespace Elrevia.Tests.P041
{
    // 041's SciUndoProvider records the files a command changes in a project with model support;
    // the core's undo service makes them an undo unit and undoes it by restoring them.
    [Collection("TogetherCore")]
    public class UndoTests
    {
        public UndoTests(StartedCore core) { }

        /// <summary>
        /// A minimal undoable command that writes one file into the project. It returns no undo
        /// contexts of its own, and Project and Path must be set before Execute.
        /// </summary>
        class CreateFile : IUndoableCommand
        {
            public VFS.PlatformProject Project;
            public string Path;
            public string Description { get { return "create file"; } }
            public Elrevia.Together.OpenAPI3.Undo.IUndoContext[] GetUndoContexts() { return new Elrevia.Together.OpenAPI3.Undo.IUndoContext[0]; }
            public void Execute() { Project.CreateFile(Path, "class B { }"); }
        }

        [Fact]
        public void AFileACommandCreatedInASupportedProjectIsRemovedByUndo()
        {
            string folder = Path.Combine(Path.GetTempPath(), "elrevia-p041u-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "class A { }");
            string name = Path.GetFileName(folder);
            // Here the project file exists before the project is opened.
            File.WriteAllText(Path.Combine(folder, name + ".dproj"), "");
            IOTAProject native = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sCSharpPersonality);
            ((IdeHost.OTAService)ElreviaIDE.OTAService).Notify(native.FileName, OTAFileNotification.ofnFileOpened);
            IIdeProjectManager manager = ProjectManagerAccess.Instance;
            manager.AddProjectSupport(manager.IdeGroup.GetProject(name));

            var command = new CreateFile { Project = manager.IdeGroup.GetProject(name), Path = Path.Combine(folder, "B.cs") };
            // The command runs through the command processor, not by calling Execute directly, so
            // its file change becomes an undo unit.
            CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(command);
            Assert.True(File.Exists(command.Path));

            IUndoManager undo = ((IUndoService)ServiceProvider.Instance.GetService(typeof(IUndoService))).GetUndoManager(Elrevia.Together.InternalAPI.Util.Undo.UndoContext.ModelViewContext);
            Assert.True(undo.CanUndo());
            // The first listed unit takes its description from the command's Description.
            Assert.Equal("create file", undo.GetUndoUnits()[0].Description);
            undo.Undo();
            Assert.False(File.Exists(command.Path));
            // Undo removes only the file the command created; A.cs, which existed before, is kept.
            Assert.True(File.Exists(Path.Combine(folder, "A.cs")));
        }
    }
}
