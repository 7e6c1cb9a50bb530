/*
 * Calls the class diagram's qualified-name and name property performers on operations and
 * attributes kept in real design packages. EntityOf builds a Moq entity whose uin points at a
 * design node, or at "none" when no node is given, plus a registration class, a name and a
 * qualified name. The rename checks compare the qualified name a member would get against those of
 * the siblings its owner lists. Only the members given a parent reach that list. Each test runs
 * inside a fresh project group and restores the previous one in finally.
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
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties;
using Moq;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>
    /// The design class diagram's name and qualified name property performers (086's class model
    /// provider registers them) as 085's launcher calls them, on members kept in a design package:
    /// an operation's qualified name names its parameters' types short, and a member is renamed
    /// only to a name that gives it no sibling's qualified name (overloads stand).
    /// </summary>
    [Collection("TogetherCore")]
    public class ClassPropertyPerformerTests
    {
        public ClassPropertyPerformerTests(StartedCore core)
        {
            if (!(DesignModelAccess.Model is DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
        }

        /// <summary>A project group in a new folder, where the design packages keep their files;
        /// gives the one open before.</summary>
        static IdeHost.FileProjectGroup OpenSolution()
        {
            IdeHost.FileModuleServices modules = (IdeHost.FileModuleServices)ElreviaIDE.ModuleServices;
            IdeHost.FileProjectGroup group = modules.ProjectGroup;
            string folder = Path.Combine(Path.GetTempPath(), "p086-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            modules.ProjectGroup = new IdeHost.FileProjectGroup(Path.Combine(folder, "Design.groupproj"));
            return group;
        }

        /// <summary>
        /// A null node gives the uin "none", for siblings that exist only as mocks with a qualified
        /// name.
        /// </summary>
        static Mock<Entity> EntityOf(IDSElement node, string registrationClass, string name, string qname)
        {
            Mock<UniqueName> uin = new Mock<UniqueName>();
            uin.Setup(n => n.getID()).Returns(-1);
            uin.Setup(n => n.getUin()).Returns(node == null ? "none" : DSUtils.UinHelper.getUin(node));
            Mock<MetaInfo> meta = new Mock<MetaInfo>();
            meta.Setup(m => m.TheRegistrationClass).Returns(registrationClass);
            Mock<Entity> entity = new Mock<Entity>();
            entity.Setup(e => e.getUniqueName()).Returns(uin.Object);
            entity.Setup(e => e.getMetaInfo()).Returns(meta.Object);
            entity.Setup(e => e.getPropertyValue("$name")).Returns(name);
            entity.Setup(e => e.getPropertyValue("$qualified_name")).Returns(qname);
            return entity;
        }

        [Fact]
        public void AnOperationsQualifiedNameNamesItsParametersTypesShort()
        {
            IdeHost.FileProjectGroup group = OpenSolution();
            try
            {
                // The operation move has two parameters, typed System.String and int.
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "P086Shapes", "P086Shapes", "P086Shapes", true);
                IDSDiagramElement shape = package.CreateNode("Class", package);
                shape.setProperty("$name", "Shape");
                IDSDiagramElement move = package.CreateNode("Operation", shape);
                move.setProperty("$name", "move");
                package.CreateNode("Parameter", move).setProperty("$typeName", "System.String");
                package.CreateNode("Parameter", move).setProperty("$typeName", "int");

                IPerformer qname = new OperationQNamePropertyPerformer();
                Entity operation = EntityOf(move, "rc:design:Operation", "move", null).Object;
                // The namespace is dropped from System.String but int is left as written, giving
                // move(String,int) after the class's own qualified name.
                Assert.Equal(DSUtils.UinHelper.getQualifiedName(shape) + ".move(String,int)", qname.Perform(PerformerAction.GET_PROPERTY, operation, "$qualified_name"));
                // The qualified name is derived, so setting it is refused whatever the value.
                Assert.False((bool)qname.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, operation, "$qualified_name", "x", null));
            }
            finally
            {
                ((IdeHost.FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = group;
            }
        }

        [Fact]
        public void AMemberIsRenamedOnlyToANameNoSiblingStandsUnder()
        {
            IdeHost.FileProjectGroup group = OpenSolution();
            try
            {
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "P086Members", "P086Members", "P086Members", true);
                IDSDiagramElement shape = package.CreateNode("Class", package);
                // Owner lists six children; only draw, drawAt and width return it as their parent,
                // so only those three can be renamed here.
                Mock<Entity> owner = new Mock<Entity>();
                Mock<Entity> draw = EntityOf(package.CreateNode("Operation", shape), "rc:design:Operation", "draw", "Shape.draw(String,int)");
                Mock<Entity> drawAt = EntityOf(package.CreateNode("Operation", shape), "rc:design:Operation", "draw", "Shape.draw(Integer)");
                Mock<Entity> move = EntityOf(null, "rc:design:Operation", "move", "Shape.move(String,int)");
                Mock<Entity> width = EntityOf(package.CreateNode("Attribute", shape), "rc:design:Attribute", "width", "Shape.width");
                Mock<Entity> size = EntityOf(null, "rc:design:Attribute", "size", "Shape.size");
                Mock<Entity> note = EntityOf(null, "Note", "height", "Shape.height");
                owner.Setup(o => o.childEntities()).Returns(() => EnumerationConverter.CreateEntityEnumeration(
                    new ArrayList { draw.Object, drawAt.Object, move.Object, width.Object, size.Object, note.Object }));
                foreach (Mock<Entity> member in new[] { draw, drawAt, width })
                    member.Setup(m => m.getParent()).Returns(owner.Object);

                IPerformer operationName = new OperationNamePropertyPerformer();
                // Renaming draw to move would give Shape.move(String,int), which the sibling move
                // already has, so the padded name is refused.
                Assert.False((bool)operationName.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, draw.Object, "$name", " move ", null));
                // drawAt takes one Integer parameter, so as move it becomes Shape.move(Integer);
                // that differs from move(String,int), and the overload is allowed.
                Assert.True((bool)operationName.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, drawAt.Object, "$name", "move", null));
                // A name made only of spaces is refused.
                Assert.False((bool)operationName.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, draw.Object, "$name", " ", null));

                IPerformer attributeName = new AttributeNamePropertyPerformer();
                // Renaming width to size would give Shape.size, which the attribute sibling
                // already has.
                Assert.False((bool)attributeName.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, width.Object, "$name", "size", null));
                // Shape.height belongs to a sibling registered as Note rather than as an
                // attribute, so it does not block the name.
                Assert.True((bool)attributeName.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, width.Object, "$name", "height", null));
                // Keeping its own name is allowed, so width's own qualified name does not count as
                // a clash.
                Assert.True((bool)attributeName.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, width.Object, "$name", "width", null));
            }
            finally
            {
                ((IdeHost.FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = group;
            }
        }
    }
}
