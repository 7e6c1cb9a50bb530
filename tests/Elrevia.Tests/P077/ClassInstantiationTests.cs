/*
 * Reads the test assembly into the code model, as the MSIL tests do, and builds default
 * instantiations of its generic class and of the struct nested in it. Each test starts the host
 * core and registers the model before adding the library project. It then checks the
 * instantiation's qualified name, the template it came from, and how its members and parameters
 * are named.
 */
using System.Linq;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.Common.Instantiations;
using Elrevia.Tests.P071;
using Xunit;

namespace Elrevia.Tests.P077
{
    // A compiled generic class (071) instantiated by 077's ClassInstantiation: the default
    // instantiation binds each template parameter to the language's default type.
    public class ClassInstantiationTests
    {
        [Fact]
        public void DefaultInstantiationBindsTheParameterToObject()
        {
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            var assembly = typeof(Sample<>).Assembly;
            SciProject library = SciModelImpl.Instance.AddProject(new VFS.PlatformProjectMSILImpl(assembly.GetName().Name, assembly.Location));
            SciClass sample = library.FindClass("Elrevia.Tests.P071.Sample<1>");

            // The default instantiation binds T to System.Object, so Sample<1> becomes
            // Sample<System.Object>.
            SciClass instance = (SciClass)InstantiationUtil.CreateDefaultInstantiation(sample, library);
            Assert.Equal("Elrevia.Tests.P071.Sample<System.Object>", instance.QualifiedName);
            // GetRealTemplate leads from the instantiation back to the very class read from the
            // assembly.
            Assert.Same(sample, InstantiationUtil.GetRealTemplate(instance));
            SciTemplateSpecializedParameter t = ((SciTemplateInstantiation)instance).SpecializedParameters.Cast<SciTemplateSpecializedParameter>().Single();
            Assert.Equal("T", t.Name);
            Assert.Equal("System.Object", ((SciType)t.Value).GetCanonicalText());

            // The member's signature keeps the parameter name T; only the containing class's name
            // carries the bound type, as the next two asserts show.
            SciFunction put = (SciFunction)instance.Members.Cast<SciMember>().First(m => m.Signature == "Put(T)");
            Assert.Same(instance, ((SciMember)put).ContainingClass);
            Assert.Equal("Elrevia.Tests.P071.Sample<System.Object>.Put(T)", put.QualifiedName);
        }

        // A class nested in a generic one is instantiated inside its parent's default
        // instantiation (a compiled nested class has its parent's parameters too).
        [Fact]
        public void ANestedClassIsInstantiatedInsideItsParent()
        {
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            var assembly = typeof(Sample<>).Assembly;
            SciProject library = SciModelImpl.Instance.AddProject(new VFS.PlatformProjectMSILImpl(assembly.GetName().Name, assembly.Location));
            SciClass inner = library.FindClass("Elrevia.Tests.P071.Sample<1>.Inner");

            SciElement instance = InstantiationUtil.CreateDefaultInstantiation(inner, library);
            // Inner gets its own <System.Object> as well as its parent's, because the compiled
            // nested type carries T too.
            Assert.Equal("Elrevia.Tests.P071.Sample<System.Object>.Inner<System.Object>", instance.QualifiedName);
            Assert.Equal("Elrevia.Tests.P071.Sample<System.Object>", ((SciClass)instance).ContainingClass.QualifiedName);
            Assert.Same(inner, InstantiationUtil.GetRealTemplate(instance));
        }
    }
}
