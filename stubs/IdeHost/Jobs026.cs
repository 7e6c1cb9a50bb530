// Stands in for the native IDE core: the class diagram's job (026 on 070's code-model performers).
// The class diagram module (026's DiagramModule) waits for its action and property providers, so
// the job loads the model providers that its OnPreload and OnLoad load, beside the host's C#
// extension, which stands in for the C# language module as Jobs070's does, keyed by the class
// diagram's metadata (mt:Class ...) as 058's DelphiModule keys a language's performers.
using System;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelPerformers.Create;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.DiagramClass.ModelPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace IdeHost
{
    public static class Jobs026
    {
        class ModelData : NodeMetaData
        {
            public ModelData() : base("Model") { addChild("Project"); }
        }

        /// <summary>The C# language module's part that the job needs: the code model's projects,
        /// namespaces and classes as the model's children, classes, attributes and operations
        /// created and a class renamed by 070's performers, and a code project's UML profile.</summary>
        public class CSharpExtension : ModelExtensionProvider, IPerformer
        {
            readonly Jobs070.CSharpExtension projects = new Jobs070.CSharpExtension();

            public CSharpExtension() : base("Module.IdeHost.CSharpClassDiagram")
            {
                addMetaData(new ModelData());
                addPerformer("ChildEntities", "Model", null, new Elrevia.Together.ModelPerformers.Children.ModelChildNodesPerformer());
                addPerformer("ChildEntities", "Project", null, new Elrevia.Together.ModelPerformers.Children.ProjectChildNodesPerformer());
                addPerformer("ChildEntities", "mt:Namespace", null, new Elrevia.Together.ModelPerformers.Children.NamespaceChildEntitiesPerformer());
                addPerformer("ChildEntities", "mt:Class", null, new Elrevia.Together.ModelPerformers.Children.ClassChildNodesPerformer());
                addPerformer("Create", "mt:Class", "Project", null, null, null, new CreateClassPerformer());
                addPerformer("Create", "mt:Class", "mt:Namespace", null, null, null, new CreateClassPerformer());
                addPerformer("Create", "mt:Attribute", "mt:Class", null, null, null, new CreateAttributePerformer());
                addPerformer("Create", "mt:Operation", "mt:Class", null, null, null, new CreateOperationPerformer());
                addPerformer("CProperty", "$name", "mt:Class", new Elrevia.Together.ModelPerformers.Properties.ClassPropertyPerformer());
                addPerformer("CProperty", "$profile", "Project", this);
                addPerformer("CProperty", "$isSourceCode", "mf:Classifier", new Elrevia.Together.ModelPerformers.Properties.IsSourcePropertyPerformer());
                addPerformer("FindElement", "project", new Elrevia.Together.ModelPerformers.FindSciProjectPerformer());
                addPerformer("FindElement", "source", new Elrevia.Together.ModelPerformers.FindSciElementPerformer());
            }

            public object Perform(PerformerAction action, params object[] data)
            {
                return action == PerformerAction.GET_PROPERTY
                    ? SciUtils.GetUmlProfile(SciHelperAccess.SciHelper.FindSciProject((Element)data[0])) : null;
            }
        }

        /// <summary>folder: the folder opened as a C# project with model support and the class
        /// diagram's model providers loaded; the project's code elements listed; two classes created in the project, an attribute and
        /// an operation added to the first, the first renamed through its name property and an
        /// association drawn from it to the second (070's CreateAssociationLinkPerformer adds the
        /// field that holds it); prints each element's registration class, as the class diagram's
        /// registration performers give it, and the source lines.</summary>
        public static int ClassDiagram(string[] args)
        {
            // the class diagram's metadata first, as the module's preload loads it ahead of the performers
            JobsModeling.StartCore(new MDModelExtensionsProvider("Module.Diagram.Class"),
                new CSharpExtension(), new ModelExtensionsProvider("Module.Diagram.Class"));
            Elrevia.Studio.ToolsAPI.IOTAProject ota = Jobs030.OpenProject(args[0], Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(ota.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = System.IO.Path.GetFileNameWithoutExtension(ota.FileName);
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));
            Model model = ModelAccess.getInstance();
            model.updateElement(model);
            Entity project = null;
            for (EntityEnumeration children = model.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == "Project" && child.getUniqueName().getName() == name)
                    project = child;
            }
            if (project == null)
            {
                Console.WriteLine("no project {0} in the model", name);
                return 1;
            }
            Console.WriteLine("project: {0} ({1})", name, project.getPropertyValue("$profile"));
            List(project, "  ");
            Entity first = Print("class", project.createChildEntity("Class", null));
            Entity second = Print("class", project.createChildEntity("Class", null));
            if (first == null || second == null)
                return 1;
            Print("attribute", first.createChildEntity("Attribute", null));
            Print("operation", first.createChildEntity("Operation", null));
            string newName = first.getUniqueName().getName() + "Renamed";
            first.setPropertyValue("$name", newName, null);
            Console.WriteLine("renamed: {0}", first.getUniqueName().getName());
            Entity template = null;
            TemplateHelper.CreateTemplateForLink(ref template, first, second);
            Print("association", first.createChildEntity("Association Link", template));
            foreach (string file in System.IO.Directory.GetFiles(args[0], "*.cs"))
                foreach (string line in System.IO.File.ReadAllLines(file))
                    if (line.Contains(newName) || line.Contains(second.getUniqueName().getName()) || line.Contains("Field"))
                        Console.WriteLine("  {0}: {1}", System.IO.Path.GetFileName(file), line.Trim());
            return 0;
        }

        /// <summary>The code elements under an entity, each with its registration class.</summary>
        static void List(Entity parent, string indent)
        {
            for (EntityEnumeration children = parent.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                Console.WriteLine("{0}{1} {2} ({3})", indent, child.getUniqueName().getMetaclass(), child.getUniqueName().getName(),
                    child.getPropertyValue("$registrationClass"));
                List(child, indent + "  ");
            }
        }

        static Entity Print(string what, Entity entity)
        {
            Console.WriteLine("{0}: {1}", what, entity == null ? "none"
                : entity.getUniqueName().getMetaclass() + " " + entity.getUniqueName().getName() + " (" + entity.getPropertyValue("$registrationClass") + ")");
            return entity;
        }
    }
}
