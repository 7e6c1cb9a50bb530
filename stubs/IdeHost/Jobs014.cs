// Stands in for the native IDE core: the C++ build options explorer (014) it created over COM, with
// the callback interface it hands in (DelphiInterop), run as the IDE's project options did.
using System;
using System.Collections;
using System.IO;
using com.elrevia.cbuilder;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.basic;
using com.elrevia.cbuilder.node;

namespace IdeHost
{
    public static class Jobs014
    {
        /// <summary>
        /// The explorer as the core starts it: the core's callbacks handed in, then its tools loaded.
        /// </summary>
        public static BuildOptionExplorer StartExplorer()
        {
            BuildOptionExplorer explorer = new BuildOptionExplorer();
            explorer.setDelphiInterop(new HostDelphiInterop());
            explorer.loadTools();
            return explorer;
        }

        /// <summary>
        /// toolset tool "command line": loads the toolsets, reads the command line into the tool's
        /// options (ToolCmdLineParser), lists them and writes the tool's command line from them.
        /// </summary>
        public static int ToolCommandLine(string[] args)
        {
            StartExplorer();
            ToolCmdLineParser parser = new ToolCmdLineParser();
            parser.loadTool(args[0], args[1]);
            Settings settings = SettingsFactory.newSettings(parser.getTool(), "cmdline");
            parser.addListener(new SettingsListener(settings));
            parser.parse(args[2], new string[0]);
            IProjectNode project = Project.getProject("<project/>", Path.GetFullPath("cmdline.cbx"));
            Console.WriteLine(parser.getTool().getCompleteCommandLine(settings, project, null, null, 6, null));
            return 0;
        }

        /// <summary>
        /// project.cbx [optionset category property value]: opens the project (a new one when the
        /// file does not exist); with arguments, sets the property in the named option set of the
        /// project's folder, attaches the set to the project and saves both; then lists the
        /// project's file and option sets as read back from their files.
        /// </summary>
        public static int OptionSets(string[] args)
        {
            string path = Path.GetFullPath(args[0]);
            IProjectNode project = Project.getProject(path) ?? Project.getProject("<project/>", path);
            if (args.Length >= 5)
            {
                CBuilderOptionset optionset = CBuilderOptionsetManager.getOptionset(CBuilderOptionsetManager.getOptionsetUrl(args[1], new java.io.File(project.getProjectPath())));
                if (!new java.io.File(optionset.getFilename()).exists())
                    optionset = ((CBuilderOptionsetManager)CBuilderOptionsetManager.getInstance(project)).addOptionset(args[1], args[1] + " options", IOptionsetManager.OPTIONSET_LOCATION_LOCAL);
                optionset.setProperty(args[2], args[3], args[4]);
                CBuilderOptionsetManager.addOptionsetToNode(project, optionset);
                project.save();
            }
            Console.WriteLine(File.ReadAllText(path));
            foreach (CBuilderOptionset optionset in CBuilderOptionsetManager.getOptionsetsOfNode(Project.getProject(path)))
            {
                Console.WriteLine("optionset {0} ({1}):", optionset.getName(), optionset.getFilename());
                for (java.util.Iterator keys = optionset.getProperties().keySet().iterator(); keys.hasNext(); )
                {
                    NodePropertyDescriptor key = (NodePropertyDescriptor)keys.next();
                    Console.WriteLine("  {0}.{1} = {2}", key.getCategory(), key.getProperty(), optionset.getProperty(key.getCategory(), key.getProperty()));
                }
            }
            return 0;
        }

        /// <summary>
        /// Turns each option the parser reads into an option of the settings, and lists it.
        /// </summary>
        public class SettingsListener : ToolCmdLineParserListener
        {
            private readonly Settings settings;

            public SettingsListener(Settings settings)
            {
                this.settings = settings;
            }

            public void optionParsed(BuildTool tool, string option, OptionInfo optionInfo, bool state, string[] arguments)
            {
                if (optionInfo == null)
                {
                    Console.WriteLine("{0}: not an option of {1}", option, tool.getKey());
                    return;
                }
                OptionArg arg = null;
                if (arguments != null)
                {
                    arg = BasicOption.createArg(optionInfo.getOptionArgInfo());
                    arg.setValue(string.Join(optionInfo.getOptionArgInfo().getSeparator(), arguments));
                }
                settings.setOption(new BasicOption(optionInfo, state, arg));
                Console.WriteLine("{0} = {1}{2}", optionInfo.getKey(), state ? "on" : "off", arg == null ? "" : " " + arg.getValue());
            }

            public string getOptionAlias(string optKey)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The core's side of DelphiInterop: macros are the environment's variables, messages are kept
    /// as the core's message view does, and the core's list dialog and help are not here.
    /// </summary>
    public class HostDelphiInterop : DelphiInterop
    {
        public string showDelphiOrderedListDialog(string values, string caption, string description, bool isDirList, bool allowBrowsing, string filter, string baseDir)
        {
            return null;
        }

        public string expandMacros(string str)
        {
            return Environment.ExpandEnvironmentVariables(str);
        }

        public readonly ArrayList Messages = new ArrayList();

        public void outputMessage(string message)
        {
            Messages.Add(message);
        }

        public void showHelp(string helpContext)
        {
        }

        public void buildConfigurationCreated(IBuildConfiguration newConfig, INode project)
        {
        }
    }
}
