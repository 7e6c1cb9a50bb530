/*
 * Checks that a link performer reads the ends of an include link made in the design model, and
 * that it moves the link's destination to another node. The constructor sets up the design model
 * only if it is not set up yet. The test points the IDE's project group at a fresh temporary
 * folder and builds a package with three use case nodes. It wraps each node in a mocked entity
 * whose unique name carries that node's uin, creates the link through the create performer, then
 * asks the link performer for the link's ends and for the move. The original project group is put
 * back in finally, so other tests in the collection see it unchanged.
 */
using System;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers;
using Moq;
using Xunit;

namespace Elrevia.Tests.P078
{
    /// <summary>
    /// 078's DMLinkPerformer (on BasicLinkPerformer) as 085's launcher asks a "Link" performer:
    /// a diagram link's ends read (GET_LINK_SOURCE/DESTINATION) and its destination moved to
    /// another node (VERIFY_MOVE_ENTITY, MOVE_ENTITY) in the design storage (057).
    /// </summary>
    [Collection("TogetherCore")]
    public class LinkPerformerTests
    {
        /// <summary>
        /// The StartedCore fixture is taken so that the collection's shared core is running before
        /// anything here runs.
        /// </summary>
        public LinkPerformerTests(StartedCore core)
        {
            // Setup runs only when the model is not already the DS implementation, so building
            // this class again does not set the model up twice. The UndoProvider is created only
            // for what its constructor does.
            if (!(DesignModelAccess.Model is DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
        }

        /// <summary>
        /// Builds an entity mock whose unique name answers getID and getUin; the performers find
        /// the design element through that uin, and getParent gives the entity its container.
        /// Members not set up return Moq's defaults (null, 0, false).
        /// </summary>
        static Entity EntityOf(int id, string uin, Entity parent)
        {
            Mock<UniqueName> name = new Mock<UniqueName>();
            name.Setup(n => n.getID()).Returns(id);
            name.Setup(n => n.getUin()).Returns(uin);
            Mock<Entity> entity = new Mock<Entity>();
            entity.Setup(e => e.getUniqueName()).Returns(name.Object);
            entity.Setup(e => e.getParent()).Returns(parent);
            return entity.Object;
        }

        [Fact]
        public void ALinksEndsAreReadAndItsDestinationMoved()
        {
            IdeHost.FileModuleServices modules = (IdeHost.FileModuleServices)ElreviaIDE.ModuleServices;
            IdeHost.FileProjectGroup group = modules.ProjectGroup;
            // A GUID in "N" format (32 hex digits, no dashes) gives each run its own folder, so
            // runs never share a group project file.
            string folder = Path.Combine(Path.GetTempPath(), "p078-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            modules.ProjectGroup = new IdeHost.FileProjectGroup(Path.Combine(folder, "Design.groupproj"));
            try
            {
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "P078Links", "P078Links", "P078Links", true);
                IDSDiagramElement client = package.CreateNode("Use Case", package);
                IDSDiagramElement supplier = package.CreateNode("Use Case", package);
                IDSDiagramElement other = package.CreateNode("Use Case", package);
                Entity parent = EntityOf(-780011, DSUtils.UinHelper.getUin(package), null);
                Entity source = EntityOf(-780012, DSUtils.UinHelper.getUin(client), parent);
                Entity destination = EntityOf(-780013, DSUtils.UinHelper.getUin(supplier), parent);
                Entity newDestination = EntityOf(-780014, DSUtils.UinHelper.getUin(other), parent);

                IPerformer create = new IncludeLinkCreatePerformer();
                // The create performer gets the source as parent and as first end, and the
                // destination as second end. Its result is cast to UniqueNameDescriptor, whose uin
                // names the new link; the link's mock then uses the source as its parent.
                UniqueNameDescriptor created = (UniqueNameDescriptor)create.Perform(PerformerAction.Create, source, "Includes Link", null, source, destination);
                Entity link = EntityOf(-780015, created.getUin(), source);
                // Finds the underlying design element by the uid taken from the link's uin, so its
                // ends can be checked directly after the move.
                IDSDiagramElement dsLink = (IDSDiagramElement)DesignModelAccess.Model.FindByUid(DSUtils.UinHelper.getUid(created.getUin()));

                IPerformer ends = new DMLinkPerformer();
                Assert.Equal(DSUtils.UinHelper.getUin(client), ends.Perform(PerformerAction.GET_LINK_SOURCE, link));
                Assert.Equal(DSUtils.UinHelper.getUin(supplier), ends.Perform(PerformerAction.GET_LINK_DESTINATION, link));

                // Both calls take the link, null and the new destination entity, and both must
                // return true. After the move the source is still client and the destination is
                // other, checked on the element by Uid and through GET_LINK_DESTINATION by uin.
                Assert.True((bool)ends.Perform(PerformerAction.VERIFY_MOVE_ENTITY, link, null, newDestination));
                Assert.True((bool)ends.Perform(PerformerAction.MOVE_ENTITY, link, null, newDestination));
                Assert.Equal(client.Uid, dsLink.getSource());
                Assert.Equal(other.Uid, dsLink.getDestination());
                Assert.Equal(DSUtils.UinHelper.getUin(other), ends.Perform(PerformerAction.GET_LINK_DESTINATION, link));
            }
            finally
            {
                // Runs even when an assertion fails, so the IDE never keeps the temporary project
                // group.
                modules.ProjectGroup = group;
            }
        }
    }
}
