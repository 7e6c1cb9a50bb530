using System;
using System.IO;
using com.elrevia.tg.sci;
using Xunit;

namespace Elrevia.Tests.P034
{
    // Each registered refactoring run from its menu action on a C# project (002's model): the
    // worker its action makes, the dialog's value, the run without preview. Where 002's model
    // refuses, the refactoring reports it and no file changes: the check of push down finds a fatal
    // problem (a member of that signature is in the class), as does the move's check that the
    // code model moves a class (002's classes can't be moved), its bodies hold no statements or
    // expressions (the editor's refactorings are disabled or refuse the selection); a change of
    // parameters with none changed is refused by its check. Safe delete finds the member at the
    // editor's position and deletes it from the file; pull up and push down copy a member into the
    // ancestor or descendant and delete it from the class, move takes a static member to another
    // class; extract interface and superclass write the new type in a new file and inherit from it.
    [Collection("TogetherCore")]
    public class ApplyTests
    {
        public ApplyTests(Elrevia.Tests.P081.StartedCore core) { }

        const string Code = "namespace Demo {\n public abstract class Shape { public abstract double Area(); }\n"
            + " public class Circle : Shape { double r; public override double Area() { double s = r * r; return s; } public int Compare(object o) { return 0; } }\n}";

        [Theory]
        [InlineData("Move", "Demo.Circle", "", "problem (fatal)")]
        [InlineData("PushDown", "Demo.Shape.Area()", "Demo.Circle", "problem (fatal)")]
        [InlineData("ChangeParameters", "Demo.Circle.Compare(object)", null, "refused: the worker's check of the parameters")]
        [InlineData("ExtractMethod", "Code.cs@double s = r * r;", "Square", "refused: ")]
        [InlineData("InlineVariable", "Code.cs@s;", null, "(disabled)")]
        [InlineData("IntroduceVariable", "Code.cs@r * r", "square", "refused: ")]
        [InlineData("IntroduceAttribute", "Code.cs@r * r", "square", "refused: ")]
        public void WhereTheCSharpModelRefusesTheRefactoringReportsItAndNoFileChanges(string id, string target, string value, string expected)
        {
            string folder;
            string output = Run(id, target, value, out folder);
            Assert.True(output.Contains(expected), output);
            Assert.Equal(Code, File.ReadAllText(Path.Combine(folder, "Code.cs")));
        }

        [Fact]
        public void SafeDeleteOfAnUnusedMethodAtTheCaretRemovesItFromTheFile()
        {
            string folder;
            string output = Run("SafeDelete", "Code.cs@Compare", null, out folder);
            Assert.Equal(Code.Replace(" public int Compare(object o) { return 0; }", ""), File.ReadAllText(Path.Combine(folder, "Code.cs")));
            Assert.Contains("DeleteWorker", output);
        }

        [Theory]
        [InlineData("PullUp", "Demo.B.Twice(int)", "Demo.A",
            "namespace Demo {\n public class A { }\n public class B : A { public int Twice(int x) { return x * 2; } }\n}",
            "namespace Demo {\n public class A { public int Twice(int x) { return x * 2; }\n}\n public class B : A { }\n}")]
        [InlineData("PushDown", "Demo.A.Twice(int)", "Demo.B",
            "namespace Demo {\n public class A { public int Twice(int x) { return x * 2; } }\n public class B : A { }\n}",
            "namespace Demo {\n public class A { }\n public class B : A { public int Twice(int x) { return x * 2; }\n}\n}")]
        [InlineData("Move", "Demo.A.Twice(int)", "Demo.B",
            "namespace Demo {\n public class A { public static int Twice(int x) { return x * 2; } public int Four() { return Twice(2); } }\n public class B { }\n}",
            "namespace Demo {\n public class A { public int Four() { return B.Twice(2); } }\n public class B { public static int Twice(int x) { return x * 2; }\n}\n}")]
        [InlineData("Move", "Demo.A.Twice(int)", "Demo.Other.B",
            "namespace Demo {\n public class A { public static int Twice(int x) { return x * 2; } }\n public class C { int Six() { return A.Twice(3) + Demo.A.Twice(0); } }\n}\nnamespace Demo.Other { public class B { } }",
            "namespace Demo {\n public class A { }\n public class C { int Six() { return Demo.Other.B.Twice(3) + Demo.Other.B.Twice(0); } }\n}\nnamespace Demo.Other { public class B { public static int Twice(int x) { return x * 2; }\n} }")]
        public void AMemberMovedToAnotherClassLeavesOneAndTheCallsFollowIt(string id, string member, string destination, string code, string expected)
        {
            string folder;
            string output = Run(id, member, destination, out folder, code);
            Assert.Equal(expected, File.ReadAllText(Path.Combine(folder, "Code.cs")));
            Assert.Contains("Code.cs:", output);
        }

        [Fact]
        public void AMoveTheDestinationRefusesLeavesTheMemberInItsClass()
        {
            // An enum takes no method: the member is not cut from its class.
            const string code = "namespace Demo {\n public class A { public static int Twice(int x) { return x * 2; } }\n public enum E { One }\n}";
            string folder;
            Run("Move", "Demo.A.Twice(int)", "Demo.E", out folder, code);
            Assert.Equal(code, File.ReadAllText(Path.Combine(folder, "Code.cs")));
        }

        [Fact]
        public void RenameAtTheCaretOnABaseWhoseNameBeginsWithTheClassNameRenamesTheBase()
        {
            string folder;
            Run("Rename", "Code.cs@CircleBase {", "Ring", out folder, "namespace Demo {\n public class Circle : CircleBase { }\n public class CircleBase { }\n}");
            Assert.Equal("namespace Demo {\n public class Circle : Demo.Ring { }\n public class Ring { }\n}", File.ReadAllText(Path.Combine(folder, "Code.cs")));
        }

        [Fact]
        public void ChangeParametersRenamesTheParameterInTheDeclaration()
        {
            // Its uses in the body are expressions to the worker, which 002's bodies hold none of.
            string folder;
            Run("ChangeParameters", "Demo.Circle.Compare(object)", "other", out folder);
            Assert.Equal(Code.Replace("Compare(object o)", "Compare(object other)"), File.ReadAllText(Path.Combine(folder, "Code.cs")));
        }

        [Theory]
        [InlineData("ExtractInterface", "ICircle", "public class Circle : Shape, Demo.ICircle { double r;", "public interface ICircle {\ndouble Area();\nint Compare(object o);\n}")]
        [InlineData("ExtractSuperclass", "Round", "public class Circle : Demo.Round { }", "public abstract class Round: Demo.Shape {\npublic override double Area() { double s = r * r; return s; }\nprotected double r;\npublic int Compare(object o) { return 0; }\n}")]
        public void ExtractWritesTheNewTypeAndTheClassInheritsFromIt(string id, string name, string circle, string type)
        {
            string folder;
            string output = Run(id, "Demo.Circle", name, out folder);
            Assert.Contains(circle, File.ReadAllText(Path.Combine(folder, "Code.cs")));
            string[] files = Directory.GetFiles(folder, "*.cs");
            Assert.Equal(2, files.Length);
            Assert.Contains(type, File.ReadAllText(files[0].EndsWith("Code.cs") ? files[1] : files[0]));
            Assert.Contains("(new)", output);
        }

        [Fact]
        public void MovingASinglePartClassListsItsOwnFileAsAffected()
        {
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            string folder = Path.Combine(Path.GetTempPath(), "P034-" + Guid.NewGuid().ToString("N"), "P034MoveClass");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle { } }");
            Elrevia.Studio.ToolsAPI.IOTAProject project = IdeHost.Jobs030.OpenProject(folder, Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((IdeHost.OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(project.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            SciClass circle = null;
            foreach (Elrevia.SCI.SciProject p in Elrevia.SCI.SciModelAccess.Model.Projects())
                if (p.Name == "P034MoveClass")
                    circle = (SciClass)p.FindClass("Demo.Circle");
            SciFile[] files = new com.elrevia.refactoring.plugins.changes.MoveClassChange(circle, "Demo.Other").getAffectedFiles();
            Assert.Equal(new[] { "Code.cs" }, Array.ConvertAll(files, f => Path.GetFileName(f.getName())));
        }

        /// <summary>The job's output; its result is 1 but where a file changed.</summary>
        static string Run(string id, string target, string value, out string folder, string code = Code)
        {
            IdeHost.IdeCore.Start();
            folder = Path.Combine(Path.GetTempPath(), "P034-" + Guid.NewGuid().ToString("N"), "P034Apply" + id);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), code);
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            int result;
            try
            {
                result = IdeHost.Jobs034Apply.Apply(value == null ? new[] { id, target, folder } : new[] { id, target, value, folder });
            }
            finally
            {
                Console.SetOut(console);
            }
            bool changed = File.ReadAllText(Path.Combine(folder, "Code.cs")) != code;
            Assert.True(result == (changed ? 0 : 1), writer.ToString());
            return writer.ToString();
        }
    }
}
