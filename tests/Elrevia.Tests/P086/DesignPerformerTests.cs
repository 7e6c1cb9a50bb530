/*
 * Runs real create, property and delete performers against the live design model. Each test makes
 * a package and nodes through DesignModelAccess.Model, wraps their uins in mocked Entity objects
 * and calls the performer through IPerformer.Perform. It then looks the result up again by uid to
 * check what the model holds. The node and link tests swap the IDE's project group for one in a
 * fresh temp folder and put the previous group back in finally. The loop-check theory uses only
 * mocked use cases and reaches the performers' non-public checks by reflection.
 */
using System;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Delete;
using Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers;
using Moq;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>
    /// A diagram plug-in's create and delete performers (086, on 078's DMCreateNodePerformer and
    /// DMDeletePerformer) as 085's launcher calls them: a node created in a design package under a
    /// new name, bound to its model entity, and deleted from the storage; a link created between two nodes and its
    /// properties edited.
    /// </summary>
    [Collection("TogetherCore")]
    public class DesignPerformerTests
    {
        /// <summary>
        /// StartedCore comes from the TogetherCore collection fixture, so the core is running
        /// before this constructor does. The model is initialized only when the shared model is not
        /// already a DSModelImpl, so later tests in the same process reuse it. The new UndoProvider
        /// is not stored, so only its construction matters.
        /// </summary>
        public DesignPerformerTests(StartedCore core)
        {
            if (!(DesignModelAccess.Model is DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
        }

        /// <summary>
        /// Mocks an Entity that carries only a unique name (id and uin) and a parent. Any other
        /// member falls back to Moq's defaults, so a performer asking for more sees null, false or
        /// zero.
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

        /// <summary>
        /// Points the IDE's module services at a new project group in a unique temp folder and
        /// returns the group that was there before. The caller must restore that group in finally.
        /// The Guid in N format keeps repeated runs apart. Only the folder is created, not the
        /// .groupproj file.
        /// </summary>
        static IdeHost.FileProjectGroup OpenSolution()
        {
            IdeHost.FileModuleServices modules = (IdeHost.FileModuleServices)ElreviaIDE.ModuleServices;
            IdeHost.FileProjectGroup group = modules.ProjectGroup;
            string folder = Path.Combine(Path.GetTempPath(), "p086-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            modules.ProjectGroup = new IdeHost.FileProjectGroup(Path.Combine(folder, "Design.groupproj"));
            return group;
        }

        [Fact]
        public void ALinkIsCreatedFromTheSourcesNodeToTheDestinationsAndItsKindEdited()
        {
            IdeHost.FileProjectGroup group = OpenSolution();
            try
            {
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "P086UseCases", "P086UseCases", "P086UseCases", true);
                IDSDiagramElement client = package.CreateNode("Use Case", package);
                IDSDiagramElement supplier = package.CreateNode("Use Case", package);
                // The mocked parent holds the package's uin, and the source and destination hold
                // the two use cases' uins with that parent. The ids only need to be distinct.
                Entity parent = EntityOf(-860011, DSUtils.UinHelper.getUin(package), null);
                Entity source = EntityOf(-860012, DSUtils.UinHelper.getUin(client), parent);
                Entity destination = EntityOf(-860013, DSUtils.UinHelper.getUin(supplier), parent);

                IPerformer create = new IncludeLinkCreatePerformer();
                // Create gets the source entity as the parent and then source and destination as
                // the link's ends. The returned descriptor's uin is turned into a uid to find the
                // new element in the model.
                UniqueNameDescriptor created = (UniqueNameDescriptor)create.Perform(PerformerAction.Create, source, "Includes Link", null, source, destination);
                IDSDiagramElement link = (IDSDiagramElement)DesignModelAccess.Model.FindByUid(DSUtils.UinHelper.getUid(created.getUin()));
                Assert.Equal("Includes Link", link.getProperty("$metaclass"));
                // The link is stored under the client node rather than the package, and it records
                // both ends by uid.
                Assert.Same(client, link.Parent);
                Assert.Equal(client.Uid, link.getSource());
                Assert.Equal(supplier.Uid, link.getDestination());

                // its kind, edited through the use case diagram's property performer
                IPerformer property = new Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers.AssociationLinkPropertyPerformer();
                // The link entity's parent is the source entity, matching where the link was
                // placed.
                Entity linkEntity = EntityOf(-860014, created.getUin(), source);
                // A new link reads back as association before any edit. The SET then reaches the
                // model element's own @link property, which the following GET reads back.
                Assert.Equal("association", property.Perform(PerformerAction.GET_PROPERTY, linkEntity, "@link"));
                Assert.True((bool)property.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, linkEntity, "@link", "aggregation", null));
                Assert.NotNull(property.Perform(PerformerAction.SET_PROPERTY, linkEntity, "@link", "aggregation", null));
                Assert.Equal("aggregation", link.getProperty("@link"));
                Assert.Equal("aggregation", property.Perform(PerformerAction.GET_PROPERTY, linkEntity, "@link"));
            }
            finally
            {
                ((IdeHost.FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = group;
            }
        }

        /// <summary>
        /// Mocks a use case whose children are one link per target, each reporting the given
        /// metaclass and the target as its Destination. childEntities builds a fresh enumeration on
        /// every call, so a check can walk the same use case more than once.
        /// </summary>
        static Entity UseCase(string linkMetaclass, params Entity[] targets)
        {
            System.Collections.ArrayList links = new System.Collections.ArrayList();
            foreach (Entity target in targets)
            {
                Mock<Entity> link = new Mock<Entity>();
                link.Setup(l => l.getUniqueName().getMetaclass()).Returns(linkMetaclass);
                link.Setup(l => l.Destination).Returns(target);
                links.Add(link.Object);
            }
            Mock<Entity> useCase = new Mock<Entity>();
            useCase.Setup(u => u.childEntities()).Returns(() => Elrevia.Together.OpenAPI3.Model.Utils.Enums.EnumerationConverter.CreateEntityEnumeration(links));
            return useCase.Object;
        }

        [Theory]
        [InlineData(typeof(IncludeLinkCreatePerformer), "validateExistingIncludesLinksInUseCase", "Includes Link")]
        [InlineData(typeof(ExtendsLinkCreatePerformer), "validateExistingExtendsLinksInUseCase", "Extends Link")]
        public void ALoopBackToTheSourceThroughALaterLinkIsFound(Type performer, string check, string linkMetaclass)
        {
            // B links to C (which links nowhere) first, and back to A second: a new A -> B closes a loop
            Entity a = UseCase(linkMetaclass);
            // b's first link goes to a use case with no links and its second goes to a. A search
            // that stopped after the first link would therefore miss the loop.
            Entity b = UseCase(linkMetaclass, UseCase(linkMetaclass), a);
            // The check is found by its exact non-public instance signature taking two Entity
            // arguments. If it is renamed or its signature changes, method is null and the Invoke
            // below throws.
            System.Reflection.MethodInfo method = performer.GetMethod(check, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                null, new[] { typeof(Entity), typeof(Entity) }, null);
            // Checking (a, b) reports a loop because b leads back to a. Checking (b, a) does not,
            // because a has no links. Each call uses a new performer instance.
            Assert.True((bool)method.Invoke(Activator.CreateInstance(performer), new object[] { a, b }));
            Assert.False((bool)method.Invoke(Activator.CreateInstance(performer), new object[] { b, a }));
        }

        [Fact]
        public void ANodeIsCreatedInTheParentsPackageBoundAndDeleted()
        {
            IdeHost.FileProjectGroup group = OpenSolution();
            try
            {
                // A Start node named Start1 already exists in the package, so the performer has to
                // pick the next free name.
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "P086States", "P086States", "P086States", true);
                package.CreateNode("Start", package).setProperty("$name", "Start1");
                Entity parent = EntityOf(-860001, DSUtils.UinHelper.getUin(package), null);

                IPerformer create = new CreateStartEndPerformer();
                UniqueNameDescriptor created = (UniqueNameDescriptor)create.Perform(PerformerAction.Create, parent, "Start", null);
                Assert.Equal("Start", created.getMetaclass());
                // With Start1 taken, the created node is named Start2.
                Assert.Equal("Start2", created.getName());
                IDSElement node = DesignModelAccess.Model.FindByUid(DSUtils.UinHelper.getUid(created.getUin()));
                // The node's storage is the parent entity's package itself.
                Assert.Same(package, ((IDSDiagramElement)node).Storage);

                Entity entity = EntityOf(860002, created.getUin(), parent);
                // BeforeCommit with an entity bound to the node's uin gives the model node that
                // entity's unique-name id, 860002 here.
                create.Perform(PerformerAction.BeforeCommit, entity, null);
                Assert.Equal(860002, node.Id);

                // the default diagram goes only with its deleted package
                Mock<Entity> deletedParent = new Mock<Entity>();
                deletedParent.Setup(p => p.isDeleted()).Returns(true);
                IPerformer delete = new DeleteDefaultDiagramPerformer();
                // Here the entity's parent is the plain mock from EntityOf, whose isDeleted
                // returns Moq's default false, so CanDelete refuses. With a parent reporting
                // isDeleted true, it allows the delete.
                Assert.False((bool)delete.Perform(PerformerAction.CanDelete, entity));
                Assert.True((bool)delete.Perform(PerformerAction.CanDelete, EntityOf(860002, created.getUin(), deletedParent.Object)));
                string uid = node.Uid;
                // Delete succeeds for the same entity that CanDelete refused, and the uid lookup
                // afterwards finds nothing.
                Assert.True((bool)delete.Perform(PerformerAction.Delete, entity));
                Assert.Null(DesignModelAccess.Model.FindByUid(uid));
            }
            finally
            {
                ((IdeHost.FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = group;
            }
        }
    }
}
