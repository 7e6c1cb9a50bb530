// Stands in for the native IDE core: the job of the code-model performers (070). The C# language
// support module that registered them (Elrevia.Together.LanguageSupport.CSharp, which 041's
// IntegrationConfig names) is in no folder: the host's model extension registers 070's performers
// as a language module does (DelphiModule, 058), and lists the code model's projects under the model.
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelPerformers.Create;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.SCI;

namespace IdeHost
{
    public static class Jobs070
    {
        class Meta : NodeMetaData
        {
            public Meta(string metaclass, params string[] children) : base(metaclass)
            {
                foreach (string child in children)
                    addChild(child);
            }
        }

        class LinkMeta : LinkMetaData
        {
            public LinkMeta(string metaclass, string registrationClass) : base(metaclass, registrationClass) { }
        }

        /// <summary>The C# model extension: the code model's projects as the model's children
        /// (070's project descriptors), and a class created in a project by 070's CreateClassPerformer.
        /// The code elements' metadata is the class diagram module's (026, loaded in the start), whose
        /// types (mt:Class ...) key the performers, as Jobs026's extension and 058's DelphiModule key them.</summary>
        public class CSharpExtension : ModelExtensionProvider, IPerformer
        {
            public CSharpExtension() : base("Module.IdeHost.CSharp")
            {
                addMetaData(new Meta("Model", "Project"));
                // the links, whose ends the link performers below give
                addMetaData(new Meta("Generalization Link"));
                addMetaData(new Meta("Implementation Link"));
                addMetaData(new Meta("Association Link"));
                // a code class's inheritances, as the class diagram's registration performers name them (the association's is 026's)
                addMetaData(new LinkMeta("Generalization Link", "rc:sc:GeneralizationLink"));
                addMetaData(new LinkMeta("Implementation Link", "rc:sc:ImplementationLink"));
                // what the code model holds: its projects, a project's and a namespace's namespaces and types, a type's
                // members and links (its inheritances and the associations of its fields and properties)
                addPerformer("ChildEntities", "Model", null, new Elrevia.Together.ModelPerformers.Children.ModelChildNodesPerformer());
                addPerformer("ChildEntities", "Project", null, new Elrevia.Together.ModelPerformers.Children.ProjectChildNodesPerformer());
                addPerformer("ChildEntities", "mt:Namespace", null, new Elrevia.Together.ModelPerformers.Children.NamespaceChildEntitiesPerformer());
                addPerformer("ChildEntities", "mt:Class", null, new Elrevia.Together.ModelPerformers.Children.ClassChildNodesPerformer());
                addPerformer("ChildEntities", "mt:Class", null, new Elrevia.Together.ModelPerformers.Children.ClassChildLinksPerformer());
                addPerformer("ChildEntities", "mt:Interface", null, new Elrevia.Together.ModelPerformers.Children.InterfaceChildNodesPerformer());
                addPerformer("ChildEntities", "mt:Enum", null, new Elrevia.Together.ModelPerformers.Children.EnumChildEntitiesPerformer());
                addPerformer("ChildEntities", "mt:Interface", null, new Elrevia.Together.ModelPerformers.Children.InterfaceChildLinksPerformer());
                addPerformer("Create", "mt:Class", "Project", null, null, null, new CreateClassPerformer());
                addPerformer("Create", "mt:Class", "mt:Namespace", null, null, null, new CreateClassPerformer());
                addPerformer("Create", "mt:Attribute", "mt:Class", null, null, null, new CreateAttributePerformer());
                addPerformer("Create", "mt:Operation", "mt:Class", null, null, null, new CreateOperationPerformer());
                addPerformer("CProperty", "$name", "mt:Class", new Elrevia.Together.ModelPerformers.Properties.ClassPropertyPerformer());
                addPerformer("CProperty", "$typeName", "mt:Attribute", new Elrevia.Together.ModelPerformers.Properties.AttributePropertyPerformer());
                addPerformer("CProperty", "$name", "mt:Operation", new Elrevia.Together.ModelPerformers.Properties.OperationPropertyPerformer());
                addPerformer("CProperty", "$profile", "Project", this);
                addPerformer("CProperty", "$isSourceCode", "mf:Classifier", new Elrevia.Together.ModelPerformers.Properties.IsSourcePropertyPerformer());
                // a C# property is an Attribute of 026's rc:Property (type mt:Property): its accessors and short type; an
                // implementation link's ends, the link of the registration class rc:sc:ImplementationLink (no type)
                addPerformer("CProperty", "$Getter", "mt:Property", new Elrevia.Together.ModelPerformers.Properties.PropertyPropertyPerformer());
                addPerformer("CProperty", "$Setter", "mt:Property", new Elrevia.Together.ModelPerformers.Properties.PropertyPropertyPerformer());
                addPerformer("CProperty", "$shortType", "mt:Property", new Elrevia.Together.ModelPerformers.Properties.PropertyPropertyPerformer());
                addPerformer("CProperty", "$Parameters", "mt:Property", new Elrevia.Together.ModelPerformers.Properties.IndexerPropertyPerformer());
                addPerformer("CProperty", "$Supplier", "rc:sc:ImplementationLink", new Elrevia.Together.ModelPerformers.Properties.ImplementationLinkPropertyPerformer());
                addPerformer("CProperty", "$Client", "rc:sc:ImplementationLink", new Elrevia.Together.ModelPerformers.Properties.ImplementationLinkPropertyPerformer());
                // a namespace's folder: the performer listens to the core's notifications, so only an extension made once
                // the core's services stand (as a module's provider is, and together-property's) registers it
                if (Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance != null)
                    addPerformer("CProperty", "$namespaceFolder", "mt:Namespace", new Elrevia.Together.ModelPerformers.Properties.NamespaceFolderPropertyPerformer());
                addPerformer("PostUniqueNameChange", "mt:Namespace", new Elrevia.Together.ModelPerformers.Properties.NamespaceFolderPostUinChangePerformer());
                addPerformer("Delete", "mt:Class", "Project", null, new SciDeletePerformer());
                addPerformer("Delete", "mt:Class", "mt:Namespace", null, new SciDeletePerformer());
                addPerformer("Delete", "mt:Attribute", "mt:Class", null, new SciDeletePerformer());
                addPerformer("PasteElement", "mt:Class", "mt:Namespace", null, new Elrevia.Together.ModelPerformers.CopyPaste.SciPasteNodePerformer());
                addPerformer("PasteElement", "mt:Class", "Project", null, new Elrevia.Together.ModelPerformers.CopyPaste.SciPasteNodePerformer());
                // a link's ends: an association's are the field's class and the class of its type, an inheritance's the inheritor and its base
                addPerformer("Link", "Association Link", new Elrevia.Together.ModelPerformers.Link.AssociationLinkPerformer());
                addPerformer("Link", "mt:sc:AssociationLink", new Elrevia.Together.ModelPerformers.Link.AssociationLinkPerformer());
                addPerformer("Link", "Generalization Link", new Elrevia.Together.ModelPerformers.Link.GeneralizationLinkPerformer());
                addPerformer("Link", "Implementation Link", new Elrevia.Together.ModelPerformers.Link.ImplementationLinkPerformer());
                addPerformer("Link", "rc:sc:GeneralizationLink", new Elrevia.Together.ModelPerformers.Link.GeneralizationLinkPerformer());
                addPerformer("Link", "rc:sc:ImplementationLink", new Elrevia.Together.ModelPerformers.Link.ImplementationLinkPerformer());
                addPerformer("PostMove", "mt:Class", null, new Elrevia.Together.ModelPerformers.CopyPaste.SciPostMovePerformer());
                // the model finds the elements of the code model's uins: a project's ("project:src:name") and a source element's ("source:...")
                addPerformer("FindElement", "project", new Elrevia.Together.ModelPerformers.FindSciProjectPerformer());
                addPerformer("FindElement", "source", new Elrevia.Together.ModelPerformers.FindSciElementPerformer());
            }

            /// <summary>A code project's UML profile, which the class diagram's registration performers read.</summary>
            public object Perform(PerformerAction action, params object[] data)
            {
                return action == PerformerAction.GET_PROPERTY
                    ? SciUtils.GetUmlProfile(SciHelperAccess.SciHelper.FindSciProject((Element)data[0])) : null;
            }
        }

        /// <summary>The code model's changes as the model's delta (070's SciDeltaProvider), attached
        /// when model support is added; together-delta's alone, since together-edit's entities do not
        /// yet outlive the delta of their own transaction.</summary>
        public class CSharpDeltaExtension : ModelExtensionProvider
        {
            public CSharpDeltaExtension() : base("Module.IdeHost.CSharpDelta")
            {
                addDeltaProvider(new Elrevia.Together.ModelPerformers.SciDeltaProvider());
            }
        }

        /// <summary>folder: the folder opened as a C# project; the model's elements under it
        /// (packages, classes, attributes, operations), as 070's child performers read them from
        /// the code model, listed through ModelAccess.</summary>
        public static int ListModel(string[] args)
        {
            JobsModeling.StartCore(new CSharpExtension());
            Jobs077.Open(args, 0);
            int count = List(ModelAccess.getInstance().childEntities(), "");
            return count > 0 ? 0 : 1;
        }

        internal static int List(EntityEnumeration children, string indent)
        {
            int count = 0;
            while (children.hasMoreElements())
            {
                Entity child = children.next();
                count++;
                Element destination = child is Link ? child.Destination : null;
                Console.WriteLine("{0}{1} {2}{3}", indent, child.getUniqueName().getMetaclass(), child.getUniqueName().getName(),
                    destination == null ? "" : " -> " + destination.getUniqueName().getName());
                count += List(child.childEntities(), indent + "  ");
            }
            return count;
        }

        /// <summary>A change to the model run as the views run theirs: through the core's command
        /// processor, inside a model transaction, kept by the undo service.</summary>
        class ModelCommand : Elrevia.Together.OpenAPI3.Commands.IUndoableCommand
        {
            public string Name;
            public Func<Entity> Change;
            public Entity Result;
            public string Description { get { return Name; } }
            public Elrevia.Together.OpenAPI3.Undo.IUndoContext[] GetUndoContexts() { return new Elrevia.Together.OpenAPI3.Undo.IUndoContext[0]; }
            public void Execute() { Result = Change(); }
        }

        static Entity Run(string name, Func<Entity> change)
        {
            var command = new ModelCommand { Name = name, Change = change };
            Elrevia.Together.OpenAPI3.Commands.CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(command);
            return command.Result;
        }

        static Entity Find(Entity parent, string metaclass, string name)
        {
            for (EntityEnumeration children = parent.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == metaclass && child.getUniqueName().getName() == name)
                    return child;
                Entity found = Find(child, metaclass, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void PrintClass(string folder, string name)
        {
            foreach (string file in System.IO.Directory.GetFiles(folder, "*.cs"))
                foreach (string line in System.IO.File.ReadAllLines(file))
                    if (line.Contains("class " + name) || line.Contains(name + ";") || line.Contains(" " + name + "("))
                        Console.WriteLine("  {0}: {1}", System.IO.Path.GetFileName(file), line.Trim());
        }

        /// <summary>folder [class [package]]: the folder opened as a C# project with model support; a class
        /// created in the project, an attribute and an operation added to it, the class renamed, moved to the
        /// given package (a namespace: 070's SciPasteNodePerformer), and the given class deleted, each a command through 070's performers inside a model transaction, then the
        /// last command the undo service kept undone; prints the source lines after each step.</summary>
        public static int Edit(string[] args)
        {
            JobsModeling.StartCore(new CSharpExtension());
            Elrevia.Studio.ToolsAPI.IOTAProject ota = Jobs030.OpenProject(args[0], Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(ota.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = System.IO.Path.GetFileNameWithoutExtension(ota.FileName);
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));
            // the source files open in the editor, as the core announces them: 035's VFS then
            // follows their buffers, whose changes the undo service keeps
            foreach (string file in System.IO.Directory.GetFiles(args[0], "*.cs"))
            {
                Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices.OpenModule(System.IO.Path.GetFullPath(file));
                ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(System.IO.Path.GetFullPath(file), Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            }
            Model model = ModelAccess.getInstance();
            model.updateElement(model);
            Entity project = Find(model, "Project", name);
            if (project == null)
            {
                Console.WriteLine("no project {0} in the model", name);
                return 1;
            }
            Entity created = Run("create class", () => project.createChildEntity("Class", null));
            Console.WriteLine("created: " + (created == null ? "none" : created.getUniqueName().getName()));
            if (created == null)
                return 1;
            string createdName = created.getUniqueName().getName();
            PrintClass(args[0], createdName);
            Entity attribute = Run("add attribute", () => created.createChildEntity("Attribute", null));
            Console.WriteLine("attribute: " + (attribute == null ? "none" : attribute.getUniqueName().getName() + " in " + createdName));
            if (attribute != null)
            {
                PrintClass(args[0], attribute.getUniqueName().getName());
                Run("attribute type", () => { attribute.setPropertyValue("$typeName", "string", null); return attribute; });
                Console.WriteLine("attribute type: {0} is {1}", attribute.getUniqueName().getName(), attribute.getPropertyValue("$typeName"));
                PrintClass(args[0], attribute.getUniqueName().getName());
            }
            Entity operation = Run("add operation", () => created.createChildEntity("Operation", null));
            Console.WriteLine("operation: " + (operation == null ? "none" : operation.getUniqueName().getName() + " in " + createdName));
            if (operation != null)
            {
                PrintClass(args[0], operation.getUniqueName().getName());
                string operationName = operation.getUniqueName().getName() + "Renamed";
                Run("rename operation", () => { operation.setPropertyValue("$name", operationName, null); return operation; });
                Console.WriteLine("operation renamed: {0}", operation.getUniqueName().getName());
                PrintClass(args[0], operationName);
            }
            string newName = createdName + "Renamed";
            Run("rename class", () => { created.setPropertyValue("$name", newName, null); return created; });
            Console.WriteLine("renamed: {0} -> {1}", createdName, created.getUniqueName().getName());
            PrintClass(args[0], newName);
            Entity package = args.Length > 2 ? Find(project, "Package", args[2]) : null;
            if (package != null)
            {
                // the package open in the model view, as where a class is dragged to
                var held = new System.Collections.Generic.List<string>();
                for (EntityEnumeration children = package.childEntities(); children.hasMoreElements(); )
                    held.Add(children.next().getUniqueName().getName());
                Console.WriteLine("{0} holds: {1}", args[2], string.Join(", ", held));
                Run("move class", () => ModelAccess.getInstance().getCopyHelper().MoveTo(created, package, null) as Entity);
                Entity parent = created.getParent();
                Console.WriteLine("moved: {0} -> {1}", created.getUniqueName().getName(), parent == null ? "none" : parent.getUniqueName().getName());
                PrintClass(args[0], newName);
            }
            Entity doomed = args.Length > 1 ? Find(project, "Class", args[1]) : null;
            if (doomed != null)
            {
                Run("delete class", () => { doomed.delete(); return doomed; });
                Console.WriteLine("deleted: {0} {1}", args[1], doomed.isDeleted() ? "(gone from the model)" : "(still in the model)");
                PrintClass(args[0], args[1]);
            }
            // The model view's Undo: the undo service keeps the files that a command added,
            // removed or renamed in the supported project (041's SciUndoProvider).
            var undo = (Elrevia.Together.InternalAPI.Undo.IUndoService)Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(Elrevia.Together.InternalAPI.Undo.IUndoService));
            Elrevia.Together.InternalAPI.Undo.IUndoManager manager = undo.GetUndoManager(Elrevia.Together.InternalAPI.Util.Undo.UndoContext.ModelViewContext);
            Console.WriteLine("undo: " + (manager.CanUndo() ? manager.GetUndoUnits()[0].Description : "nothing to undo"));
            if (manager.CanUndo())
            {
                string[] before = System.IO.Directory.GetFiles(args[0], "*.cs");
                manager.Undo();
                foreach (string file in before)
                    if (!System.IO.File.Exists(file))
                        Console.WriteLine("after undo: {0} removed", System.IO.Path.GetFileName(file));
            }
            return 0;
        }

        /// <summary>folder name: the folder opened as a C# project with model support (which attaches
        /// 070's SciDeltaProvider); a class of the given name added on disk to its first source file, in
        /// the file's first namespace (or the global one), the file's module told that it changed, as
        /// the editor's buffer tells it; at the end of the
        /// next model transaction the code model's change reaches the model as a delta; prints the
        /// model's events and whether the class is in the model.</summary>
        public static int Delta(string[] args)
        {
            JobsModeling.StartCore(new CSharpExtension(), new CSharpDeltaExtension());
            Elrevia.Studio.ToolsAPI.IOTAProject ota = Jobs030.OpenProject(args[0], Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(ota.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = System.IO.Path.GetFileNameWithoutExtension(ota.FileName);
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));
            string file = System.IO.Path.GetFullPath(System.IO.Directory.GetFiles(args[0], "*.cs")[0]);
            Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices.OpenModule(file);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(file, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            Model model = ModelAccess.getInstance();
            model.updateElement(model);
            Entity project = Find(model, "Project", name);
            if (project == null)
            {
                Console.WriteLine("no project {0} in the model", name);
                return 1;
            }
            Console.WriteLine("before: " + (Find(project, "Class", args[1]) == null ? "not in the model" : "in the model"));
            // the class goes where the file's classes are: into its first namespace, or the global one
            string ns = System.Text.RegularExpressions.Regex.Match(System.IO.File.ReadAllText(file), @"^\s*namespace\s+([\w.]+)", System.Text.RegularExpressions.RegexOptions.Multiline).Groups[1].Value;
            System.IO.File.AppendAllText(file, ns.Length > 0 ? "\nnamespace " + ns + " { public class " + args[1] + " { } }\n" : "\npublic class " + args[1] + " { }\n");
            ((FileModule)Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices.FindModule(file)).OnModified();
            Elrevia.Together.OpenAPI3.Notify.NotificationDispatcher.Instance.SubscribeToCategory(Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Model, new PrintingListener());
            Elrevia.Together.OpenAPI3.Notify.NotificationDispatcher.Instance.SubscribeToCategory(Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Model, new DeltaListener());
            Run("update", () => project);
            // the class by its code model uin, as the model finds it (070's FindSciElementPerformer)
            SciClass code = SciHelperAccess.SciHelper.FindSciProject(project).FindClass(ns.Length > 0 ? ns + "." + args[1] : args[1]);
            Element added = code == null ? null : model.findElement(SciHelperAccess.SciHelper.getUin(code));
            Console.WriteLine("after: " + (added == null ? "not in the model" : "in the model: " + added.getUniqueName().getUin()
                + " in " + added.getParent().getUniqueName().getName()));
            return added == null ? 1 : 0;
        }

        /// <summary>The transaction's delta when the model tells the views to refresh, as the model
        /// view reads it.</summary>
        class DeltaListener : Elrevia.Together.OpenAPI3.Notify.INotificationListener
        {
            public string Id { get { return "IdeHost.Delta"; } }
            public void Notify(Elrevia.Together.OpenAPI3.Notify.NotificationEventArgs args)
            {
                if (!Elrevia.Together.OpenAPI3.Notify.MODEL_EVENTS.REFRESH_MODELTREE_VIEWS.Equals(args.Message))
                    return;
                ModelDelta delta = ModelAccess.getInstance().getModelDelta();
                PrintIds("new", delta.getNewElements());
                PrintIds("changed", delta.getChangedElements());
                PrintIds("deleted", delta.getDeletedElements());
            }
        }

        static void PrintIds(string kind, Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator ids)
        {
            ids.Reset();
            while (ids.MoveNext())
            {
                Element element = ModelAccess.getInstance().findElement(ids.CurrentId);
                Console.WriteLine("delta {0}: {1}", kind, element == null ? "#" + ids.CurrentId : element.getUniqueName().getMetaclass() + " " + element.getUniqueName().getUin());
            }
        }

        /// <summary>folder: the folder opened as a C# project; the model lists it, and a class is
        /// created in it through 070's CreateClassPerformer, which adds it to the project's code
        /// through the code model; prints the new class and the file that holds it.</summary>
        public static int CreateClass(string[] args)
        {
            JobsModeling.StartCore(new CSharpExtension());
            Jobs077.Open(args, 0);
            Model model = ModelAccess.getInstance();
            Entity project = null;
            for (EntityEnumeration children = model.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                Console.WriteLine("model child: {0} {1}", child.getUniqueName().getMetaclass(), child.getUniqueName().getName());
                if (child.getUniqueName().getMetaclass() == "Project")
                    project = child;
            }
            if (project == null)
                return 1;
            string[] before = System.IO.Directory.GetFiles(args[0], "*.cs");
            Entity created = project.createChildEntity("Class", null);
            Console.WriteLine("created: " + (created == null ? "none" : created.getUniqueName().getMetaclass() + " " + created.getUniqueName().getName()));
            SciElement element = created == null ? null : SciHelperAccess.SciHelper.FindSciElement(created);
            if (element != null)
                Console.WriteLine("code: {0} {1} in {2}", element.Kind, element.QualifiedName, element.ContainingFile == null ? "no file" : System.IO.Path.GetFileName(element.ContainingFile.Name));
            // The code model writes the new class to a file of its own.
            foreach (string file in System.IO.Directory.GetFiles(args[0], "*.cs"))
                if (Array.IndexOf(before, file) < 0)
                    Console.WriteLine("new file: {0}: {1}", System.IO.Path.GetFileName(file), System.IO.File.ReadAllText(file).Trim().Replace("\n", " "));
            return created == null ? 1 : 0;
        }

        /// <summary>folder metaclass name name[=value] ...: the folder opened as a C# project with model support, as
        /// together-edit opens it; properties of the project's first element of that metaclass and name read, or set
        /// in a command and read again, through 070's property performers; prints the values and the element's source line.</summary>
        public static int Property(string[] args)
        {
            // JobsModeling.StartCore's steps, with the extension made once the core's services stand
            Elrevia.Studio.Together.Register.IDERegister();
            Elrevia.Together.OpenAPI3.ModuleManager.ExtensionManagerAccess.Manager.Load(new CSharpExtension());
            typeof(Elrevia.Studio.Together.Register).GetMethod("go", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
            Elrevia.Together.OpenAPI3.Notify.NotificationDispatcher.Instance.SendNotification(new Elrevia.Together.OpenAPI3.Notify.NotificationEventArgs(
                Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Support, Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.STARTUP_COMPLETE, null));
            Elrevia.Studio.ToolsAPI.IOTAProject ota = Jobs030.OpenProject(args[0], Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(ota.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = System.IO.Path.GetFileNameWithoutExtension(ota.FileName);
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));
            Model model = ModelAccess.getInstance();
            model.updateElement(model);
            Entity project = Find(model, "Project", name);
            Entity member = project == null ? null : Find(project, args[1], args[2]);
            if (member == null)
            {
                Console.WriteLine("no {0} {1} in the model", args[1], args[2]);
                return 1;
            }
            for (int i = 3; i < args.Length; i++)
            {
                string[] pair = args[i].Split(new[] { '=' }, 2);
                if (pair.Length > 1)
                    Run("set " + pair[0], () => { member.setPropertyValue(pair[0], pair[1], null); return member; });
                Console.WriteLine("{0}: {1}", pair[0], member.getPropertyValue(pair[0]));
            }
            foreach (string file in System.IO.Directory.GetFiles(args[0], "*.cs"))
                foreach (string line in System.IO.File.ReadAllLines(file))
                    if (line.Contains(" " + args[2] + " {"))
                        Console.WriteLine("{0}: {1}", System.IO.Path.GetFileName(file), line.Trim());
            return 0;
        }
    }
}
