using System.Collections.Generic;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Tests.P081;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Xunit;

[assembly: Elrevia.Together.OpenAPI3.ServiceProvider.TogetherPlugin(typeof(Elrevia.Tests.P070.CSharpPlugin))]

namespace Elrevia.Tests.P070
{
    /// <summary>The C# model extension of together-model (IdeHost's Jobs070), loaded as a language plug-in loads it,
    /// with the class diagram's metadata and the model's code helper, which the start's 026 module gives
    /// (the test core's config does not list it).</summary>
    public class CSharpPlugin : Elrevia.Together.OpenAPI3.Extensibility.TogetherPlugin
    {
        public override void OnPreload()
        {
            if (Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper == null)
                new Elrevia.Together.Model3.scihelper.SciHelperImpl();
            // The extension keys its performers on the class diagram's types (mt:Namespace, mt:Class ...), which
            // the start's 026 module gives; this core's packages and classes are of the other test plug-ins'
            // plain metadata, so the child performers are keyed on their metaclasses here.
            var children = new Elrevia.Together.OpenAPI3.ModuleManager.Basics.ModelExtensionProvider("Module.Test.CSharpChildren");
            children.addMetaData(new InterfaceMeta());
            children.addPerformer("ChildEntities", "Package", null, new Elrevia.Together.ModelPerformers.Children.NamespaceChildEntitiesPerformer());
            children.addPerformer("ChildEntities", "Class", null, new Elrevia.Together.ModelPerformers.Children.ClassChildNodesPerformer());
            children.addPerformer("ChildEntities", "Class", null, new Elrevia.Together.ModelPerformers.Children.ClassChildLinksPerformer());
            children.addPerformer("ChildEntities", "Interface", null, new Elrevia.Together.ModelPerformers.Children.InterfaceChildNodesPerformer());
            children.addPerformer("ChildEntities", "Interface", null, new Elrevia.Together.ModelPerformers.Children.InterfaceChildLinksPerformer());
            ExtensionManagerAccess.Manager.Load(new IdeHost.Jobs070.CSharpExtension(), children);
        }
        public override void OnLoad() { }
    }

    /// <summary>An interface's generalizations, which the class diagram's metadata gives as its outgoing links (026's InterfaceData).</summary>
    class InterfaceMeta : Elrevia.Together.OpenAPI3.ModuleManager.Basics.NodeMetaData
    {
        public InterfaceMeta() : base("Interface") { addChild("Generalization Link"); }
    }

    /// <summary>As together-model: a C# project's namespaces, classes, attributes and operations come
    /// into the model through 070's child performers, which 085's model asks for an entity's children.</summary>
    [Collection("TogetherCore")]
    public class ModelListTests
    {
        public ModelListTests(StartedCore core)
        {
            // the design storage that Config/Plugins.config starts with 057 (the test core's config does not list it)
            if (!(Elrevia.Together.DesignModel.DSModel.DesignModelAccess.Model is Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl))
            {
                Elrevia.Together.DesignModel.DSModel.DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
        }

        static void List(Entity entity, string indent, List<string> lines)
        {
            for (EntityEnumeration children = entity.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                Element destination = child is Link ? child.Destination : null;
                lines.Add(indent + child.getUniqueName().getMetaclass() + " " + child.getUniqueName().getName() + (destination == null ? "" : " -> " + destination.getUniqueName().getName()));
                List(child, indent + " ", lines);
            }
        }

        [Fact]
        public void TheModelListsTheProjectsNamespacesClassesAndMembers()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P070-" + System.Guid.NewGuid().ToString("N"), "P070List");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Demo { public class Circle : IShape { int radius; public void Draw() { } } class Disc : Circle { Circle inner; } interface IShape { } interface ISolid : IShape { } }");
            // the code model's start, as the core's package entry runs it (a test before may have replaced its listeners)
            Elrevia.SCI.Initializer.IDERegister();
            IOTAProject otaProject = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sCSharpPersonality);
            ((IdeHost.OTAService)ElreviaIDE.OTAService).Notify(otaProject.FileName, OTAFileNotification.ofnFileOpened);

            // the model read its children before (another test): it reads them again
            ModelAccess.getInstance().updateElement(ModelAccess.getInstance());
            var lines = new List<string>();
            List(ModelAccess.getInstance(), "", lines);
            int project = lines.IndexOf("Project P070List");
            Assert.True(project >= 0, string.Join("; ", lines) + " / code: " + string.Join(", ", System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<Elrevia.SCI.SciProject>(Elrevia.SCI.SciModelAccess.Model.Projects()), p => p.Name)));
            Assert.Equal(" Package Demo", lines[project + 1]);
            Assert.Contains("  Class Circle", lines);
            Assert.Contains("   Attribute radius", lines);
            Assert.Contains("   Operation Draw", lines);
            Assert.Contains("  Interface IShape", lines);
            // its links, as 070's link child performers give them, their ends through its link performers
            Assert.Contains("   Generalization Link Circle -> Circle", lines);
            Assert.Contains("   Association Link inner -> Circle", lines);
            Assert.Contains("   Implementation Link IShape -> IShape", lines);
            Assert.Contains("  Interface ISolid", lines);
            Assert.Equal("   Generalization Link IShape -> IShape", lines[lines.IndexOf("  Interface ISolid") + 1]);
        }

        static Entity Child(Entity parent, string metaclass, string name)
        {
            for (EntityEnumeration children = parent.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == metaclass && child.getUniqueName().getName() == name)
                    return child;
            }
            return null;
        }

        /// <summary>A link's end moved on a diagram (085's setParticipants, through 070's link performers):
        /// the class's base and interface are replaced in the code; a new source that is not the link's class is refused.</summary>
        [Fact]
        public void AGeneralizationAndAnImplementationAreReconnectedInTheCode()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P070-" + System.Guid.NewGuid().ToString("N"), "P070Links");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Code.cs"), "namespace Zoo { class Animal { } class Pet { } class Dog : Animal, ITame { } interface ITame { } interface IWild { } }");
            Elrevia.SCI.Initializer.IDERegister();
            IOTAProject otaProject = IdeHost.Jobs030.OpenProject(folder, OTAIDEPersonalities.sCSharpPersonality);
            ((IdeHost.OTAService)ElreviaIDE.OTAService).Notify(otaProject.FileName, OTAFileNotification.ofnFileOpened);
            ModelAccess.getInstance().updateElement(ModelAccess.getInstance());
            Entity zoo = Child(Child(ModelAccess.getInstance(), "Project", "P070Links"), "Package", "Zoo");
            Entity dog = Child(zoo, "Class", "Dog"), pet = Child(zoo, "Class", "Pet"), wild = Child(zoo, "Interface", "IWild");
            Entity generalization = Child(dog, "Generalization Link", "Animal");
            Entity implementation = Child(dog, "Implementation Link", "ITame");
            var dogCode = (Elrevia.SCI.SciClass)Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper.FindSciElement(dog);

            Assert.False(generalization.canSetParticipants(pet, Child(zoo, "Class", "Animal")));
            Assert.False(implementation.canSetParticipants(pet, wild));
            Assert.True(generalization.setParticipants(dog, pet));
            Assert.Equal("Zoo.Pet", dogCode.ExtendsList.Text);
            Assert.True(implementation.setParticipants(dog, wild));
            Assert.Equal("Zoo.IWild", dogCode.ImplementsList.Text);
        }
    }
}
