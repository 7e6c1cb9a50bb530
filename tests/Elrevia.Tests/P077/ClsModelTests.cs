using System.IO;
using System.Linq;
using Elrevia.SCI;
using Elrevia.SCI.VS;
using Xunit;

namespace Elrevia.Tests.P077
{
    // As the cls-list job: the automation model over a folder's project lists its files,
    // namespaces, classes and their fields, methods and properties (a dotted namespace is nested,
    // one namespace holds what every file declares in it).
    // ClsModel.Init installs the model for the whole process, so no other test runs beside this one
    [CollectionDefinition("ClsModel", DisableParallelization = true)]
    public class ClsModelCollection { }

    [Collection("ClsModel")]
    public class ClsModelTests
    {
        // the model the other tests share is put back
        class Restore : SciModelAccess { internal static void Put(SciModel m) { SetModel(m); } }

        [Fact]
        public void AFoldersProjectListsItsFilesNamespacesAndClasses()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P077Cls");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "namespace Demo.Shapes { class Circle { double radius; double Scale(ref int n, double[] f) { return 0; } double R { get { return radius; } } } }");
            File.WriteAllText(Path.Combine(folder, "B.cs"), "namespace Demo { namespace Drawing { } }");
            File.WriteAllText(Path.Combine(folder, "C.cs"), "namespace Demo {\r\n class Shape { }\r\n [System.Serializable]\r\n class Disc\r\n : Shape, System.IDisposable\r\n { public void Dispose() { } }\r\n class Ring : Shape { } }");
            SciModel before = SciModelAccess.Model;
            try
            {
                ClsModel.Init(new Elrevia.Automation.FolderDte());
                SciProject p = ClsModel.Instance.AddProject(new Elrevia.Automation.FolderProject(folder));

                Assert.Equal("A.cs", p.FindFile(Path.Combine(folder, "A.cs")).Name);
                SciNamespace demo = p.RootNamespace.Namespaces.Cast<SciNamespace>().Single();
                Assert.Equal("Demo", demo.QualifiedName);
                Assert.Equal(new[] { "Demo.Drawing", "Demo.Shapes" },
                    demo.Namespaces.Cast<SciNamespace>().Select(n => n.QualifiedName).OrderBy(n => n));
                SciNamespace shapes = demo.Namespaces.Cast<SciNamespace>().Single(n => n.Name == "Shapes");
                SciClass circle = shapes.Classes.Cast<SciClass>().Single();
                Assert.Equal("Demo.Shapes.Circle", circle.QualifiedName);
                Assert.Equal("Demo.Shapes.Circle.radius", circle.Fields.Cast<SciField>().Single().QualifiedName);
                Assert.Equal("Demo.Shapes.Circle.Scale(ref@int,double[])", circle.Methods.Cast<SciMethod>().Single().QualifiedName);
                Assert.Equal("Demo.Shapes.Circle.R", circle.Members.OfType<SciCompoundMember>().Single().QualifiedName);
                // a property is of the property kind, not a subroutine's
                Assert.Equal(SciElementKind.Property, circle.Members.OfType<SciCompoundMember>().Single().Kind);
                // a base list after CRLF line breaks in the header (an attribute line) is read whole
                Assert.Equal(" Shape", p.FindClass("Demo.Disc").ExtendsList.Text);
                // a base class and no interface: the base text is the whole list
                Assert.Equal(" Shape ", p.FindClass("Demo.Ring").ExtendsList.Text);
            }
            finally
            {
                Restore.Put(before);
            }
        }

        // A nested type of the core library is found by its model name (dots, not '+') and,
        // being nested public, reads public
        [Fact]
        public void ALibrarysNestedTypeIsFoundByItsDottedNameAndReadsPublic()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P077Nested");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "namespace Demo { class Shape { } }");
            SciModel before = SciModelAccess.Model;
            try
            {
                ClsModel.Init(new Elrevia.Automation.FolderDte());
                SciProject p = ClsModel.Instance.AddProject(new Elrevia.Automation.FolderProject(folder));
                SciProject library = p.FindKnownClass("System.Environment").Project;
                SciClass folderKind = library.FindClass("System.Environment.SpecialFolder");

                Assert.Equal("System.Environment.SpecialFolder", folderKind.QualifiedName);
                Assert.True(folderKind.SciProperties[SciProperty.Public]);
            }
            finally
            {
                Restore.Put(before);
            }
        }

        // As cls-list prints a constructor's call: the language helper's initializer list reads the
        // file's parse (077's parser, TreeBuilder), the call's callee and arguments come from the
        // syntax tree; a section whose condition is not defined is not read (its argument is
        // not the call's), nor is a ')' inside a string
        [Fact]
        public void AConstructorsBaseCallIsReadFromTheFilesParse()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P077Ctor");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "namespace Demo { class Base { } class Disc : Base { int r; public Disc(int r) : base(\n#if NEVER\n 0,\n#endif\n Twice(r + 1), \")\") { this.r = r; } static int Twice(int x) { return 2 * x; } } }");
            SciModel before = SciModelAccess.Model;
            try
            {
                ClsModel.Init(new Elrevia.Automation.FolderDte());
                SciProject p = ClsModel.Instance.AddProject(new Elrevia.Automation.FolderProject(folder));
                SciClass disc = p.FindClass("Demo.Disc");
                SciMethod ctor = disc.Methods.Cast<SciMethod>().Single(m => m.Kind == SciElementKind.Constructor);

                SciFunctionCallExpression call = p.GetLanguageHelper().GetConstructorInitializerList(ctor).Expressions.Cast<SciFunctionCallExpression>().Single();
                Assert.Equal("base", ((SciReference)call.Function).ReferenceText);
                Assert.Equal(new[] { "Twice(r + 1)", "\")\"" }, call.ParameterList.Expressions.Cast<SciExpression>().Select(a => a.GetText()));
            }
            finally
            {
                Restore.Put(before);
            }
        }

        // A class of a kind that a class's paste adds no code for (the factory's enum item) is not
        // pasted: the paste returns null, as it does for any other kind it has no place for
        [Fact]
        public void AClassOfAKindThePasteAddsNoCodeForIsNotPasted()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P077Paste");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "namespace Demo { class Shape { } }");
            SciModel before = SciModelAccess.Model;
            try
            {
                ClsModel.Init(new Elrevia.Automation.FolderDte());
                SciProject p = ClsModel.Instance.AddProject(new Elrevia.Automation.FolderProject(folder));
                SciContainer shape = (SciContainer)p.FindClass("Demo.Shape");
                SciClass item = p.GetFactory().NewClass(SciElementKind.Field);

                Assert.True(shape.CanPaste(item, null, false));
                Assert.Null(shape.Paste(item, null, false));
            }
            finally
            {
                Restore.Put(before);
            }
        }

        // A delegate whose code element gives no return type (the stand-in's gives none) is looked
        // up again by its name under the model's language, and its return type is read, not failed
        [Fact]
        public void ADelegatesReturnTypeIsReadWhenItsCodeElementGivesNone()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P077Delegate");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "namespace Demo { delegate void Drawn(int s); }");
            SciModel before = SciModelAccess.Model;
            try
            {
                ClsModel.Init(new Elrevia.Automation.FolderDte());
                SciProject p = ClsModel.Instance.AddProject(new Elrevia.Automation.FolderProject(folder));

                Assert.NotNull(((SciDelegate)p.FindClass("Demo.Drawn")).ReturnType);
            }
            finally
            {
                Restore.Put(before);
            }
        }

        // Overloads is a VB.NET keyword: a C# method's is not to be set or cleared
        [Fact]
        public void ACSharpMethodsOverloadsKeywordCanNotBeCleared()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P077Overloads");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "A.cs"), "namespace Demo { class Shape { double Area() { return 0; } } }");
            SciModel before = SciModelAccess.Model;
            try
            {
                ClsModel.Init(new Elrevia.Automation.FolderDte());
                SciProject p = ClsModel.Instance.AddProject(new Elrevia.Automation.FolderProject(folder));
                SciMethod area = p.FindClass("Demo.Shape").Methods.Cast<SciMethod>().Single();

                Assert.False(area.SciProperties.CanSet(SciProperty.Overloads, false));
            }
            finally
            {
                Restore.Put(before);
            }
        }
    }
}
