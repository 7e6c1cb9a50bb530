using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P051
{
    // The move members dialog (the older MemberMoveDialog, registered for pull up and push down)
    // from the dialog factory for a pull up's worker: the members grid (MMPBridge) lists the
    // class.s members with the selected one checked, the tree the classes it can go to; picking
    // one enables OK through the worker's check.
    [Collection("TogetherCore")]
    public class MembersDialogTests
    {
        public MembersDialogTests(Elrevia.Tests.P081.StartedCore core) { }

        [Fact]
        public void ThePullUpDialogListsTheMembersAndEnablesOkOnceTheBaseIsPicked()
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P051-" + Guid.NewGuid().ToString("N"), "P051Members");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Shape { } public class Circle : Shape { double r; public int Compare(object o) { return 0; } } }");
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            int result;
            try
            {
                result = IdeHost.Jobs051.MoveMembersDialog(new[] { "PullUp", "Demo.Circle.Compare(object)", "Demo.Shape", folder });
            }
            finally
            {
                Console.SetOut(console);
            }
            string output = writer.ToString();
            Assert.True(result == 0, output);
            Assert.Contains("PullMembersUpDialog for PullUpParameters", output);
            Assert.Contains("member Compare(object) (checked)", output);
            Assert.Contains("picked Demo.Shape: OK enabled", output);
        }

        // The extract interface dialog (051's ExtractInterfaceDialog on ExtractDialogBase) for a
        // class: its label from its resx, the namespace and members from the parameters; OK
        // waits for the interface's name.
        [Fact]
        public void TheExtractInterfaceDialogEnablesOkOnceTheNameIsTyped()
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P051-" + Guid.NewGuid().ToString("N"), "P051Extract");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle : System.IComparable { public Circle(double r) { } public int CompareTo(object o) { return 0; } } }");
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            int result;
            try
            {
                result = IdeHost.Jobs051.ExtractDialog(new[] { "ExtractInterface", "Demo.Circle", "ICircle", folder });
            }
            finally
            {
                Console.SetOut(console);
            }
            string output = writer.ToString();
            Assert.True(result == 0, output);
            Assert.Contains("ExtractInterfaceDialog for ExtractInterfaceParameters", output);
            Assert.Contains("Label  \"Interface name:\"", output);
            Assert.Contains("TextBox txtNamespace \"Demo\"", output);
            Assert.Contains("member CompareTo(object)", output);
            Assert.True(output.Contains("typed ICircle: OK enabled"), output);
        }

        // The namespace chooser (051's NamespaceChooser on TreeChooser) lists the project's
        // namespaces under the unnamed one and returns the namespace picked.
        [Fact]
        public void TheNamespaceChooserReturnsTheNamespacePicked()
        {
            IdeHost.IdeCore.Start();
            string folder = Path.Combine(Path.GetTempPath(), "P051-" + Guid.NewGuid().ToString("N"), "P051Chooser");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo.Inner { public class Circle { } }");
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            int result;
            try
            {
                result = IdeHost.Jobs051.NamespaceChooser(new[] { folder });
            }
            finally
            {
                Console.SetOut(console);
            }
            string output = writer.ToString();
            Assert.True(result == 0, output);
            Assert.Contains("  <default>\n    Demo\n      Inner\n".Replace("\n", Environment.NewLine), output);
            Assert.Contains("chosen: Demo.Inner", output);
        }
    }
}
