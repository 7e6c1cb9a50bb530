// The web designer's web application service (Elrevia.Studio.AspDesigner, missing from the
// parts): what System.Web's designers ask of the web application (its files as project items and
// its web.config), over what a subclass gives. Written from its subclass and callers in this part.
using System;
using System.Configuration;
using System.Configuration.Internal;
using System.Web.UI.Design;

namespace Elrevia.Studio.AspDesigner
{
    public abstract class WebApplicationService : IWebApplication
    {
        private static IInternalConfigConfigurationFactory configurationFactory;

        /// <summary>
        /// The configuration system's factory of configurations over a host of one's own. It is
        /// internal to System.Configuration, where the framework and Mono name it differently.
        /// </summary>
        public static IInternalConfigConfigurationFactory ConfigurationFactory
        {
            get
            {
                if (configurationFactory == null)
                {
                    Type factoryType = Type.GetType("System.Configuration.Internal.InternalConfigConfigurationFactory, " + typeof(Configuration).Assembly.FullName, false)
                        ?? Type.GetType("System.Configuration.InternalConfigurationFactory, " + typeof(Configuration).Assembly.FullName, true);
                    configurationFactory = (IInternalConfigConfigurationFactory)Activator.CreateInstance(factoryType, true);
                }
                return configurationFactory;
            }
        }

        protected abstract Configuration CreateConfiguration(bool readOnly);
        protected abstract string GetWebApplicationDictionary();
        protected abstract IProjectItem GetWebApplicationProjectItemFromUrl(string appRelativeUrl);
        protected abstract IProjectItem GetWebApplicationRootProjectItem();

        IProjectItem IWebApplication.RootProjectItem
        {
            get { return GetWebApplicationRootProjectItem(); }
        }

        IProjectItem IWebApplication.GetProjectItemFromUrl(string appRelativeUrl)
        {
            return GetWebApplicationProjectItemFromUrl(appRelativeUrl);
        }

        Configuration IWebApplication.OpenWebConfiguration(bool isReadOnly)
        {
            return CreateConfiguration(isReadOnly);
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IWebApplication) ? this : null;
        }
    }

    /// <summary>A web application's folder, as System.Web's designers see it, over another.</summary>
    public class DelegateFolderProjectItem : IProjectItem, IFolderProjectItem
    {
        private IFolderProjectItem folder;
        private IProjectItem item;

        /// <summary>The folder given is a project item too.</summary>
        public DelegateFolderProjectItem(IFolderProjectItem folder) { this.folder = folder; item = (IProjectItem)folder; }

        public System.Collections.ICollection Children { get { return folder.Children; } }
        public IDocumentProjectItem AddDocument(string name, byte[] content) { return folder.AddDocument(name, content); }
        public IFolderProjectItem AddFolder(string name) { return folder.AddFolder(name); }
        public string AppRelativeUrl { get { return item.AppRelativeUrl; } }
        public string Name { get { return item.Name; } }
        public IProjectItem Parent { get { return item.Parent; } }
        public string PhysicalPath { get { return item.PhysicalPath; } }
    }

    /// <summary>A web application's file, as System.Web's designers see it, over another.</summary>
    public class DelegateDocumentProjectItem : IProjectItem, IDocumentProjectItem
    {
        private IDocumentProjectItem document;
        private IProjectItem item;

        /// <summary>The document given is a project item too.</summary>
        public DelegateDocumentProjectItem(IDocumentProjectItem document) { this.document = document; item = (IProjectItem)document; }

        public System.IO.Stream GetContents() { return document.GetContents(); }
        public void Open() { document.Open(); }
        public string AppRelativeUrl { get { return item.AppRelativeUrl; } }
        public string Name { get { return item.Name; } }
        public IProjectItem Parent { get { return item.Parent; } }
        public string PhysicalPath { get { return item.PhysicalPath; } }
    }
}
