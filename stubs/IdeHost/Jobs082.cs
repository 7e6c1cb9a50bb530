// Stands in for the native IDE core: the job of hyperlinks (082). The diagram jobs' plug-in gives
// packages and a project's diagram; its elements keep their links in the multi-valued "@url"
// property (a property performer on 078's base, as 070's multi-tag performer keeps them in the
// source); 082's HyperlinkManager, which its module makes, links, lists and follows them. The
// rename job links two classes of a C# project (070's performers, the links kept in their source
// by the module's performers) and renames one.
using System;
using System.Collections;
using Elrevia.Together.HyperLinks;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs082
    {
        /// <summary>The links of each element, by its uin: added, listed, each a property.</summary>
        class UrlProperty : BasicPropertyPerformer
        {
            Hashtable urls = new Hashtable();
            ArrayList Of(Element element)
            {
                string uin = element.getUniqueName().getUin();
                if (urls[uin] == null) urls[uin] = new ArrayList();
                return (ArrayList)urls[uin];
            }
            protected override PropertyEnumeration Properties(Element element, string propName)
            {
                ArrayList properties = new ArrayList();
                foreach (string url in Of(element))
                    properties.Add(new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter("@url", url, element));
                return EnumerationConverter.CreatePropertyEnumeration(properties);
            }
            protected override bool CanAddProperty(Element element, string propName, string propValue) { return propValue != null; }
            protected override Property AddProperty(Element element, string propName, string propValue)
            {
                Of(element).Add(propValue);
                return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propName, propValue, element);
            }
        }

        static void List(IHyperlinkManager manager, Element element, string when)
        {
            for (IUrlItemEnumeration links = manager.GetHyperlinks(element); links.hasMoreElements(); )
            {
                IUrlItem link = links.next();
                Console.WriteLine("{0} {1}: {2} {3} ({4})", when, element.getPropertyValue("$name"), link.Type, link.Text, link.Url);
            }
        }

        /// <summary>name [address]: a package of this name in a project's diagram, linked to the
        /// diagram and to the address; the links listed, the diagram's link followed (the diagram
        /// opened).</summary>
        public static int Hyperlinks(string[] args)
        {
            if (args.Length < 1) { Console.WriteLine("usage: together-hyperlinks name [address]"); return 1; }
            string address = args.Length > 1 ? args[1] : "http://localhost/docs/index.html";
            var links = new ModelExtensionProvider("Module.IdeHost.HyperLinks");
            var property = new UrlProperty();
            links.addPerformer("CProperty", "@url", "Package", property);
            links.addPerformer("CProperty", "@url", "Diagram", property);
            ReferenceCollection diagram = Jobs043.StartDiagramProject(new[] { args[0] }, links);
            // made by the hyperlinks' module (HyperlinkModule) at its load
            IHyperlinkManager manager = HyperlinkManagerAccess.HyperlinkManager;
            Entity package = null;
            for (EntityEnumeration children = Jobs078.Project().childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == "Package") package = child;
            }
            manager.AddHyperlink(package, manager.CreateUrlItem(diagram).Url);
            manager.AddHyperlink(package, address);
            List(manager, package, "link of");
            for (IUrlItemEnumeration items = manager.GetHyperlinks(package); items.hasMoreElements(); )
            {
                IUrlItem item = items.next();
                if (item.Type != UrlType.ELEMENT) continue;
                item.GoTo(ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramContextMenu, package));
                var opened = Jobs043.OpenedDiagram(diagram);
                Console.WriteLine("followed {0}: {1}", item.Text, opened == null ? "nothing opened" : "diagram opened, " + opened.Elements.Count + " elements");
            }
            return 0;
        }

        /// <summary>The C# extension (070's performers) whose classes are of the source
        /// classifiers' family, which the hyperlinks' module names its performers by.</summary>
        class LinkedCSharp : Jobs070.CSharpExtension
        {
            class FamilyMeta : NodeMetaData
            {
                readonly string family;
                public FamilyMeta(string metaclass, string family, params string[] children) : base(metaclass)
                {
                    this.family = family;
                    foreach (string child in children)
                        addChild(child);
                }
                public override string TheMetaFamily { get { return family; } }
            }

            public LinkedCSharp()
            {
                addMetaData(new FamilyMeta("Class", Elrevia.Together.OpenAPI3.Model.Elements.MetaFamily.SC_CLASSIFIER, "Class", "Interface", "Attribute", "Operation"));
            }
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

        /// <summary>folder class other new-name: the folder opened as a C# project; the class
        /// linked to the other (both keep the link, in their source's doc comments); the other
        /// renamed through the model; the links listed before and after, and the source's link
        /// tags.</summary>
        public static int Rename(string[] args)
        {
            if (args.Length < 4) { Console.WriteLine("usage: together-hyperlink-rename folder class other new-name"); return 1; }
            JobsModeling.StartCore(new LinkedCSharp());
            Jobs077.Open(new[] { args[0] }, 0);
            Model model = ModelAccess.getInstance();
            Entity from = Find(model, "Class", args[1]), to = Find(model, "Class", args[2]);
            if (from == null || to == null) { Console.WriteLine("no classes {0} and {1}", args[1], args[2]); return 1; }
            IHyperlinkManager manager = HyperlinkManagerAccess.HyperlinkManager;
            manager.AddHyperlink(from, manager.CreateUrlItem(to).Url);
            List(manager, from, "link of");
            List(manager, to, "link of");
            to.setPropertyValue("$name", args[3], null);
            Console.WriteLine("renamed: {0} -> {1}", args[2], to.getUniqueName().getName());
            List(manager, from, "link of");
            List(manager, to, "link of");
            foreach (string file in System.IO.Directory.GetFiles(args[0], "*.cs"))
                foreach (string line in System.IO.File.ReadAllLines(file))
                    if (line.Contains("<url>"))
                        Console.WriteLine("{0}: {1}", System.IO.Path.GetFileName(file), line.Trim());
            return 0;
        }
    }
}
