// Stands in for the native IDE core: the jobs of the web forms designer interop (011). The core
// creates the COM-visible host application (AspInteropHostApplication) as it creates 031's, hands
// it its HTML designer maker, and opens markup files and web projects through it.
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Web.UI.Design;
using Elrevia.Studio.AspHost;
using Elrevia.Studio.AspInterop;
using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs011
    {
        /// <summary>
        /// The framework as the core runs on describes its page with the web form designer of
        /// version 8.0.0.0, by which 042's code manager knows a page's root; Mono's System.Web
        /// names that designer as version 0.0.0.0, so the page is described here as there.
        /// </summary>
        static Jobs011()
        {
            System.ComponentModel.TypeDescriptor.AddAttributes(typeof(System.Web.UI.Page), new System.ComponentModel.DesignerAttribute(
                "Microsoft.VisualStudio.Web.WebForms.WebFormDesigner, Microsoft.VisualStudio.Web, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
                typeof(System.ComponentModel.Design.IRootDesigner)));
        }

        /// <summary>The web host application as the core creates it, after 031's.</summary>
        public static IAspInteropHostApplication CreateHost()
        {
            IdeCore.Start();
            IAspInteropHostApplication host = new AspInteropHostApplication();
            host.DesignerFactory = new HtmlDesignerFactory();
            return host;
        }

        /// <summary>
        /// asp-host: creates the web host application as the core creates 031's, hands it the HTML
        /// designer maker, and lists what it set up: the host application it joins, the serializer
        /// types the type resolver now finds, and the web document window factory.
        /// </summary>
        public static int Host(string[] args)
        {
            IAspInteropHostApplication host = CreateHost();
            Console.WriteLine("host application   {0}", InteropHostApplication.HostApplication.GetType().FullName);
            Console.WriteLine("designer factory   {0}", host.DesignerFactory.GetType().FullName);
            foreach (string type in new string[] { "Microsoft.VisualStudio.Web.WebForms.WebFormCodeDomSerializer", "Microsoft.VisualStudio.Web.WebForms.RootCodeDomSerializer", "Microsoft.VisualStudio.Web.WebForms.ControlCodeDomSerializer" })
            {
                Console.WriteLine("type resolver      {0} -> {1}", type, TypeResolver.DefaultResolver.ResolveType(type));
            }
            Hashtable factories = (Hashtable)typeof(DocumentWindowFactoryContainer).GetField("dictionary", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(ElreviaIDE.GetService(typeof(IDocumentWindowFactoryContainer)));
            foreach (DictionaryEntry factory in factories)
            {
                Console.WriteLine("document windows   {0}: {1}", factory.Key, factory.Value == null ? null : factory.Value.GetType().FullName);
            }
            return 0;
        }

        /// <summary>
        /// asp-directives file.aspx [code-behind-class]: opens a page through the host application,
        /// prints its directives and code-behind link; with a class name, sets it and writes the
        /// document directive back to the file.
        /// </summary>
        public static int Directives(string[] args)
        {
            IAspInteropHostApplication host = CreateHost();
            IAspInteropMarkupFile page = host.OpenAspMarkupFile(AspInteropMarkupFileType.PageFile, new VirtualFiles().OpenFile(Path.GetFullPath(args[0])));
            Console.WriteLine("file type          {0}, valid document directive: {1}", page.FileType, page.HasValidDocumentDirective);
            Console.WriteLine("code behind        {0} ({1})", page.CodeBehindFileName, page.CodeBehindClassName);
            Console.WriteLine("directives         {0}", page.DirectivesText.Trim());
            if (args.Length > 1)
            {
                page.CodeBehindClassName = args[1];
                try
                {
                    page.UpdateDocumentDirective();
                }
                catch (ArgumentException e)
                {
                    // The writer is the core's COM object there; here it is IdeHost's, which
                    // Marshal.ReleaseComObject refuses after it has been closed (written).
                    Console.WriteLine("stops at           Marshal.ReleaseComObject: {0}", e.Message);
                }
                Console.WriteLine("written            {0}", File.ReadAllText(args[0]).Split('\n')[0].Trim());
            }
            return 0;
        }

        /// <summary>
        /// asp-project folder: opens the folder as a web project through the host application
        /// and lists its folders, pages and controls and its web.config's application settings.
        /// </summary>
        public static int Project(string[] args)
        {
            IAspInteropHostApplication host = CreateHost();
            IInteropModuleService modules = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
            IOTAProject project = (IOTAProject)modules.CreateModule(new DotNetProject(Path.GetFullPath(args[0])));
            host.CreateProject(project);
            IWebApplication web = (IWebApplication)project.ServiceContainer.GetService(typeof(IWebApplication));
            List(web.RootProjectItem, "");
            Configuration configuration = web.OpenWebConfiguration(true);
            foreach (KeyValueConfigurationElement setting in configuration.AppSettings.Settings)
            {
                Console.WriteLine("setting  {0}={1}", setting.Key, setting.Value);
            }
            return 0;
        }

        private static void List(IProjectItem item, string indent)
        {
            Console.WriteLine("{0}{1}  {2}", indent, item is IFolderProjectItem ? "folder" : "file  ", item.AppRelativeUrl);
            IFolderProjectItem folder = item as IFolderProjectItem;
            if (folder != null)
            {
                foreach (IProjectItem child in folder.Children)
                {
                    List(child, indent + "  ");
                }
            }
        }

        /// <summary>
        /// asp-designer Default.aspx.cs: opens a web page's code through the web project as the
        /// core does (its web modules served by the page's module), loads its designer, has the web
        /// document window factory take it, and puts the designer behaviour the HTML designer asks
        /// for on an element of the HTML engine's stand-in, as the engine would: init, content
        /// ready. Prints each step and where it stops.
        /// </summary>
        public static int Designer(string[] args)
        {
            string file = Path.GetFullPath(args[0]);
            IAspInteropHostApplication host = CreateHost();
            IInteropModuleService modules = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
            IOTAProject project = (IOTAProject)modules.CreateModule(new WebProject(Path.GetDirectoryName(file)));
            project.AddService(typeof(System.CodeDom.Compiler.CodeDomProvider), new Microsoft.CSharp.CSharpCodeProvider());
            IAspInteropProject web = host.CreateProject(project);
            IAspInteropFile page = web.OpenAspFile(new WebPageModule(file));
            IInteropFile interopFile = (IInteropFile)page;
            try
            {
                interopFile.EnsureDesigner();
            }
            catch (NotImplementedException e)
            {
                // Mono's System.Design lacks parts of the designer's load: the surface and its
                // services stand, without the page.
                Console.WriteLine("load stopped       {0}.{1}: {2}", e.TargetSite.DeclaringType, e.TargetSite.Name, e.Message);
            }
            System.ComponentModel.Design.IDesignerHost designerHost = interopFile.DesignerHost;
            if (designerHost == null)
            {
                return 1;
            }
            Console.WriteLine("designer host      {0}, root {1}, root serializer {2}", designerHost.GetType().Name, designerHost.RootComponent == null ? null : designerHost.RootComponent.Site.Name,
                ((CodeDomManager)designerHost.GetService(typeof(CodeDomManager))).GetRootSerializer().GetType().FullName);
            foreach (Type service in new Type[] { typeof(IAspInteropFile), typeof(IAspInteropFileEventsService), typeof(Elrevia.Studio.AspDesigner.IRegisterDirectiveService), typeof(System.ComponentModel.Design.Data.IDataEnvironment), typeof(IWebFormReferenceManager), typeof(System.Web.UI.IThemeResolutionService) })
            {
                object instance = designerHost.GetService(service);
                Console.WriteLine("service            {0}: {1}", service.Name, instance == null ? null : instance.GetType().FullName);
            }
            IDocumentWindowFactory windows = (IDocumentWindowFactory)ElreviaIDE.GetService(typeof(IDocumentWindowFactoryContainer));
            Console.WriteLine("web document window {0}", windows.SupportsDesigner(designerHost, null));
            // The surface's document window takes the designer as a failed load leaves it: none; the
            // factory then makes the web document window over the core's HTML designer.
            IElreviaDocumentWindow window = (IElreviaDocumentWindow)designerHost.GetService(typeof(IElreviaDocumentWindow));
            window.SetDesigner(null);
            Console.WriteLine("document window    {0}, HTML designer {1}, visible {2}", window.GetType().Name, designerHost.GetService(typeof(IOTAAspDotNetHtmlDesigner)).GetType().Name, window.DocumentVisible);
            IAspInteropBehavior behavior = page.NewInteropBehavior();
            Console.WriteLine("behaviour          {0}", behavior.GetType().FullName);
            HtmlEngineElement element = new HtmlEngineElement("asp:Button", "Button1");
            try
            {
                ((IAspInteropBehaviorNotify)behavior).OnInit(element);
                Console.WriteLine("behaviour init     {0}", element.HtmlElement.outerHTML);
                ((IAspInteropBehaviorNotify)behavior).OnContentReady();
                Console.WriteLine("content ready      design-time HTML {0}", element.DesignTimeHtml);
            }
            catch (Exception e)
            {
                Console.WriteLine("behaviour stopped  {0}: {1}", e.GetType().Name, e.Message);
            }
            return 0;
        }

        /// <summary>A folder's web project: its references are the framework assemblies a page uses.</summary>
        public class WebProject : DotNetProject, IOTAReferences
        {
            private static readonly Type[] Assemblies = { typeof(object), typeof(Uri), typeof(System.Drawing.Point), typeof(System.Web.UI.Page), Elrevia.Studio.AspDesigner.WebFormDesignerUtils.WebFormDesignerType };

            public WebProject(string folder) : base(folder)
            {
            }

            public new int Count { get { return Assemblies.Length; } }
            public new IOTAReference this[int index] { get { return new Reference(Assemblies[index].Assembly.Location); } }
        }

        /// <summary>The core's module of a web page's code: its web modules are the module itself.</summary>
        public class WebPageModule : FormModule, IOTAAspDotNetModule, IOTAAspDotNetHtmlModule
        {
            public WebPageModule(string fileName) : base(fileName)
            {
            }

            public AspInteropMarkupFileType MarkupFileType { get { return AspInteropMarkupFileType.PageFile; } }
            public void HtmlComponentChanged() { }
            public bool IsValidHtml() { return true; }
            public void LoadHtmlDesignerError() { }
            public void LoadHtml() { Console.WriteLine("module             LoadHtml (the HTML designer loads the page's HTML)"); }
            public void RootDesignerIsNull() { }
            public void SaveHtmlDesigner() { }
            public void SelectDocument() { }
            public string BuildColor(IntPtr owner, string initialColor) { return initialColor; }
            public string BuildUrl(IntPtr owner, string initialUrl, string baseUrl, string caption, string filter, bool noAbsolute) { return initialUrl; }
        }

        /// <summary>
        /// The HTML engine's element and its behaviour object (a COM server, not here): a plain
        /// element with its tag, attributes and markup, which renders nothing.
        /// </summary>
        public class HtmlEngineElement : IAspInteropBehaviorObject, Elrevia.mshtml.IHTMLElement, Elrevia.mshtml.IHTMLElement2, Elrevia.mshtml.IHTMLDOMNode
        {
            private readonly Hashtable attributes = new Hashtable(StringComparer.OrdinalIgnoreCase);
            private readonly string tag;

            public HtmlEngineElement(string tag, string id)
            {
                this.tag = tag;
                attributes["id"] = id;
                attributes["runat"] = "server";
            }

            public Elrevia.mshtml.IHTMLElement HtmlElement { get { return this; } }
            public Elrevia.mshtml.IHTMLElement ViewLinkHtmlElement { get { return null; } }
            public string DesignTimeHtml { get; set; }
            public bool Frozen { set { } }
            public bool IsHTMLControl { get { return false; } }
            public bool IsTemplateModeChild { get { return false; } }
            public bool FixAbsoluteUrlPaths(Elrevia.mshtml.IHTMLElement htmlElement) { return false; }
            public bool IsControlIDInMarkup(string id, string markup) { return markup != null && markup.Contains("\"" + id + "\""); }
            public void OnControlReady() { Console.WriteLine("engine             control ready"); }
            public void OnTemplateModeChanged() { }
            public void ShowAutoFormatDialog() { }

            public string scopeName { get { return tag.Contains(":") ? tag.Substring(0, tag.IndexOf(':')) : "HTML"; } }
            public object document { get { return null; } }
            public object getAttribute(string strAttributeName, int lFlags) { return attributes[strAttributeName]; }
            public void setAttribute(string strAttributeName, object AttributeValue, int lFlags) { attributes[strAttributeName] = AttributeValue; }
            public bool removeAttribute(string strAttributeName, int lFlags) { bool had = attributes.ContainsKey(strAttributeName); attributes.Remove(strAttributeName); return had; }
            public string tagName { get { return tag; } }
            public string innerHTML { get; set; }
            public string outerHTML
            {
                get
                {
                    System.Text.StringBuilder html = new System.Text.StringBuilder("<" + tag);
                    foreach (DictionaryEntry attribute in attributes)
                        html.AppendFormat(" {0}=\"{1}\"", attribute.Key, attribute.Value);
                    return html.Append(" />").ToString();
                }
                set { }
            }
            public Elrevia.mshtml.IHTMLElement parentElement { get { return null; } }
            public Elrevia.mshtml.IHTMLStyle style { get { return null; } }
            public object children { get { return null; } }
            public object createControlRange() { return null; }
            public int clientWidth { get { return 0; } }
            public int clientHeight { get { return 0; } }
            public Elrevia.mshtml.IHTMLRect getBoundingClientRect() { return null; }
            public Elrevia.mshtml.IHTMLStyle runtimeStyle { get { return null; } }
            public Elrevia.mshtml.IHTMLDOMNode firstChild { get { return null; } }
            public Elrevia.mshtml.IHTMLDOMNode nextSibling { get { return null; } }
        }

        /// <summary>The core's maker of HTML designers: the HTML engine's designer, which is not here.</summary>
        public class HtmlDesignerFactory : IOTAAspDotNetHtmlDesignerFactory
        {
            public IOTAAspDotNetHtmlDesigner NewPageDesigner(IAspInteropFile aspInteropFile)
            {
                return new HtmlEngineDesigner();
            }
        }

        /// <summary>
        /// The HTML engine's page designer (a COM server, not here): a plain designer that shows
        /// nothing and prints the errors it is given.
        /// </summary>
        public class HtmlEngineDesigner : IOTAAspDotNetHtmlDesigner
        {
            public bool Visible { get; set; }
            public void Activate() { }
            public void AddNamespace(string tagPrefix) { }
            public void ShowDesignerError(string error) { Console.WriteLine("html designer      error: {0}", error); }
            public void AttachHTMLControlBehavior(Elrevia.mshtml.IHTMLElement htmlElement) { }
            public void RemoveHTMLControlBehavior(Elrevia.mshtml.IHTMLElement htmlElement) { }
        }
    }
}
