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
        /// toolset tool ["command line"]: opens the tool's settings pages as the project options
        /// dialog does, with the command line typed into its command line page first, each page in
        /// a window under Xvfb; lists what each page shows, and the command line of the settings.
        /// </summary>
        public static int SettingsPages(string[] args)
        {
            BuildOptionExplorer explorer = StartExplorer();
            BuildTool tool = explorer.getBuildTool(args[0], args[1]);
            IProjectNode project = explorer.createProjectNode("<project/>", Path.GetFullPath("pages.cbx"));
            SettingsManager settingsManager = explorer.createSettingsManager();
            ToolOptionsPageHost host = settingsManager.getHost(project, explorer.get_BOEBuildConfiguration(project), explorer.get_BOETargetPlatform(project), tool.getToolset(), tool);
            if (args.Length > 2)
                settingsManager.setCommandLine(host, args[2], new string[0], null);
            foreach (ToolOptionPageInfo info in explorer.getToolOptionPages(host))
            {
                ToolOptionPage page = info.createPage(host);
                page.initialize();
                using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
                {
                    System.Windows.Forms.Control control = page.getPageComponent();
                    form.Text = info.getTitle();
                    control.Dock = System.Windows.Forms.DockStyle.Fill;
                    form.Controls.Add(control);
                    form.Show();
                    System.Windows.Forms.Application.DoEvents();
                    Console.WriteLine("page {0}:", info.getTitle());
                    ListControls(control, "  ");
                }
            }
            Console.WriteLine("command line: {0}", explorer.getCommandLineFor(host));
            return 0;
        }

        private static void ListControls(System.Windows.Forms.Control parent, string indent)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                string state = c is System.Windows.Forms.CheckBox ? (((System.Windows.Forms.CheckBox)c).Checked ? " [x]" : " [ ]")
                    : c is System.Windows.Forms.RadioButton ? (((System.Windows.Forms.RadioButton)c).Checked ? " (x)" : " ( )") : "";
                if (c.Text.Length > 0 || state.Length > 0)
                    Console.WriteLine("{0}{1} {2}{3}", indent, c.GetType().Name, c.Text, state);
                ListControls(c, indent + "  ");
            }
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

        public void outputMessage(string message)
        {
        }

        public void showHelp(string helpContext)
        {
        }

        public void buildConfigurationCreated(IBuildConfiguration newConfig, INode project)
        {
        }
    }
}
