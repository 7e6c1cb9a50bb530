/*
 * Drives the rename job through Run and Project. Run swaps Console.Out for a StringWriter so each
 * test can check the job's exit code and printed lines. Project gives every test its own temporary
 * folder holding a Demo.Circle class. The arguments are the element's qualified name, the new name
 * and the location searched. An exit code of 0 means the rename was written, and 1 means it was
 * refused or not applied, in which case the tests check that the files are unchanged.
 */
using System;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P034
{
    // The rename refactoring works on the refactorings' code model (050), which 002's C# elements
    // implement too: a C# class gets the C# class rename's worker, whose check refuses a name that
    // is no identifier (the file stays as it was), and which else searches the usages and renames
    // the class, its file and theirs written; a library's class (071) reaches the refactoring,
    // which disables its action: the class is read-only.
    [Collection("TogetherCore")]
    public class RenameTests
    {
        /// <summary>
        /// Taking the StartedCore fixture of the TogetherCore collection makes xUnit create it
        /// before these tests run; the body needs nothing else.
        /// </summary>
        public RenameTests(Elrevia.Tests.P081.StartedCore core) { }

        static int Run(string[] args, out string output)
        {
            // Console.Out is process-wide, so the old writer is put back in finally even when
            // Rename throws, and output still gets whatever was printed.
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                return IdeHost.Jobs034.Rename(args);
            }
            finally
            {
                Console.SetOut(console);
                output = writer.ToString();
            }
        }

        [Fact]
        public void ALibrarysClassIsReadOnlyForTheRefactoring()
        {
            IdeHost.IdeCore.Start();
            string output;
            // The location is the compiled assembly holding VFS.Constants, so the class comes from
            // a library: its action is listed as (disabled) and the exit code is 1.
            Assert.Equal(1, Run(new[] { "VFS.Constants", "Names", typeof(VFS.Constants).Assembly.Location }, out output));
            Assert.Contains("(disabled)", output);
            Assert.Contains("refused: ", output);
        }

        static string Project(string name)
        {
            // A fresh GUID folder per call keeps tests from seeing each other's files; the last
            // folder segment is the given project name.
            string folder = Path.Combine(Path.GetTempPath(), "P034-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle { } }");
            return folder;
        }

        [Fact]
        public void ACSharpClassGetsTheCSharpRenameWorker()
        {
            IdeHost.IdeCore.Start();
            string folder = Project("P034Rename");
            string output;
            Run(new[] { "Demo.Circle", "Ring", folder }, out output);
            Assert.Contains("worker: com.elrevia.refactoring.plugins.rename.RenameClassCSWorker", output);
            Assert.DoesNotContain("(disabled)", output);
        }

        [Fact]
        public void RenamingAClassWritesItsDeclarationAndItsUsagesInAnotherFile()
        {
            IdeHost.IdeCore.Start();
            string folder = Project("P034Renamed");
            // Use.cs names Circle twice, as the base class of Disc and as a field type, and both
            // must be replaced for the file to no longer contain Circle.
            File.WriteAllText(Path.Combine(folder, "Use.cs"), "namespace Demo { class Disc : Circle { Circle inner; } }");
            string output;
            Assert.Equal(0, Run(new[] { "Demo.Circle", "Ring", folder }, out output));
            Assert.Contains("usage: Circle in Use.cs", output);
            Assert.Contains("renamed: Demo.Ring", output);
            Assert.Equal("namespace Demo { public class Ring { } }", File.ReadAllText(Path.Combine(folder, "Code.cs")));
            Assert.DoesNotContain("Circle", File.ReadAllText(Path.Combine(folder, "Use.cs")));
        }

        [Fact]
        public void RenamingAMethodRenamesItTheMethodItOverridesAndTheCallsInBodies()
        {
            IdeHost.IdeCore.Start();
            string folder = Project("P034Method");
            File.WriteAllText(Path.Combine(folder, "Code.cs"),
                "namespace Demo { public abstract class Shape { public abstract double Area(); } public delegate void Drawn(); public class Circle : Shape { public override double Area() { return 1; } double Twice(Shape s) { return Area() + s.Area(); } } }");
            string output;
            // Renaming Circle.Area() must also rename the abstract Shape.Area it overrides and
            // both calls in Twice: the unqualified Area() and s.Area() through the base type. The
            // delegate Drawn has no Area and stays as written.
            Assert.Equal(0, Run(new[] { "Demo.Circle.Area()", "Size", folder }, out output));
            Assert.Contains("worker: com.elrevia.refactoring.plugins.rename.RenameOperationWorker", output);
            Assert.Equal("namespace Demo { public abstract class Shape { public abstract double Size(); } public delegate void Drawn(); public class Circle : Shape { public override double Size() { return 1; } double Twice(Shape s) { return Size() + s.Size(); } } }",
                File.ReadAllText(Path.Combine(folder, "Code.cs")));
        }

        [Fact]
        public void ANameThatAnotherClassOfTheNamespaceHoldsIsTakenAndNothingChanges()
        {
            IdeHost.IdeCore.Start();
            string folder = Project("P034Taken");
            // Other.cs adds an internal Demo.Ring, so the new name is already held in the
            // namespace and the job refuses with exit code 1.
            File.WriteAllText(Path.Combine(folder, "Other.cs"), "namespace Demo { class Ring { } }");
            string output;
            Assert.Equal(1, Run(new[] { "Demo.Circle", "Ring", folder }, out output));
            Assert.Contains("refused: ", output);
            Assert.Contains("class Circle", File.ReadAllText(Path.Combine(folder, "Code.cs")));
        }

        [Fact]
        public void AMethodsNewNameThatAnotherMethodHasIsReportedAsAProblemAndNotApplied()
        {
            IdeHost.IdeCore.Start();
            string folder = Project("P034Signature");
            string code = "namespace Demo { public class Circle { public double Area() { return 1; } public double Size() { return 2; } } }";
            File.WriteAllText(Path.Combine(folder, "Code.cs"), code);
            string output;
            // Circle already has a Size with the same empty parameter list, so the new signature
            // collides. This is reported as a warning problem, not a refusal, and the file stays
            // exactly as written.
            Assert.Equal(1, Run(new[] { "Demo.Circle.Area()", "Size", folder }, out output));
            Assert.Contains("problem (warning): ", output);
            Assert.Contains("not applied", output);
            Assert.Equal(code, File.ReadAllText(Path.Combine(folder, "Code.cs")));
        }

        [Fact]
        public void ANameThatIsNoIdentifierIsRefusedAndNothingChanges()
        {
            IdeHost.IdeCore.Start();
            string folder = Project("P034Refused");
            string output;
            // 2Ring starts with a digit, so it is not a C# identifier.
            Assert.Equal(1, Run(new[] { "Demo.Circle", "2Ring", folder }, out output));
            Assert.Contains("refused: ", output);
            Assert.Contains("class Circle", File.ReadAllText(Path.Combine(folder, "Code.cs")));
        }
    }
}
