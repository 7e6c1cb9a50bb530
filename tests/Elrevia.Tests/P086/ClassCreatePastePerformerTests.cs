/*
 * Calls the class diagram's create-interface and post-move performers against real design storage,
 * with Moq entities standing in for the model side. The constructor initializes the design model
 * only when it is not already a DSModelImpl, so the classes sharing the core set it up once.
 * OpenSolution swaps in a project group in a new temp folder, where the design packages keep their
 * files, and returns the previous group so each test can restore it in finally. Each test creates
 * its own design package, seeds it with named nodes, then drives a performer and checks either the
 * stored node or the calls made on the mock entity.
 */
using System;
using System.Collections;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste;
using Moq;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>
    /// The design class diagram's create and move performers (086 DiagramClass.ModelPerformers) as
    /// 085's launcher calls them, on the design storage (057): a new interface is a node named and
    /// flagged as an interface; an element moved next to a namesake of its metaclass takes the
    /// next free name.
    /// </summary>
    [Collection("TogetherCore")]
    public class ClassCreatePastePerformerTests
    {
        public ClassCreatePastePerformerTests(StartedCore core)
        {
            // This check keeps the initializer from running again once any class sharing the core
            // has replaced the model.
            if (!(DesignModelAccess.Model is DSModelImpl))
            {
                DSModelInitializer.Init();
                // The UndoProvider is constructed only for its side effects; the instance is not
                // kept.
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
        }

        /// <summary>
        /// These are loose mocks, so any member not set up here returns its default: null, zero or
        /// false.
        /// </summary>
        static Mock<Entity> EntityOf(int id, string uin, string metaclass, string name)
        {
            Mock<UniqueName> uniqueName = new Mock<UniqueName>();
            uniqueName.Setup(n => n.getID()).Returns(id);
            uniqueName.Setup(n => n.getUin()).Returns(uin);
            uniqueName.Setup(n => n.getMetaclass()).Returns(metaclass);
            Mock<Entity> entity = new Mock<Entity>();
            entity.Setup(e => e.getUniqueName()).Returns(uniqueName.Object);
            entity.Setup(e => e.getPropertyValue("$name")).Returns(name);
            return entity;
        }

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
        public void ANewInterfaceIsNamedAndFlaggedAsAnInterface()
        {
            IdeHost.FileProjectGroup group = OpenSolution();
            try
            {
                // The package already holds Interface1, so the next free interface name is
                // Interface2.
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "P086Interfaces", "P086Interfaces", "P086Interfaces", true);
                package.CreateNode("rc:design:Interface", package).setProperty("$name", "Interface1");
                // The parent entity carries the real package's uin, which is how the performer
                // finds the design package to create in.
                Entity parent = EntityOf(-860101, DSUtils.UinHelper.getUin(package), "Package", "P086Interfaces").Object;

                IPerformer create = new CreateInterfacePerformer();
                UniqueNameDescriptor created = (UniqueNameDescriptor)create.Perform(PerformerAction.FIND_UIN_ENTRY, parent, "rc:design:Interface", null);
                Assert.Equal("Interface2", created.getName());
                IDSElement node = DesignModelAccess.Model.FindByUid(DSUtils.UinHelper.getUid(created.getUin()));
                // The interface flag is absent right after creation; it is written only in the
                // later step.
                Assert.Null(node.getProperty("mod__interface"));

                // After properties are set, the node takes the entity's ID (860102) and the flag
                // is stored as a string that bool.Parse reads as true.
                create.Perform(PerformerAction.OnAfterPropertiesSet, EntityOf(860102, created.getUin(), "rc:design:Interface", "Interface2").Object);
                Assert.Equal(860102, node.Id);
                Assert.True(bool.Parse(node.getProperty("mod__interface")));
            }
            finally
            {
                ((IdeHost.FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = group;
            }
        }

        [Fact]
        public void AMovedElementWhoseNameIsTakenInItsNewParentTakesTheNextFreeName()
        {
            IdeHost.FileProjectGroup group = OpenSolution();
            try
            {
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "P086Moves", "P086Moves", "P086Moves", true);
                package.CreateNode("Class", package).setProperty("$name", "Class1");
                package.CreateNode("Class", package).setProperty("$name", "Order");
                // The parent's uin points at the real package, while the children below exist only
                // as mocks.
                Mock<Entity> parent = EntityOf(-860111, DSUtils.UinHelper.getUin(package), "Package", "P086Moves");
                Mock<Entity> moved = EntityOf(-860112, "moved", "Class", "Order");
                Mock<Entity> namesake = EntityOf(-860113, "namesake", "Class", "Order");
                Mock<Entity> interfaceNamesake = EntityOf(-860114, "interface", "Interface", "Billing");
                moved.Setup(e => e.getParent()).Returns(parent.Object);
                // A lambda is returned so that each childEntities() call gets a fresh enumeration;
                // a single shared one would be used up after the first walk.
                parent.Setup(p => p.childEntities()).Returns(() => EnumerationConverter.CreateEntityEnumeration(
                    new ArrayList { moved.Object, namesake.Object, interfaceNamesake.Object }));

                IPerformer postMove = new UniquePostMovePerformer();
                // The moved Order clashes with another Class named Order, and the package already
                // holds Class1, so the expected new name is Class2 rather than a numbered Order.
                postMove.Perform(PerformerAction.PA_POST_MOVE, moved.Object, "Class", parent.Object, null);
                moved.Verify(e => e.setPropertyValue("$name", "Class2"), Times.Once());

                // a namesake of another metaclass leaves the name as it is
                Mock<Entity> billing = EntityOf(-860115, "billing", "Class", "Billing");
                // Billing matches only an Interface sibling, and the rename looks only at siblings
                // of the same metaclass.
                billing.Setup(e => e.getParent()).Returns(parent.Object);
                postMove.Perform(PerformerAction.PA_POST_MOVE, billing.Object, "Class", parent.Object, null);
                billing.Verify(e => e.setPropertyValue("$name", It.IsAny<string>()), Times.Never());
            }
            finally
            {
                ((IdeHost.FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = group;
            }
        }
    }
}
