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
            IWebApplication web = (IWebApplication)((IOTAServiceProvider)project).ServiceContainer.GetService(typeof(IWebApplication));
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

        /// <summary>The core's maker of HTML designers: the HTML engine's designer, which is not here.</summary>
        public class HtmlDesignerFactory : IOTAAspDotNetHtmlDesignerFactory
        {
            public IOTAAspDotNetHtmlDesigner NewPageDesigner(IAspInteropFile aspInteropFile)
            {
                throw new NotSupportedException("the HTML designer (the HTML engine, a COM server) is not here");
            }
        }
    }
}
