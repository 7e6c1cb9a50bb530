using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P045
{
    /// <summary>together-add-item, as its own IdeHost process (the test core's plug-ins register
    /// other create performers for classes): the actions module's add new item, run on a C#
    /// project through the registry, lists the create action that applies in its dialog, and the
    /// item chosen there with a name makes the class in the model and in a new file.</summary>
    public class AddNewItemTests
    {
        [Fact]
        public void TheItemChosenInTheAddNewItemDialogIsCreatedInTheProject()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p045-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo {\n    public class Circle { }\n}\n");
            File.WriteAllText(Path.Combine(folder, Path.GetFileName(folder) + ".dproj"), "");

            string output = P043.RenameTests.RunJob("together-add-item \"" + folder + "\" Triangle");

            Assert.Contains("dialog item: $create_class ", output);
            Assert.Contains("$add_newitem on " + Path.GetFileName(folder) + ": applied", output);
            Assert.Contains("model class: Triangle", output);
            Assert.Contains(Directory.GetFiles(folder, "*.cs"), file => File.ReadAllText(file).Contains("public class Triangle"));
        }
    }
}
