using System.Linq;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Xunit;

namespace Elrevia.Tests.P077
{
    // As the sci-rename and sci-move jobs: an element found through SciModelAccess is renamed or
    // moved only when the model allows it; a library's classes are read-only.
    public class RenameMoveTests
    {
        [Fact]
        public void ALibraryClassIsNeitherRenamedNorMoved()
        {
            IdeHost.IdeCore.Start();
            Elrevia.SCI.Initializer.IDERegister();
            SciProject library = SciModelImpl.Instance.AddProject(new VFS.PlatformProjectMSILImpl("066_VFS", typeof(VFS.PlatformProject).Assembly.Location));
            SciElement constants = library.FindClass("VFS.Constants");
            Assert.True(constants.ReadOnly);
            Assert.False(constants.CanSetName("Names"));
            Assert.False(constants.CanMoveTo(library.RootNamespace, null, false));
            Assert.Equal("VFS.Constants", constants.QualifiedName);
        }
    }
}
