// Stands in for the native IDE core: the jobs of the model's XML export (055). The model's
// elements of a C# project come from a language plug-in's model extension, which is not built
// (070's performers wait on their source-model helpers); SourceModelProvider stands in for it and
// shows the projects with model support through their source model (SciModelAccess, 002's C#
// plug-in): a project, its namespaces as packages, their classes, the classes' fields and methods.
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs055
    {
        /// <summary>The language module's model extension: meta data of the model, a project, a
        /// package, a class and its members; the performers that list each one's children and give
        /// its registration class and properties from the source model.</summary>
        public class SourceModelProvider : ModelExtensionProvider
        {
            // A class is the exporter's UML class metaclass, a field a "Field": the plain "Class"
            // and "Attribute" are other plug-ins' (the OCL job's store) in the same core.
            static readonly string[] Metaclasses = { "Model", "Project", "Package", "Class20", "Field", "Operation" };
            static readonly string[] MetaTypes = { null, null, "mt:Namespace", "mt:Class", "mt:Attribute", "mt:Operation" };

            public SourceModelProvider() : base("Module.IdeHost.Source")
            {
                SourcePerformer performer = new SourcePerformer();
                for (int i = 0; i < Metaclasses.Length; i++)
                {
                    addMetaData(new SourceMeta(MetaTypes[i], Metaclasses[i]));
                    addPerformer("GetRegistrationClass", Metaclasses[i], performer);
                    addPerformer("ChildEntities", Metaclasses[i], null, performer);
                    foreach (string property in new string[] { "*", "$name", "$language", "@visibility", "$type", "$ReturnTypeName", "@url", "@__req", "@stereotype", "$generic_parameters" })
                        addPerformer("CProperty", property, Metaclasses[i], performer);
                }
            }
        }

        class SourceMeta : NodeMetaData
        {
            public SourceMeta(string metaType, string metaclass) : base(null, metaType, metaclass, null) { }
        }

        /// <summary>Each entity's unique name is its metaclass and the qualified name of its source
        /// element (a project's name for a project), through which the element is found again.</summary>
        class SourcePerformer : IPerformer
        {
            static readonly Hashtable elements = new Hashtable();

            public object Perform(PerformerAction action, params object[] data)
            {
                if (action == PerformerAction.GET_REGISTRATION_CLASS)
                    return ((Entity)data[0]).getUniqueName().getMetaclass();
                if (action == PerformerAction.GET_REGISTRATION_CLASS_DERIVED)
                    return data[0];
                Entity entity = (Entity)data[0];
                string metaclass = entity.getUniqueName().getMetaclass();
                object element = elements[metaclass + ":" + entity.getUniqueName().getName()];
                if (action == PerformerAction.GET_CHILDREN_PROPERTY)
                    return new UniqueNameDescriptorEnumerator(Children(metaclass, element));
                if (action == PerformerAction.GET_PROPERTY)
                    return Property(element, (string)data[1]);
                // The names of the properties an element has (hasProperty): those with a value.
                if (action == PerformerAction.GET_ALL_PROPERTY_NAMES || action == PerformerAction.PROPERTY_REMOVED)
                {
                    ArrayList names = new ArrayList();
                    if (action == PerformerAction.GET_ALL_PROPERTY_NAMES)
                        foreach (string name in new string[] { "$name", "$language", "$type", "$ReturnTypeName" })
                            if (Property(element, name) != null)
                                names.Add(name);
                    return names;
                }
                // The source model holds no multi-valued properties (links, requirements,
                // stereotypes, generic parameters): their lists are empty.
                if (action == PerformerAction.PROPERTY_GETALL)
                    return Elrevia.Together.OpenAPI3.Model.Utils.Enums.EmptyEnumeration.getPropertyEnumeration();
                return null;
            }

            static ArrayList Children(string metaclass, object element)
            {
                ArrayList children = new ArrayList();
                if (metaclass == "Model")
                {
                    var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
                    ArrayList listed = new ArrayList();
                    foreach (SciProject project in SciModelAccess.Model.Projects())
                        // The IDE's gate and the feature's both hand the project to the source
                        // model; it stands once in the model.
                        if (projects.IsSupported(project.Name) && !listed.Contains(project.Name))
                        {
                            listed.Add(project.Name);
                            Add(children, "Project", project.Name, project);
                        }
                }
                else if (element is SciProject || element is SciNamespace)
                {
                    SciNamespace ns = element is SciProject ? ((SciProject)element).RootNamespace : (SciNamespace)element;
                    foreach (SciNamespace child in ns.Namespaces)
                        Add(children, "Package", child.QualifiedName, child);
                    if (element is SciNamespace)
                        foreach (SciClass cls in ns.Classes)
                            Add(children, "Class20", cls.QualifiedName, cls);
                }
                else if (element is SciClass)
                {
                    foreach (SciField field in ((SciClass)element).Fields)
                        Add(children, "Field", field.QualifiedName, field);
                    foreach (SciMethod method in ((SciClass)element).Methods)
                        Add(children, "Operation", method.QualifiedName, method);
                }
                return children;
            }

            static void Add(ArrayList children, string metaclass, string name, object element)
            {
                elements[metaclass + ":" + name] = element;
                children.Add(new UniqueNameDescriptorAdapter(metaclass, name));
            }

            static string Property(object element, string name)
            {
                if (element == null)
                    return null;
                if (element is SciProject)
                    return name == "$name" ? ((SciProject)element).Name : name == "$language" ? ((SciProject)element).Language : null;
                if (!(element is SciElement))
                    return null;
                if (name == "$name")
                    return ((SciElement)element).Name;
                if (name == "$type" && element is SciField)
                    return ((SciField)element).Type == null ? null : ((SciField)element).Type.ReferenceText;
                if (name == "$ReturnTypeName" && element is SciMethod)
                    return ((SciMethod)element).ReturnType == null ? null : ((SciMethod)element).ReturnType.ReferenceText;
                return null;
            }
        }

        /// <summary>Opens the folder as a C# project, adds model support to it (as together-command
        /// does) and gives the project's entity in the model, or null.</summary>
        public static Entity OpenSupported(string folder)
        {
            Elrevia.Studio.ToolsAPI.IOTAProject opened = Jobs030.OpenProject(folder, Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(opened.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            string name = Path.GetFileNameWithoutExtension(opened.FileName);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));
            // The model reads its children again, as a language's updater has it do when a
            // project gets support.
            Model model = ModelAccess.getInstance();
            model.updateEntity(model);
            for (EntityEnumeration children = model.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getPropertyValue("$name") == name)
                    return child;
            }
            return null;
        }

        /// <summary>folder [file]: opens the folder as a C# project with model support, exports the
        /// project's model through ModelExporter to the file (the folder's
        /// ModelSupport_&lt;name&gt;/&lt;name&gt;.xml when none is given), reads the file back as XML
        /// and lists its elements.</summary>
        public static int Export(string[] args)
        {
            JobsModeling.StartCore(new SourceModelProvider());
            Entity project = OpenSupported(args[0]);
            string name = Path.GetFileName(Path.GetFullPath(args[0]).TrimEnd(Path.DirectorySeparatorChar));
            if (project == null)
            {
                Console.WriteLine("project {0}: not in the model", name);
                return 1;
            }
            string file = args.Length > 1 ? args[1] : Path.Combine(args[0], "ModelSupport_" + name, name + ".xml");
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            // As the export's menu command would run it: the project's model with the default options.
            new Elrevia.Together.XMLExport.ModelExporter(project, new Elrevia.Together.XMLExport.ModelExportOptions(project)).export(file);
            Console.WriteLine("exported: " + file);
            XmlDocument read = new XmlDocument();
            read.Load(file);
            Print(read.DocumentElement, "");
            return 0;
        }

        static void Print(XmlElement element, string indent)
        {
            string name = element.GetAttribute("name");
            Console.WriteLine("{0}{1}{2}{3}{4}", indent, element.Name, name.Length > 0 ? " " + name : "",
                element.HasAttribute("type") ? " : " + element.GetAttribute("type") : "",
                element.HasAttribute("id") ? " (" + element.GetAttribute("id") + ")" : "");
            foreach (XmlNode child in element.ChildNodes)
                if (child is XmlElement)
                    Print((XmlElement)child, indent + "  ");
        }
    }
}


