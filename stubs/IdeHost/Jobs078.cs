// Stands in for the native IDE core: the job of the model's basic performers (078). A language
// plug-in's model extension keeps packages in a project under the model (as the program's model
// holds them: the class diagram's namespaces read their project); their name is served by a property
// performer on 078's BasicPropertyPerformer, and 078's post performers hear what the model did.
using System;
using System.Collections;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs078
    {
        class Meta : NodeMetaData { public Meta(string metaclass) : base(metaclass) { } }

        /// <summary>The plug-in's model extension: a project under the model and packages in it,
        /// created (LINK, FIND_UIN_ENTRY) and listed by its store, their $name by NameProperty, and the post
        /// performers of a created package and of a set property.</summary>
        public class PackageExtension : ModelExtensionProvider, IPerformer
        {
            public ArrayList Packages = new ArrayList();
            public string Name = "package";
            public ArrayList Heard = new ArrayList();
            readonly ArrayList projects = new ArrayList { new UniqueNameDescriptorAdapter("Project", "IdeHost") };

            public PackageExtension(string group) : base(group)
            {
                addMetaData(new Meta("Model"));
                addMetaData(new Meta("Project"));
                addMetaData(new Meta("Package"));
                addPerformer("Create", "Package", "Project", null, null, null, this);
                addPerformer("ChildEntities", "Model", null, this);
                addPerformer("ChildEntities", "Project", null, this);
                addPerformer("CProperty", "$name", "Package", new NameProperty(this));
                addPerformer("CProperty", "$name", "Project", new NameProperty(this));
                addPerformer("PostCreate", "Package", "Project", null, new CreateListener(this));
                addPerformer("PostProperty", "$name", "Package", new PropertyListener(this));
            }

            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                        return true;
                    case PerformerAction.FIND_UIN_ENTRY:
                        Packages.Add(new UniqueNameDescriptorAdapter("Package", Name));
                        return Packages[Packages.Count - 1];
                    case PerformerAction.GET_CHILDREN_PROPERTY:
                        return new UniqueNameDescriptorEnumerator(data[0] is Model ? projects : Packages);
                }
                return null;
            }
        }

        /// <summary>The project under the model that holds a store's packages.</summary>
        internal static Entity Project()
        {
            for (EntityEnumeration children = ModelAccess.getInstance().childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == "Project") return child;
            }
            return null;
        }

        /// <summary>A package's $name: read from its unique name, set on a name that is not blank.</summary>
        class NameProperty : BasicPropertyPerformer
        {
            PackageExtension store;
            public NameProperty(PackageExtension store) { this.store = store; }
            protected override string GetValue(Element element, string propName)
            {
                return element.getUniqueName().getName();
            }
            protected override ICollection PropertyNames(Element element)
            {
                return new string[] { "$name" };
            }
            protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
            {
                return propValue != null && propValue.Trim().Length > 0;
            }
            protected override Property SetValue(Element element, string propName, string propValue, Element template)
            {
                for (int i = 0; i < store.Packages.Count; i++)
                    if (((UniqueNameDescriptor)store.Packages[i]).getName() == element.getUniqueName().getName())
                        store.Packages[i] = new UniqueNameDescriptorAdapter("Package", propValue);
                return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propName, propValue, element);
            }
        }

        class CreateListener : BasicPostCreatePerformer
        {
            PackageExtension store;
            public CreateListener(PackageExtension store) { this.store = store; }
            protected override void PostCreate(Entity parent, Entity child, Entity template)
            {
                store.Heard.Add(string.Format("post create: {0} {1} in {2}", child.getUniqueName().getMetaclass(), child.getUniqueName().getName(), parent.getUniqueName().getMetaclass()));
            }
        }

        class PropertyListener : BasicPostPropertyPerformer
        {
            PackageExtension store;
            public PropertyListener(PackageExtension store) { this.store = store; }
            protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
            {
                store.Heard.Add(string.Format("post property: {0} {1} -> {2}", propName, oldValue, newValue));
            }
        }

        /// <summary>name [new-name]: a package created in the project and renamed through the
        /// plug-in's performers, inside model transactions; prints what the post performers heard
        /// and the project's children.</summary>
        public static int Performers(string[] args)
        {
            var extension = new PackageExtension("Module.IdeHost");
            extension.Name = args.Length > 0 ? args[0] : "package";
            JobsModeling.StartCore(extension);
            Entity project = Project();
            Entity package = project.createChildEntity("Package", null);
            Console.WriteLine("created: " + (package == null ? "none" : package.getUniqueName().getName()));
            if (package != null && args.Length > 1)
            {
                Property name = package.setPropertyValue("$name", args[1], null);
                Console.WriteLine("renamed: " + (name == null ? "refused" : name.getValue()));
            }
            foreach (string heard in extension.Heard)
                Console.WriteLine(heard);
            for (EntityEnumeration children = project.childEntities(); children.hasMoreElements(); )
                Console.WriteLine("project child: " + children.next().getUniqueName().getName());
            return 0;
        }
    }
}
