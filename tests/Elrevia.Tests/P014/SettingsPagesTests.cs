/*
 * Starts the build option explorer and takes the C++ compiler tool. It sets a command line on a
 * settings host, then builds the "Other options" page. It checks that the page's checked boxes are
 * exactly the switches in the command line, and that the host gives the same command line back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.node;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P014
{
    public class SettingsPagesTests
    {
        [Fact]
        public void ThePagesShowTheOptionsACommandLineSets()
        {
            BuildOptionExplorer explorer = Jobs014.StartExplorer();
            BuildTool tool = explorer.getBuildTool("cpp", "compiler");
            // The project path is made absolute against the current directory; the project is
            // never saved.
            IProjectNode project = explorer.createProjectNode("<project/>", Path.GetFullPath("pages.cbx"));
            SettingsManager settingsManager = explorer.createSettingsManager();
            ToolOptionsPageHost host = settingsManager.getHost(project, null, null, tool.getToolset(), tool);
            // "-v -DA" holds two switches: -v alone, and -D with the value A.
            settingsManager.setCommandLine(host, "-v -DA", new string[0], null);

            ToolOptionPageInfo info = explorer.getToolOptionPages(host).First(p => p.getTitle() == "Other options");
            ToolOptionPage page = info.createPage(host);
            page.initialize();
            // Option checkboxes are picked from the whole control tree by a "(-" in their label.
            CheckBox[] boxes = All(page.getPageComponent()).OfType<CheckBox>().Where(c => c.Text.Contains("(-")).ToArray();
            // Each switch is taken from between the parentheses. Example: a label ending in "(-v)"
            // splits on '(' and ')' into three parts, and part 1 is "-v".
            Assert.Equal(new[] { "-v", "-D" }, boxes.Where(c => c.Checked).Select(c => c.Text.Split('(', ')')[1]).ToArray());
            Assert.Equal("-v -DA", explorer.getCommandLineFor(host));
        }

        static Control[] All(Control parent)
        {
            // Walks depth-first, listing each control before its descendants, so boxes nested in
            // panels are found too.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }
    }
}
