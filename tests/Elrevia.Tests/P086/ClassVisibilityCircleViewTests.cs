/*
 * Calls the class diagram's visibility, circle-view and no-circle-view property performers on
 * nodes in real design storage. EntityOf gives each entity a mock parent whose meta type decides
 * the case, such as a class versus an interface member. InSolution swaps in a project group in a
 * fresh temp folder, hands the test a design package with a name unique to this run, and restores
 * the previous group in finally. Writes go through the performers, and the tests check them both
 * through the performer and directly on the design node.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties;
using Moq;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>
    /// The design class diagram's property performers (086) as 085's launcher calls them, on
    /// design elements (057): a member's visibility reaches its design element unless the member is
    /// an interface's (public, read-only); an interface reference's circle view is present only
    /// while set, as the lollipop action toggles it.
    /// </summary>
    [Collection("TogetherCore")]
    public class ClassVisibilityCircleViewTests
    {
        public ClassVisibilityCircleViewTests(StartedCore core)
        {
            if (!(DesignModelAccess.Model is DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
        }

        /// <summary>
        /// Only the uin and the parent's meta type are set up; everything else on these mocks
        /// returns defaults.
        /// </summary>
        static Entity EntityOf(IDSElement node, string parentMetaType)
        {
            Mock<UniqueName> name = new Mock<UniqueName>();
            name.Setup(n => n.getID()).Returns(-1);
            name.Setup(n => n.getUin()).Returns(DSUtils.UinHelper.getUin(node));
            Mock<MetaInfo> info = new Mock<MetaInfo>();
            info.Setup(i => i.TheMetaType).Returns(parentMetaType);
            Mock<Entity> parent = new Mock<Entity>();
            parent.Setup(p => p.getMetaInfo()).Returns(info.Object);
            Mock<Entity> entity = new Mock<Entity>();
            entity.Setup(e => e.getUniqueName()).Returns(name.Object);
            entity.Setup(e => e.getParent()).Returns(parent.Object);
            return entity.Object;
        }

        static void InSolution(Action<IDSPackage> test)
        {
            IdeHost.FileModuleServices modules = (IdeHost.FileModuleServices)ElreviaIDE.ModuleServices;
            IdeHost.FileProjectGroup group = modules.ProjectGroup;
            string folder = Path.Combine(Path.GetTempPath(), "p086c-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            modules.ProjectGroup = new IdeHost.FileProjectGroup(Path.Combine(folder, "Design.groupproj"));
            try
            {
                // Six hex characters of a GUID keep the package names of separate runs apart.
                string name = "P086Class" + Guid.NewGuid().ToString("N").Substring(0, 6);
                test(DesignModelAccess.Model.CreatePackage(null, name, name, name, true));
            }
            finally
            {
                modules.ProjectGroup = group;
            }
        }

        [Fact]
        public void AMembersVisibilityReachesItsDesignElementButAnInterfacesMemberStaysPublic()
        {
            InSolution(package =>
            {
                IPerformer visibility = new ClassVisibilityPropertyPerformer();
                IDSDiagramElement attribute = package.CreateNode("Attribute", package);
                Entity member = EntityOf(attribute, "mt:design:Class");
                // A fresh attribute has no stored visibility, so the performer returns null rather
                // than a default.
                Assert.Null(visibility.Perform(PerformerAction.GET_PROPERTY, member, "@visibility"));
                // "hidden" is not accepted as a visibility value, while "private" below is.
                Assert.False((bool)visibility.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, member, "@visibility", "hidden", null));
                Assert.True((bool)visibility.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, member, "@visibility", "private", null));
                visibility.Perform(PerformerAction.SET_PROPERTY, member, "@visibility", "private", null);
                // The set reaches the design node itself as the @visibility property.
                Assert.Equal("private", attribute.getProperty("@visibility"));
                Assert.Equal("private", visibility.Perform(PerformerAction.GET_PROPERTY, member, "@visibility"));

                IDSDiagramElement operation = package.CreateNode("Operation", package);
                // The operation is stored as private on purpose, to show that the interface case
                // ignores what is stored.
                operation.setProperty("@visibility", "private");
                Entity interfaceMember = EntityOf(operation, "mt:design:Interface");
                // Under an interface parent the value read back is always "public", whatever the
                // node holds.
                Assert.Equal("public", visibility.Perform(PerformerAction.GET_PROPERTY, interfaceMember, "@visibility"));
                Assert.False((bool)visibility.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, interfaceMember, "@visibility", "protected", null));
            });
        }

        [Fact]
        public void AnInterfacesCircleViewIsPresentOnlyWhileSetAndNeverInsideAClassifier()
        {
            InSolution(package =>
            {
                IPerformer circle = new CircleViewPropertyPerformer();
                IDSDiagramElement node = package.CreateNode("Interface", package);
                Entity reference = EntityOf(node, "mt:design:Namespace");
                // Before anything is set, the circle view is not listed among the property names
                // at all.
                Assert.Empty((ICollection)circle.Perform(PerformerAction.GET_ALL_PROPERTY_NAMES, reference));
                // LollyPopAction sets bool's own strings
                circle.Perform(PerformerAction.SET_PROPERTY, reference, "$circleView", bool.TrueString, null);
                Assert.Equal(new object[] { "$circleView" }, ((ICollection)circle.Perform(PerformerAction.GET_ALL_PROPERTY_NAMES, reference)).Cast<object>().ToArray());
                // The value was set with bool.TrueString ("True"), but it reads back as lowercase
                // "true".
                Assert.Equal("true", circle.Perform(PerformerAction.GET_PROPERTY, reference, "$circleView"));
                circle.Perform(PerformerAction.SET_PROPERTY, reference, "$circleView", bool.FalseString, null);
                // Setting false removes the property from the node rather than storing a false
                // value.
                Assert.Null(node.getProperty("$circleView"));
                Assert.Empty((ICollection)circle.Perform(PerformerAction.GET_ALL_PROPERTY_NAMES, reference));

                // The property is written straight onto the node so that the no-circle performer
                // can be checked against a set value.
                node.setProperty("$circleView", "true");
                IPerformer noCircle = new NoCircleViewPropertyPerformer();
                // The no-circle performer lists no circle view and refuses to set one, even while
                // the node holds it.
                Assert.Empty((ICollection)noCircle.Perform(PerformerAction.GET_ALL_PROPERTY_NAMES, reference));
                Assert.False((bool)noCircle.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, reference, "$circleView", bool.TrueString, null));
            });
        }
    }
}
