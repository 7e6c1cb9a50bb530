/*
 * Drives the IDE core's bridges from inside the test process. It covers reading and saving an
 * MSBuild project, removing an import only under its matching condition, reading source lines
 * across a block boundary, the designer grid option, and a rename reaching a component of an open
 * design surface. Run starts the core, captures the console while a job runs, asserts the job
 * returned 0 and hands back what was printed. The nested classes supply the designed module,
 * rename service and do-nothing refactoring the rename test passes to the engine.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Xml;
using Elrevia.Studio.Host;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P031
{
    public class BridgeTests
    {
        private static string Run(Job job, params string[] args)
        {
            IdeCore.Start();
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, job(args));
            }
            finally
            {
                // Restored in finally, so even when the assertion on the job's result throws,
                // later console output does not go into this writer.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void TheProjectBridgeReadsPropertiesAndItemsAndSavesASetProperty()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><PropertyGroup><AssemblyName>Hello</AssemblyName></PropertyGroup>"
                + "<ItemGroup><Compile Include=\"Hello.pas\"><SubType>Code</SubType></Compile></ItemGroup></Project>");

            // With a property name and value after the file, the job sets Version to 2.0. The
            // second run, given the file alone, lists the property again, showing it was saved.
            string output = Run(Jobs031Bridge.ProjectFile, file, "Version", "2.0");

            Assert.Contains("property AssemblyName=Hello", output);
            Assert.Contains("item Compile Hello.pas SubType=Code", output);
            Assert.Contains("property Version=2.0", Run(Jobs031Bridge.ProjectFile, file));
            File.Delete(file);
        }

        [Fact]
        public void AnImportIsRemovedOnlyUnderItsOwnCondition()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><Import Project=\"a.targets\" Condition=\"'$(X)'=='1'\" /></Project>");
            IdeCore.Start();
            Elrevia.Studio.Interop.IProjectFileUtils project = ((Elrevia.Studio.Interop.IProjectFileCreator)IdeCore.Host).OpenProject(file);

            // -1 when no import matches both project and condition; 0 when the matching import is
            // removed.
            Assert.Equal(-1, project.RemoveImport("a.targets", "'$(X)'=='2'"));
            Assert.Equal(0, project.RemoveImport("a.targets", "'$(X)'=='1'"));
            File.Delete(file);
        }

        [Fact]
        public void TheLineGrabberReadsACharacterAcrossItsBlocksAndALastLineWithoutABreak()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, new string('x', 2047) + "\u00e9\nend");
            IdeCore.Start();
            int position;
            Elrevia.Studio.Refactoring.SourceLineGrabber lines = new Elrevia.Studio.Refactoring.SourceLineGrabber();

            // Lines are numbered from 1, and the returned line keeps its trailing newline.
            Assert.Equal(new string('x', 2047) + "\u00e9\n", lines.ReadLine(file, 1, out position));
            // A last line with no line break comes back as it stands, and position reports its
            // starting byte.
            Assert.Equal("end", lines.ReadLine(file, 2, out position));
            Assert.Equal(2050, position);
            lines.Close();
            File.Delete(file);
        }

        [Fact]
        public void TheDesignerOptionsKeepTheGridInTheCoresOptionStore()
        {
            // The grid width 8 and height 12 go to the job, which prints the services it found and
            // the grid size it reads back.
            string output = Run(Jobs031Bridge.DesignerServices, "8", "12");

            Assert.Contains("Elrevia.Studio.Interop.ElreviaUIService", output);
            Assert.Contains("Elrevia.Studio.Interop.ElreviaComponentTools", output);
            Assert.Contains("GridSize {Width=8, Height=12}", output);
        }

        [Fact]
        public void ARenameWithoutARefactoringViewRenamesTheComponentOfAnOpenDesigner()
        {
            IdeCore.Start();
            string file = Path.GetTempFileName();
            ServiceContainer services = new ServiceContainer();
            // This service's FireRefactorRename does nothing, so the new name seen on the site
            // does not come from that method.
            services.AddService(typeof(IRefactorRenameService), new RenameService());
            DesignSurface surface = new DesignSurface(services);
            // Loading with Form as the root type creates the surface's root component; button1 is
            // then added to it by name.
            surface.BeginLoad(typeof(System.Windows.Forms.Form));
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            IComponent button = host.CreateComponent(typeof(Component), "button1");
            ((FileModule)ElreviaIDE.ModuleServices.OpenModule(file)).AddService(typeof(IOTADotNetModule), new DesignedModule(file, host));
            XmlDocument node = new XmlDocument();
            // SY_FIELD marks a field symbol; OldName matches the component's name, button1.
            node.LoadXml("<Refactoring Kind=\"RenameRefactoringKind\"><Symbol Kind=\"SY_FIELD\" OldName=\"button1\" Namespace=\"Forms\" NewName=\"okButton\"/></Refactoring>");
            RefactoringEngine engine = (RefactoringEngine)ElreviaIDE.GetService(typeof(IRefactoringEngine));
            IRefactoring refactoring = new Rename();
            object[] positions = { new BufferPositions(file, "rename") };

            engine.OnAfterRefactoringSetup(refactoring, node.DocumentElement, null, null, positions);
            engine.OnAfterRefactoring(refactoring, node.DocumentElement, null, null, positions);

            // The rename is checked through the component's site, where a designed component's
            // name is kept.
            Assert.Equal("okButton", button.Site.Name);
            GC.SuppressFinalize(host);
            File.Delete(file);
        }

        /// <summary>The core's module of a file whose designer is open.</summary>
        class DesignedModule : FormModule, IOTADotNetModule
        {
            private readonly IDesignerHost host;
            public DesignedModule(string file, IDesignerHost host) : base(file) { this.host = host; }
            IDesignerHost IOTADotNetModule.DesignerHost { get { return host; } }
            /// <summary>
            /// Reports the module's own file name as the main source file.
            /// </summary>
            string IOTADotNetModule.MainSourceFileName { get { return FileName; } }
            void IOTADotNetModule.ReloadDesigner(bool synchronous) { }
            void IOTADotNetModule.FlushDesigner() { }
        }

        class RenameService : IRefactorRenameService
        {
            public event ComponentRenameEventHandler RefactorRename;
            public void FireRefactorRename(object component, string oldName, string newName) { }
        }

        /// <summary>
        /// Internal, so P028's designer refactoring tests can pass it to the engine too; it always
        /// allows refactoring, never undo, and its methods do nothing.
        /// </summary>
        internal class Rename : IRefactoring
        {
            public void DoRefactoring() { }
            public bool CanRefactor { get { return true; } }
            public void Undo() { }
            public bool CanUndo { get { return false; } }
            public void Closed() { }
        }
    }
}
