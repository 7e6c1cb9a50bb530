using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P026
{
    /// <summary>together-classdiagram, run as the host runs it (its own process): with the class
    /// diagram module loaded in the start, the project's code elements (a namespace, a class, its
    /// constructor and property, an enum, an interface) and new classes, an attribute and an operation created in a C#
    /// project take the registration classes that 026's registration performers give them (through
    /// 078's BasicRegistrationClassPerformer, asked as 085's launcher asks), the attribute and
    /// operation are created by the performers keyed by those classes' metadata, the rename
    /// reaches the source and an association drawn between two classes adds its end's field.</summary>
    public class ClassDiagramTests
    {
        [Fact]
        public void ClassesMembersARenameAndAnAssociationGoThroughTheClassDiagramsRegistrationClasses()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p026-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo {\n    public class Circle {\n        public Circle() { }\n        public int Radius { get { return 1; } }\n    }\n"
                + "    public enum Color { Red }\n    public interface IDrawer { }\n}\n");
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" together-classdiagram \"" + folder + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);

            // the start loads the class diagram module with all its providers
            Assert.Contains("module: Module.Diagram.Class (Module.ExtType.Diagram, Module.ExtType.Property, Module.ExtType.Action, Module.ExtType.Resource, Module.ExtType.Model)", output);
            Assert.Contains("action $create_operation: registered", output);
            Assert.Contains("action $create_sc_association_end_link: registered", output);
            Assert.Contains("Class Circle (rc:Class)", output);
            Assert.Contains("Operation Circle (rc:Constructor)", output);
            Assert.Contains("Attribute Radius (rc:Property)", output);
            Assert.Contains("Class Color (rc:Enum)", output);
            Assert.Contains("Interface IDrawer (rc:Interface)", output);
            Assert.Contains("class: Class Class1 (rc:Class)", output);
            Assert.Contains("attribute: Attribute Field1 (rc:Attribute)", output);
            Assert.Contains("operation: Operation Method1 (rc:Operation)", output);
            Assert.Contains("Class1.cs: public class Class1Renamed {", output);
            // the association's end: a field added to the first class (source code association, 070's create performer)
            Assert.Contains("association: rc:sc:AssociationLink Field2 (rc:sc:AssociationLink)", output);
            Assert.Contains("Class1.cs: int Field2;", output);
            Assert.Contains("Class1.cs: int Method1() {", output);
            // the module's create action, run on the namespace from the model view's context menu
            Assert.Contains("$create_class on Demo: applied", output);
        }
    }
}
