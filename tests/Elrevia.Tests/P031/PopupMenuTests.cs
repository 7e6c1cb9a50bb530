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

            // The load stops at Mono's CodeDomLocalizationProvider; the menu holds what the
            // surface has registered by then.
            Assert.Equal("load stopped in Elrevia.Studio.Host.NewDesignerLoader.OnBeginLoad: The method or operation is not implemented.\n"
                + "-\n-\n-\n-\n-\n-\nShow Code\n", output.ToString().Replace("\r", ""));
        }
    }
}
