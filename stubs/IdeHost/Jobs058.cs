// Stands in for the native IDE core: the Pascal class diagram job (058's performers on 070's, over 060's
// code model). 058's DelphiModule loads through the plug-in start (Config/Plugins.config): its
// metadata, child, create and property performers, its action, property and diagram providers; the
// job runs through them. With the class diagram module (026) and the host's code-model part of Jobs026.
using System;
using System.IO;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs058
    {
        /// <summary>folder: the folder (a copy of examples/Pascal) opened as a Delphi project with model
        /// support, the Delphi module loaded by the start; its units and classes listed through the
        /// module's child performers (058's and 070's), each with its registration class; a property and
        /// a constructor asked of the first class through 058's create performers; the property's
        /// properties in the property browser (the module's property provider), one edited (default
        /// $name=Radius); the viewmaps of the module's diagram provider; the source lines that changed.</summary>
        public static int Pascal(string[] args)
        {
            Elrevia.Studio.Together.Register.IDERegister();
            ExtensionManagerAccess.Manager.Load(new Jobs026.CSharpExtension());
            typeof(Elrevia.Studio.Together.Register).GetMethod("go", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
            var files = new System.Collections.Generic.Dictionary<string, string[]>();
            foreach (string file in Directory.GetFiles(args[0], "*.pas"))
                files[file] = File.ReadAllLines(file);
            Elrevia.Studio.ToolsAPI.IOTAProject ota = Jobs030.OpenProject(args[0], Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sDelphiPersonality, false);
            // its symbol manager, the parse manager of 060's plug-in, from 037's module handler (as sci-list)
            ((FileModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices).Announce(ota);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(ota.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = Path.GetFileNameWithoutExtension(ota.FileName);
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
            Console.WriteLine("project: {0} ({1})", name, project == null ? "not in the model" : project.getPropertyValue("$language"));
            if (project == null)
                return 1;
            Entity type = List(project, "  ", null);
            if (type != null)
            {
                Entity property = Print("property", type.createChildEntity("rc:Property", null));
                Print("constructor", type.createChildEntity("rc:Constructor", null));
                if (property != null)
                    Inspect(property, args.Length > 1 ? args[1] : "$name=Radius");
            }
            // the viewmaps of the module's diagram provider, as the start loaded it
            for (System.Collections.IEnumerator providers = ExtensionManagerAccess.Manager.GetLoadedExtensions(ExtensionProviderType.DIAGRAM); providers.MoveNext(); )
                if (providers.Current.GetType().FullName == "Elrevia.Together.LanguageSupport.Delphi.Diagram.DiagramProvider")
                    foreach (Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider.IRegistryItemDescriptor viewmap in ((DiagramExtensionProvider)providers.Current).Viewmaps)
                        Console.WriteLine("viewmap {0}: {1}", viewmap.getDescriptor(0), viewmap.RegistryItem.GetType().Name);
            foreach (string file in Directory.GetFiles(args[0], "*.pas"))
            {
                string[] before;
                files.TryGetValue(file, out before);
                foreach (string line in File.ReadAllLines(file))
                    if (before == null || Array.IndexOf(before, line) < 0)
                        Console.WriteLine("  {0}: {1}", Path.GetFileName(file), line.Trim());
            }
            return 0;
        }

        /// <summary>The property browser's properties of an element (081's property manager over 058's
        /// property provider); the one edit (name=value) set through its inspector property as the
        /// browser sets a value, asked first.</summary>
        static void Inspect(Entity entity, string edit)
        {
            string editName = edit.Substring(0, edit.IndexOf('=')), editValue = edit.Substring(edit.IndexOf('=') + 1);
            Elrevia.Together.OpenAPI3.Inspector.IInspectableObject inspected =
                Elrevia.Together.OpenAPI3.Inspector.PropertyManagerAccess.PropertyManager.GetInspectableObject(entity.getUniqueName().getID());
            foreach (Elrevia.Together.OpenAPI3.Inspector.IProperty property in inspected.GetProperties())
            {
                string name = ((Elrevia.Together.OpenAPI3.Inspector.Basics.InspectorProperty)property).PropertyName;
                if (name == null)
                    continue; // a group of child properties (custom properties), no model property of its own
                if (name == editName)
                    try
                    {
                        if (entity.canSetPropertyValue(name, editValue))
                            property.Value = editValue;
                    }
                    catch (VetoException) { Console.WriteLine("{0}={1}: refused", name, editValue); }
                Console.WriteLine("  property {0}: {1}", name, entity.getPropertyValue(name));
            }
        }

        /// <summary>The elements under an entity, each with its registration class; gives the first class.</summary>
        static Entity List(Entity parent, string indent, Entity first)
        {
            for (EntityEnumeration children = parent.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                Console.WriteLine("{0}{1} {2} ({3})", indent, child.getUniqueName().getMetaclass(), child.getUniqueName().getName(),
                    child.getPropertyValue("$registrationClass"));
                if (first == null && child.getPropertyValue("$registrationClass") == "rc:Class")
                    first = child;
                first = List(child, indent + "  ", first);
            }
            return first;
        }

        static Entity Print(string what, Entity entity)
        {
            Console.WriteLine("{0}: {1}", what, entity == null ? "none"
                : entity.getUniqueName().getMetaclass() + " " + entity.getUniqueName().getName() + " (" + entity.getPropertyValue("$registrationClass") + ")");
            return entity;
        }
    }
}
