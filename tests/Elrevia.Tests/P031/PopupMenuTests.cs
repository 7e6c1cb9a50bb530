using System;
using System.IO;
using IdeHost;
using Xunit;

namespace Elrevia.Tests.P031
{
    public class PopupMenuTests
    {
        [Fact]
        public void TheComponentDesignersSelectionMenuReachesTheCoresPopupMenu()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p031-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Component1.cs"), "namespace Forms { public class Component1 : System.ComponentModel.Component { private void InitializeComponent() { } } }");
            IdeCore.Start();
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, Jobs031Popup.DesignerPopup(new string[] { Path.Combine(folder, "Component1.cs"), "selection" }));
            }
            finally
            {
                Console.SetOut(console);
            }

            // What the surface registered itself reaches the core: the selection menu's six
            // separators and the popup service's own Show Code command (the designers' commands
            // come with a finished load, which stops at Mono's CodeDomLocalizationProvider).
            string[] menu = output.ToString().Replace("\r", "").TrimEnd('\n').Split('\n');
            Assert.Equal(6, System.Array.FindAll(menu, line => line == "-").Length);
            Assert.Equal("Show Code", menu[menu.Length - 1]);
        }
    }
}
