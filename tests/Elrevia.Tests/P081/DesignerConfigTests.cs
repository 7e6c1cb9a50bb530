/*
 * Tests of the designer config manager, each on fresh temp files from NewFile and ending with
 * DeleteConfig on them. A config is created for a file path, optionally under a parent config and
 * with a level name, and options are created with a name, type, value and category. Save writes
 * the options to the file. Manager.Reset discards the in-memory configs, so the next CreateConfig
 * on the same path reads the saved file back. A child config keeps its own copy of the parent's
 * options and writes its changes only to its own file.
 */
using System;
using System.IO;
using Elrevia.Together.OpenAPI3.Config;
using Xunit;

namespace Elrevia.Tests.P081
{
    // The designer configs behind DesignerConfigManagerAccess (the core's service), one file a
    // level: default, solution, project, diagram.
    [Collection("TogetherCore")]
    public class DesignerConfigTests
    {
        /// <summary>
        /// Taking the collection's StartedCore fixture makes xUnit start the shared core before any
        /// test here runs.
        /// </summary>
        public DesignerConfigTests(StartedCore core) { }

        static string NewFile()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call names a distinct
            // file; the file itself is not created here.
            return Path.Combine(Path.GetTempPath(), "elrevia-config-" + Guid.NewGuid().ToString("N") + ".config");
        }

        [Fact]
        public void SavedOptionsAreReadBackFromTheFileAndUnsavedChangesAreDropped()
        {
            IDesignerConfigManager manager = DesignerConfigManagerAccess.Instance;
            string file = NewFile();
            IDesignerConfig config = manager.CreateConfig(file, null, "default");
            config.CreateItem("Layout.Name", typeof(string), "Hierarchical", "Layout");
            config.CreateItem("Print.Copies", typeof(int), 2, "Print");
            config.Save();
            // This change comes after Save, so the file still holds 2, which is the value expected
            // after the reload.
            config.Items["Print.Copies"].Value = 3;
            manager.Reset();

            config = manager.CreateConfig(file, null, "default");
            Assert.Equal("Hierarchical", config.Items["Layout.Name"].Value);
            Assert.Equal(2, config.Items["Print.Copies"].Value);
            // The option is stored with its CLR type name and its value as text.
            Assert.Contains("<Option Name=\"Print.Copies\" Type=\"System.Int32\" Value=\"2\"", File.ReadAllText(file));
            // The config read from the file is registered under its path, so GetConfig returns
            // that same instance.
            Assert.Same(config, manager.GetConfig(file));
            manager.DeleteConfig(file);
            // DeleteConfig removes the manager's entry as well as the file checked below.
            Assert.Null(manager.GetConfig(file));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void AnOptionDeletedAndCreatedAgainBeforeTheSaveIsSavedAnew()
        {
            IDesignerConfigManager manager = DesignerConfigManagerAccess.Instance;
            string file = NewFile();
            IDesignerConfig config = manager.CreateConfig(file, null, "default");
            config.CreateItem("Print.Copies", typeof(int), 2, "Print");
            config.Save();
            config.DeleteItem("Print.Copies");
            // The recreated option has a different type, string instead of int, and the reload
            // must show this second save rather than the first.
            config.CreateItem("Print.Copies", typeof(string), "two", "Print");
            config.Save();
            manager.Reset();

            config = manager.CreateConfig(file, null, "default");
            Assert.Equal("two", config.Items["Print.Copies"].Value);
            manager.DeleteConfig(file);
        }

        [Fact]
        public void ALevelShowsItsParentsOptionsOfItsCategoriesUnlessTheParentBlocksIt()
        {
            IDesignerConfigManager manager = DesignerConfigManagerAccess.Instance;
            string defaults = NewFile(), project = NewFile();
            IDesignerConfig parent = manager.CreateConfig(defaults, null, "default");
            parent.CreateItem("Source.Encoding", typeof(string), "utf-8", "Source Code");
            parent.CreateItem("Tree.Sort", typeof(string), "Alphabetical", "Model View");
            parent.Save();
            IDesignerConfig child = manager.CreateConfig(project, parent, "project");

            // A project option is the project's own copy: its change is saved in the project's file.
            child.Items["Source.Encoding"].Value = "utf-16";
            // Only the child is saved here, so the parent's file keeps "utf-8".
            child.Save();
            Assert.Equal("utf-8", parent.Items["Source.Encoding"].Value);
            Assert.Equal("utf-16", child.Items["Source.Encoding"].Value);
            Assert.Contains("utf-16", File.ReadAllText(project));
            // The model view's options are the solution's and the default's; the project lists none.
            Assert.DoesNotContain(child, item => item.Name == "Tree.Sort");

            // The default level blocks the levels below it (the options dialog's switch).
            parent.GetType().GetProperty("IsChildrenBlocked").SetValue(parent, true);
            // Once the parent blocks its children, the child reads the parent's value again,
            // although its own file holds "utf-16".
            Assert.Equal("utf-8", child.Items["Source.Encoding"].Value);
            manager.DeleteConfig(project);
            manager.DeleteConfig(defaults);
        }
    }
}
