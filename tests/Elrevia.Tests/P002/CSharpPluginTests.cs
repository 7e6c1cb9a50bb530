/*
 * Drives the model core's C# plug-in from start to finish. Each test writes C# source into its own
 * subfolder of a per-run temporary folder and opens that folder as a C# project through the IDE
 * host. It then checks what the model reports: classes, members, inheritances and references, or
 * the text a rename writes back to disk. Open is the shared entry: it starts the host, registers
 * the model core, writes Code.cs, opens the folder with the C# personality and announces the
 * project file as opened, all before a test queries the model. The class is in the SciModel
 * collection, so xUnit runs its tests one after another rather than in parallel with the other
 * classes in that collection.
 */
using System.IO;
using System.Linq;
using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;
using Xunit;

namespace Elrevia.Tests.P002
{
    // As the sci-list job: a folder of C# files opened as a project reaches the model core, whose
    // C# plug-in (SciGate's CSharp.Init) gives it the C# language service's project; its
    // classes and members are listed through SciModelAccess.
    [Collection("SciModel")]
    public class CSharpPluginTests
    {
        // The files are rewritten by the renames: each run has its own folder, which no other
        // run (another worktree's, at the same time) writes while this one has them parsed.
        static readonly string Temp = Path.Combine(Path.GetTempPath(), "P002-" + System.Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Returns the last project the model lists whose name equals the subfolder name. Each test
        /// passes a distinct name, so within one run a folder and its project belong to that test
        /// alone.
        /// </summary>
        static SciProject Open(string name, string source)
        {
            // Both the host start and the model registration are called on every Open, before the
            // project is opened, so whichever test runs first finds them ready.
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            string folder = Path.Combine(Temp, name);
            Directory.CreateDirectory(folder);
            // The given source always goes into Code.cs. Tests that need more files write them
            // into the same folder before calling Open, so those files are already there when the
            // folder is opened as a project.
            File.WriteAllText(Path.Combine(folder, "Code.cs"), source);
            IOTAProject project = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sCSharpPersonality);
            ((IdeHost.OTAService)ElreviaIDE.OTAService).Notify(project.FileName, OTAFileNotification.ofnFileOpened);
            return SciModelAccess.Model.Projects().Cast<SciProject>().Last(p => p.Name == name);
        }

        [Fact]
        public void AFolderOfCSharpFilesListsItsClassesAndMembers()
        {
            // The for loop and the switch with stacked case labels sit inside method bodies; they
            // have to be passed over for the member list to come out as asserted.
            SciProject project = Open("P002Shapes",
                "namespace Demo { public abstract class Shape { public abstract double Area(); }\n" +
                "  public class Circle : Shape, System.IComparable {\n" +
                "    double radius; public Circle(double r) { radius = r; }\n" +
                "    public override double Area() { for (int i = 0; i < 1; i++) { } return 3.14 * radius * radius; }\n" +
                "    public int CompareTo(object o) { switch (1) { case 0: default: break; } return 0; }\n" +
                "    public string Name { get { return \"circle\"; } } } }");
            Assert.Equal(SciLanguage.CSharp, project.Language);
            SciClass circle = project.FindClass("Demo.Circle");
            Assert.Equal(SciElementKind.Class, circle.Kind);
            // The base class and the interface keep their source order and their text as written,
            // so System.IComparable stays qualified.
            Assert.Equal(new[] { "Shape", "System.IComparable" }, circle.Inheritances.Cast<SciInheritance>().Select(i => i.ReferenceText));
            // Signatures give parameter types only, with no return type or parameter names. A
            // field or property gives its bare name, and the list is in declaration order.
            Assert.Equal(new[] { "radius", "Circle(double)", "Area()", "CompareTo(object)", "Name" },
                circle.Members.Cast<SciMember>().Select(m => m.Signature));
            // Index 2 is Area(), the third entry in the list above, and its return type text is
            // read through SciFunction.
            Assert.Equal("double", ((SciFunction)circle.Members.Cast<SciMember>().ElementAt(2)).ReturnType.ReferenceText);
        }

        [Fact]
        public void RenamingAClassRewritesItsDeclarationAndConstructor()
        {
            SciProject project = Open("P002Rename", "namespace Demo { public class Circle { public Circle() { } } }");
            SciElement circle = project.FindClass("Demo.Circle");
            Assert.True(circle.CanSetName("Ring"));
            // Setting Name performs the rename on disk. The whole file is compared, so the class
            // declaration and its same-named constructor must both change and nothing else may.
            circle.Name = "Ring";
            Assert.Equal("namespace Demo { public class Ring { public Ring() { } } }",
                File.ReadAllText(Path.Combine(Temp, "P002Rename", "Code.cs")));
        }

        [Fact]
        public void RenamingAClassUpdatesItsReferencesInAnotherFile()
        {
            string other = Path.Combine(Temp, "P002Refs", "Other.cs");
            Directory.CreateDirectory(Path.GetDirectoryName(other));
            File.WriteAllText(other, "using Wheels;\nnamespace Use { class Cart { Wheel first; Wheel Next(Wheel w) { return w; } } }");
            // Other.cs was written before Open, so it is part of the project and the rename
            // reaches the references in it.
            SciProject project = Open("P002Refs", "namespace Wheels { public class Wheel { } }");
            SciElement wheel = project.FindClass("Wheels.Wheel");
            wheel.Name = "Roller";
            Assert.Equal("Wheels.Roller", wheel.QualifiedName);
            // Although Other.cs imports Wheels, the rewritten references are written fully
            // qualified as Wheels.Roller.
            Assert.Contains("Wheels.Roller first; Wheels.Roller Next(Wheels.Roller w)", File.ReadAllText(other));
            // the files written are parsed again: the model finds the references as they now stand
            var found = new System.Collections.Generic.List<string>();
            // VisitReferences walks from the root namespace and calls the delegate for each
            // reference to wheel. The three expected are Cart's field type, return type and
            // parameter type.
            project.RootNamespace.VisitReferences(r => found.Add(r.ReferenceText), wheel);
            Assert.Equal(new[] { "Wheels.Roller", "Wheels.Roller", "Wheels.Roller" }, found);
        }

        [Fact]
        public void EachFilesMembersDeclarationTextIsItsOwnHeader()
        {
            string other = Path.Combine(Temp, "P002Decl", "Scale.cs");
            Directory.CreateDirectory(Path.GetDirectoryName(other));
            File.WriteAllText(other, "namespace Shop { class Scale { double Weight(int factor, string unit) { return factor; } } }");
            SciProject project = Open("P002Decl", "namespace Shop { class Calc { int Triple(int x) { return x * 3; } } }");
            // DeclarationText is the member's header as written in its own file, with parameter
            // names but no body. Scale's text comes from Scale.cs, not from Code.cs.
            Assert.Equal("int Triple(int x)", project.FindClass("Shop.Calc").Members.Cast<SciMember>().Single().DeclarationText);
            Assert.Equal("double Weight(int factor, string unit)", project.FindClass("Shop.Scale").Members.Cast<SciMember>().Single().DeclarationText);
        }

        [Fact]
        public void TheStructureViewsRenameRenamesReferencesInMethodBodies()
        {
            // This test does not use Open. It writes both files itself and calls the rename job
            // directly with the declaring file, the old name and the new name.
            string folder = Path.Combine(Temp, "P002CsRename");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Wheel.cs"), "namespace Wheels { public class Wheel { } }");
            File.WriteAllText(Path.Combine(folder, "Cart.cs"), "using Wheels;\nnamespace Use { class Cart { Wheel Next() { Wheel w = new Wheel(); return w; } } }");
            IdeHost.IdeCore.Start();
            // A result of 0 is success. Inside the method body the return type, the local's type
            // and the new expression are all rewritten as the bare new name, and the using line is
            // left as it was.
            Assert.Equal(0, IdeHost.Jobs002.CsRename(new[] { Path.Combine(folder, "Wheel.cs"), "Wheel", "Roller" }));
            Assert.Equal("using Wheels;\nnamespace Use { class Cart { Roller Next() { Roller w = new Roller(); return w; } } }",
                File.ReadAllText(Path.Combine(folder, "Cart.cs")));
            // Once Wheel has been renamed, a second request naming Wheel as the old name is
            // expected to fail with 1.
            Assert.Equal(1, IdeHost.Jobs002.CsRename(new[] { Path.Combine(folder, "Wheel.cs"), "Wheel", "Other" }));
        }

        [Fact]
        public void AnEnumListsItsValuesAsConstantsOfItsType()
        {
            // Each value's signature is its bare name, whether or not it has an initializer like
            // Green = 2. Every value is a SciField whose type text is the enum's own name.
            SciClass color = Open("P002Enum", "namespace P { enum Color { Red, Green = 2, Blue } }").FindClass("P.Color");
            Assert.Equal(SciElementKind.Enum, color.Kind);
            Assert.Equal(new[] { "Red", "Green", "Blue" }, color.Members.Cast<SciMember>().Select(m => m.Signature));
            Assert.All(color.Members.Cast<SciField>(), f => Assert.Equal("Color", f.Type.ReferenceText));
        }

        [Fact]
        public void AnInterfacesPropertiesKeepTheirGetAndSetAccessors()
        {
            // Each entry is the property name followed by the Kind of each accessor, space
            // separated. Get is listed before set whatever the source order, as Height shows, and
            // the set-only Depth keeps only its set accessor.
            SciClass shape = Open("P002Accessors", "namespace P { interface IShape { int Width { get; set; } int Height { set; get; } int Depth { set; } } }").FindClass("P.IShape");
            Assert.Equal(new[] { "Width: Property_Get Property_Set", "Height: Property_Get Property_Set", "Depth: Property_Set" },
                shape.Members.Cast<SciCompoundMember>().Select(p => p.Name + ":" + string.Concat(p.Accessors.Cast<SciElement>().Select(a => " " + a.Kind))));
        }

        [Fact]
        public void TheScannerKeepsOnlyTheActivePreprocessorSection()
        {
            // FAST is defined at the top of the file, so the #if branch is kept and Slow in #else
            // is dropped. Classes inside a block comment or after a line comment are not declared
            // either.
            SciProject project = Open("P002Defines",
                "#define FAST\nnamespace P {\n#if FAST && !SLOW\n class Quick { int @class; }\n#else\n class Slow { }\n#endif\n" +
                "/* class Commented { } */ // class Line { }\n}");
            Assert.NotNull(project.FindClass("P.Quick"));
            Assert.Null(project.FindClass("P.Slow"));
            Assert.Null(project.FindClass("P.Commented"));
            // The verbatim identifier @class is listed under the name class, without the @.
            Assert.Equal("class", project.FindClass("P.Quick").Members.Cast<SciMember>().Single().Name);
        }

        [Fact]
        public void ASyntaxErrorKeepsWhatWasParsedBeforeIt()
        {
            // The malformed parameter list in Broken's M does not stop parsing: Good, declared
            // before it, is kept, and Broken itself is still declared.
            SciProject project = Open("P002Broken", "namespace P { class Good { void Run() { } }\n class Broken { void M( { } }\n class After { } }");
            Assert.NotNull(project.FindClass("P.Good"));
            Assert.NotNull(project.FindClass("P.Broken"));
        }
    }
}
