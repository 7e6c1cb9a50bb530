/*
 * Drives two design property performers through IPerformer.Perform on a use case node, using a
 * mocked Entity whose unique name gives the node's uin. BooleanPropertyPerformer reads false
 * before any set, accepts only true or false as a value, and reads back what SET_PROPERTY wrote.
 * AdvancedPropertyPerformer stores the value under its inner name on the node, answers reads of
 * the outer name from there, and lists the inner name for PROPERTY_REMOVED. Setup and teardown
 * match the dependency tests: the design model is initialized once, and a temp project group is
 * swapped in and then restored.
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
using Moq;
using Xunit;

namespace Elrevia.Tests.P078
{
    /// <summary>
    /// The diagram plug-ins' property performers on 078's PropertyPerformer, as 085's launcher
    /// calls them on a design element (057): a yes/no property takes only "true" or "false"; a
    /// property kept under an inner name is read and written there and the inner name is kept out of
    /// the element's properties.
    /// </summary>
    [Collection("TogetherCore")]
    public class DesignPropertyPerformerTests
    {
        public DesignPropertyPerformerTests(StartedCore core)
        {
            if (!(DesignModelAccess.Model is DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
        }

        [Fact]
        public void ABooleanTakesOnlyTrueOrFalseAndAnInnerNameStaysInternal()
        {
            IdeHost.FileModuleServices modules = (IdeHost.FileModuleServices)ElreviaIDE.ModuleServices;
            IdeHost.FileProjectGroup group = modules.ProjectGroup;
            string folder = Path.Combine(Path.GetTempPath(), "p078-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            modules.ProjectGroup = new IdeHost.FileProjectGroup(Path.Combine(folder, "Design.groupproj"));
            try
            {
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "P078Props", "P078Props", "P078Props", true);
                IDSDiagramElement node = package.CreateNode("Use Case", package);
                Mock<UniqueName> name = new Mock<UniqueName>();
                name.Setup(n => n.getID()).Returns(-780101);
                // getUin returns the node's own uin, which ties the mocked entity to the real node
                // the performers write to.
                name.Setup(n => n.getUin()).Returns(DSUtils.UinHelper.getUin(node));
                Mock<Entity> entity = new Mock<Entity>();
                entity.Setup(e => e.getUniqueName()).Returns(name.Object);

                IPerformer flag = new BooleanPropertyPerformer("$abstract");
                // An unset flag reads as the string false, not as null.
                Assert.Equal("false", flag.Perform(PerformerAction.GET_PROPERTY, entity.Object, "$abstract"));
                // Any text other than true or false, such as yes, is refused.
                Assert.False((bool)flag.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, entity.Object, "$abstract", "yes", null));
                Assert.True((bool)flag.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, entity.Object, "$abstract", "true", null));
                flag.Perform(PerformerAction.SET_PROPERTY, entity.Object, "$abstract", "true", null);
                Assert.Equal("true", flag.Perform(PerformerAction.GET_PROPERTY, entity.Object, "$abstract"));

                IPerformer initial = new AdvancedPropertyPerformer("$InitialValue", "@mod__initialValue");
                // SET_PROPERTY returns the Property it wrote, named by the outer name even though
                // the value sits under the inner one.
                Property set = (Property)initial.Perform(PerformerAction.SET_PROPERTY, entity.Object, "$InitialValue", "42", null);
                Assert.Equal("$InitialValue", set.getName());
                Assert.Equal("42", node.getProperty("@mod__initialValue"));
                // The outer name is not stored on the node itself.
                Assert.Null(node.getProperty("$InitialValue"));
                Assert.Equal("42", initial.Perform(PerformerAction.GET_PROPERTY, entity.Object, "$InitialValue"));
                // PROPERTY_REMOVED returns the inner names to keep out of the element's
                // properties, here only @mod__initialValue.
                Assert.Equal(new[] { "@mod__initialValue" }, initial.Perform(PerformerAction.PROPERTY_REMOVED, entity.Object));
            }
            finally
            {
                modules.ProjectGroup = group;
            }
        }
    }
}
