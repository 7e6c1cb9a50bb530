/*
 * Loads a compiled assembly into the code model as a library project and checks what the model
 * reads from it: namespaces, classes and their kinds, inheritance, member signatures, generic
 * parameters, accessors and constants. Library starts the host core and registers the model before
 * it adds a project built from the assembly's name and file location, so every test calls it
 * first. The sample types declared here give the test assembly known generic, nested, overloaded,
 * internal and inherited-interface shapes to look for. The last test reads the same project
 * through the Java-style interfaces.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Xunit;

namespace Elrevia.Tests.P071
{
    /// <summary>
    /// Each member covers one reading case: a constant with a value, a nested struct, an overload
    /// pair where one takes a ref int, an event, an indexer, and an internal method that the test
    /// expects not to be listed.
    /// </summary>
    public class Sample<T>
    {
        public const int Limit = 3;
        public struct Inner { }
        public void Put(T item) { }
        public void Put(T item, ref int count) { }
        public event EventHandler Changed;
        public int this[string key] { get { return 0; } }
        internal void Hidden() { }
    }

    /// <summary>
    /// Internal, so FindClass is expected to return null for it.
    /// </summary>
    internal class HiddenSample { }

    public class DisposableSample : IDisposable { public void Dispose() { } }

    /// <summary>
    /// Implements ICloneable itself, while IDisposable comes from DisposableSample; the
    /// ImplementsList check relies on that split.
    /// </summary>
    public abstract class ClonableSample : DisposableSample, ICloneable { public abstract object Clone(); }

    public class MsilLibraryTests
    {
        // As the msil-list job: the start's package entry (035) registers the model and the
        // plug-in, and the library project is made from 035's platform project of an assembly.
        static SciProject Library(Assembly assembly)
        {
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            // The project is added to the shared SciModelImpl.Instance, so the model must already
            // be registered by the two calls above.
            return SciModelImpl.Instance.AddProject(new VFS.PlatformProjectMSILImpl(assembly.GetName().Name, assembly.Location));
        }

        static SciMember Member(SciClass c, string signature)
        {
            // Single throws when no member, or more than one, has the signature, so the overloads
            // of Put must be told apart by their full signatures.
            return c.Members.Cast<SciMember>().Single(m => m.Signature == signature);
        }

        [Fact]
        public void AssemblyIsReadIntoNamespacesTypesAndMembers()
        {
            SciProject library = Library(typeof(VFS.PlatformProject).Assembly);
            Assert.True(SciModelAccess.Model.IsLanguageSupported(SciLanguage.MSIL));
            Assert.Equal(SciProjectKind.Library, library.Kind);
            // Single also asserts that the assembly holds exactly one namespace under the root.
            SciNamespace vfs = library.RootNamespace.Namespaces.Cast<SciNamespace>().Single();
            Assert.Equal("VFS", vfs.QualifiedName);
            Assert.Contains(vfs.Classes.Cast<SciClass>(), c => c.QualifiedName == "VFS.Constants");
            Assert.Equal(SciElementKind.Enum, library.FindClass("VFS.EntityKind").Kind);
            SciClass project = library.FindClass("VFS.PlatformProject");
            Assert.Equal(SciElementKind.Interface, project.Kind);
            SciInheritance entity = project.ExtendsList.Inheritences.Cast<SciInheritance>().Single();
            Assert.Same(library.FindClass("VFS.PlatformEntity"), entity.ReferencedElement);
            // Parameter types appear in signatures by their full CLR names, such as System.String.
            SciFunction createFile = (SciFunction)Member(project, "CreateFile(System.String,System.String)");
            Assert.Equal("VFS.PlatformFile", createFile.ReturnType.ReferenceText);
        }

        [Fact]
        public void GenericNestedOverloadedAndHiddenMembers()
        {
            SciProject library = Library(typeof(Sample<>).Assembly);
            // A generic class is named with its parameter count in angle brackets, Sample<1>, not
            // with the parameter's name.
            SciClass sample = library.FindClass("Elrevia.Tests.P071.Sample<1>");
            Assert.Equal("T", ((SciElement)((SciTemplate)sample).TemplateParameterList.Parameters.Cast<object>().Single()).Name);
            Assert.Equal(SciElementKind.Struct, library.FindClass("Elrevia.Tests.P071.Sample<1>.Inner").Kind);
            Assert.Null(library.FindClass("Elrevia.Tests.P071.HiddenSample"));
            Assert.DoesNotContain(sample.Members.Cast<SciMember>(), m => m.Name == "Hidden");

            // A by-reference parameter shows in the signature with a trailing ampersand,
            // System.Int32&, and is flagged Parameter_ByRef below.
            SciFunction put = (SciFunction)library.FindMember("Elrevia.Tests.P071.Sample<1>.Put(T,System.Int32&)");
            SciElement count = put.ParameterList.Parameters.Cast<SciElement>().Last();
            Assert.True(count.SciProperties[SciProperty.Parameter_ByRef]);
            Assert.NotNull(library.FindMember("Elrevia.Tests.P071.Sample<1>.Put(T)"));

            SciCompoundMember changed = (SciCompoundMember)Member(sample, "Changed");
            // The event is a compound member whose accessors are the add and remove methods, in
            // that order.
            Assert.Equal("Event_Add Event_Remove", string.Join(" ", changed.Accessors.Cast<SciElement>().Select(a => a.Kind)));
            // The indexer is listed under the name Item, with its parameter types in square
            // brackets.
            Assert.Equal("Elrevia.Tests.P071.Sample<1>.Item[System.String]", Member(sample, "Item").QualifiedName);

            SciVariable limit = (SciVariable)Member(sample, "Limit");
            // The constant's value is read into a constant expression, so Limit = 3 reads back as
            // 3.
            Assert.Equal(3, ((SciConstantExpression)limit.InitialValue).Value);
            Assert.True(limit.SciProperties[SciProperty.Const]);

            // an interface the base class implements is listed on the base class only
            SciClass clonable = library.FindClass("Elrevia.Tests.P071.ClonableSample");
            Assert.Equal("System.ICloneable", clonable.ImplementsList.Inheritences.Cast<SciInheritance>().Single().ReferenceText);
        }

        // The modeling layer reads the same library through the J#-style interfaces.
        [Fact]
        public void LibraryReadsThroughTheJavaStyleInterfaces()
        {
            // The same project object is cast to the Java-style interface. Assert.Same on the
            // namespace therefore compares elements shared by both views.
            var library = (com.elrevia.tg.sci.SciProject)Library(typeof(VFS.PlatformProject).Assembly);
            Assert.Same(com.elrevia.tg.sci.SciProjectType.LIBRARY, library.getType());
            com.elrevia.tg.sci.SciNamespace vfs = library.getRootNamespace().namespaces().nextSciNamespace();
            com.elrevia.tg.sci.SciClass project = library.findClass("VFS.PlatformProject");
            Assert.Same(vfs, project.getContainingNamespace());
            // An enumeration loop: the test returns at the first operation whose signature
            // matches, and fails only if the operations run out.
            for (var operations = project.operations(); operations.hasMoreElements(); )
            {
                com.elrevia.tg.sci.SciOperation operation = operations.nextSciOperation();
                if (operation.getSignature() != "GetService(System.Type)")
                    continue;
                Assert.Equal("System.Object", operation.getReturnType().getReferenceText());
                // nextElement returns an object, so the first parameter is cast before its type is
                // read.
                var parameter = (com.elrevia.tg.sci.SciParameter)operation.getParameterList().parameters().nextElement();
                Assert.Equal("System.Type", parameter.getType().getReferenceText());
                return;
            }
            Assert.True(false, "GetService not listed");
        }
    }
}
