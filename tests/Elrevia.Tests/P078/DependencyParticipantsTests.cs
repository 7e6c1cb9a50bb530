/*
 * Checks that DMPerformerUtil.ResetDependencyParticipants moves a design link's end from an old
 * uin to an element's current uin. The constructor sets up the design model once per process, only
 * when another model is in place. The test swaps in a project group in a fresh temp folder and
 * restores the previous group in finally. The moved element is a mocked Entity whose unique name
 * reports the new uin.
 */
using System;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Moq;
using Xunit;

namespace Elrevia.Tests.P078
{
    /// <summary>
    /// 078's DMPerformerUtil.ResetDependencyParticipants, which 070's SciPostMovePerformer calls
    /// after a move: a design link whose end still names the moved element by its old uin is
    /// repointed to the element's uin now; its other end stays.
    /// </summary>
    [Collection("TogetherCore")]
    public class DependencyParticipantsTests
    {
        public DependencyParticipantsTests(StartedCore core)
        {
            // Initializing only when the model is not yet a DSModelImpl keeps a second test class
            // from setting it up again.
            if (!(DesignModelAccess.Model is DSModelImpl))
            {
                DSModelInitializer.Init();
                // The UndoProvider is created and not kept, so only its constructor's effect is
                // used.
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
        }

        [Fact]
        public void ALinksEndThatNamesTheOldUinIsRepointed()
        {
            IdeHost.FileModuleServices modules = (IdeHost.FileModuleServices)ElreviaIDE.ModuleServices;
            IdeHost.FileProjectGroup group = modules.ProjectGroup;
            string folder = Path.Combine(Path.GetTempPath(), "p078d-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The package below is created under this group, and finally puts the old group back
            // even when an assertion fails.
            modules.ProjectGroup = new IdeHost.FileProjectGroup(Path.Combine(folder, "Design.groupproj"));
            try
            {
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "P078Moves", "P078Moves", "P078Moves", true);
                IDSDiagramElement client = package.CreateNode("Use Case", package);
                IDSDiagramElement moved = package.CreateNode("Use Case", package);
                IDSDiagramElement link = package.CreateLink("Dependency", package);
                // The source is a real element's uid, while the destination is a uin string that
                // no element has; only the destination matches the old uin passed below.
                link.setSource(client.Uid);
                link.setDestination("source:P078Moves:Demo.Old");

                Mock<UniqueName> name = new Mock<UniqueName>();
                name.Setup(n => n.getUin()).Returns("source:P078Moves:Demo.New");
                Mock<Entity> entity = new Mock<Entity>();
                entity.Setup(e => e.getUniqueName()).Returns(name.Object);
                // Only getUniqueName and getUin are set up on the mocks, so the call reads the new
                // uin from the entity's unique name.
                DMPerformerUtil.ResetDependencyParticipants(entity.Object, "source:P078Moves:Demo.Old");

                Assert.Equal("source:P078Moves:Demo.New", link.getDestination());
                Assert.Equal(client.Uid, link.getSource());
            }
            finally
            {
                modules.ProjectGroup = group;
            }
        }
    }
}
