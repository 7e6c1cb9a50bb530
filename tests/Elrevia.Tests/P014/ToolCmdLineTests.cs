/*
 * Checks that the C++ toolset's compiler turns a command line into option values and back, that a
 * value stored for a platform and config beats the tool's default, and that unknown toolsets or
 * tools throw. A SettingsListener carries what the parser reads into a Settings object, which the
 * tool writes back as a command line.
 */
using System.IO;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.node;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P014
{
    public class ToolCmdLineTests
    {
        // The compiler of the shipped C++ toolset, as the build options explorer loads it.
        static BuildTool LoadCompiler(ToolCmdLineParser parser)
        {
            Jobs014.StartExplorer();
            // getTool returns what the last loadTool call loaded; the last test shows a failed
            // call leaves it null.
            parser.loadTool("cpp", "compiler");
            return parser.getTool();
        }

        [Fact]
        public void ReadsACommandLineIntoTheToolsOptionsAndWritesItBack()
        {
            var parser = new ToolCmdLineParser();
            BuildTool tool = LoadCompiler(parser);
            Settings settings = SettingsFactory.newSettings(tool, "test");
            // The listener must be added before parse, since the parsed options reach settings
            // only through it.
            parser.addListener(new Jobs014.SettingsListener(settings));
            parser.parse("-v -Od -Iinc;lib -DA;B -oout.obj", new string[0]);

            Assert.True(settings.getOption("debug").isEnabled());
            Assert.False(settings.getOption("optimize").isEnabled());
            Assert.Equal("inc;lib", settings.getOption("include").getOptionArg().getValue());
            IProjectNode project = Project.getProject("<project/>", Path.GetFullPath("test.cbx"));
            // The line comes back unchanged here only because its order already matches the tool's
            // own order of options.
            Assert.Equal("-v -Od -Iinc;lib -DA;B -oout.obj", tool.getCompleteCommandLine(settings, project, null, null, 6, null));
        }

        [Fact]
        public void AFolderWithABlankStaysOneArgumentAndIsWrittenQuoted()
        {
            var parser = new ToolCmdLineParser();
            BuildTool tool = LoadCompiler(parser);
            Settings settings = SettingsFactory.newSettings(tool, "test");
            parser.addListener(new Jobs014.SettingsListener(settings));
            parser.parse("-I\"my dir;lib\" -v", new string[0]);

            // The quotes keep "my dir;lib" a single -I argument, which is then split at the
            // semicolon into two folders.
            Assert.Equal(new[] { "my dir", "lib" }, ((FileListOptionArg)settings.getOption("include").getOptionArg()).getFiles());
            IProjectNode project = Project.getProject("<project/>", Path.GetFullPath("test.cbx"));
            // Only the folder with the blank is quoted, and -v moves first although it was parsed
            // last.
            Assert.Equal("-v -I\"my dir\";lib", tool.getCompleteCommandLine(settings, project, null, null, 6, null));
        }

        [Fact]
        public void AnOptionStoredForThePlatformAndConfigWinsOverTheToolsDefault()
        {
            BuildTool tool = LoadCompiler(new ToolCmdLineParser());
            IProjectNode project = Project.getProject("<project/>", Path.GetFullPath("stored.cbx"));
            // The "a" and "c" category stores debug as on, the category without platform or config
            // stores it off; the lookups below pass the two names as "c", "a".
            project.setProperty(ToolSettingsStorageKeys.getOptionParamCategory("a", "c", "cpp", "compiler"), "option.debug.enabled", "1");
            project.setProperty(ToolSettingsStorageKeys.getOptionParamCategory(null, null, "cpp", "compiler"), "option.debug.enabled", "0");

            Assert.True(ToolInfoManager.getNodeToolSetting(tool, project, "c", "a").getOption("debug").isEnabled());
            Assert.True(ToolInfoManager.getEffectiveNodeToolSetting(tool, project, "c", "a").getOption("debug").isEnabled());
        }

        [Fact]
        public void AnUnknownToolsetOrToolIsAnError()
        {
            var parser = new ToolCmdLineParser();
            LoadCompiler(parser);
            // Assert.Throws matches the exact type, so loadTool must throw System.Exception
            // itself.
            Assert.Throws<System.Exception>(() => parser.loadTool("none", "compiler"));
            Assert.Null(parser.getTool());
            Assert.Throws<System.Exception>(() => parser.loadTool("cpp", "linker"));
        }
    }
}
