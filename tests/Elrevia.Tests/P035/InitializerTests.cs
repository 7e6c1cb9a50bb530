using System.Linq;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Xunit;

namespace Elrevia.Tests.P035
{
    public class InitializerTests
    {
        // The start calls the package entry; a project the VFS announces reaches the model through
        // SciGate, and the plug-in of its language makes the model's project of it.
        [Fact]
        public void StartRegistersTheModelItsPluginsAndTheProjectListener()
        {
            IdeHost.IdeCore.Start();
            Assert.Contains(IdeHost.IdeCore.PackageEntries, e => e.Method.DeclaringType == typeof(Initializer));
            Initializer.IDERegister();
            Assert.Same(SciModelImpl.Instance, SciModelAccess.Model);
            Assert.Equal(new object[] { SciLanguage.CSharp, SciLanguage.Delphi, SciLanguage.MSIL }, SciModelAccess.Model.Languages().Cast<object>());

            string path = typeof(VFS.PlatformProject).Assembly.Location;
            var assembly = new VFS.PlatformProjectMSILImpl("066_VFS", path);
            VFS.VFSListener.FireProjectAdded(assembly);
            SciProject library = SciModelImpl.Instance.FindProject(assembly);
            Assert.Equal(SciProjectKind.Library, library.Kind);
            VFS.VFSListener.FireProjectAdded(assembly);
            Assert.Single(SciModelAccess.Model.Projects().Cast<object>());
            VFS.VFSListener.FireProjectRemoved(assembly);
            Assert.Null(SciModelImpl.Instance.FindProject(assembly));
        }
    }
}
