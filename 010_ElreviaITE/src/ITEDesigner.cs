/*
 * Supplies basic design-time hosting pieces: a menu command service that stores nothing, a
 * designer event service that tracks designer hosts and relays their events, a container that
 * sites components and creates their designers, and a site that forwards service requests to its
 * host. The event service depends on outside code calling DoDesignerCreated, DoDesignerActivated
 * and DoDesignerDisposed for each host. It subscribes to every registered host's selection
 * service, so a selection change in any host is re-raised as its own SelectionChanged. The
 * container treats the first component added as the root and requests an IRootDesigner for it, and
 * a plain IDesigner for each later one.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System;
using System.Windows.Forms;

namespace Elrevia.ITE
{
    // ******************************************************************
    // * Elrevia Home Grown implementation of IMenuCommandService
    // ******************************************************************
    public class ITEMenuCommandService : IMenuCommandService
    {
        public ITEMenuCommandService()
        {
        }

        //
        // IMenuCommandService methods.
        //

        //
        // We created this property so our own Win32 designer hosting
        // internal class will be able to get the verbs connected to the currently
        // selected component and generate the designer's verb menu.
        //
        public DesignerVerbCollection Verbs
        {
            // Each read builds a new, empty collection, so verbs added to a returned instance are
            // gone on the next read.
            get { return new DesignerVerbCollection(); }
        }

        void IMenuCommandService.AddCommand(MenuCommand command)
        {
        }

        void IMenuCommandService.AddVerb(DesignerVerb verb)
        {
        }

        public MenuCommand FindCommand(CommandID commandID)
        {
            // FindCommand returns null for every ID, because AddCommand and AddVerb discard what
            // they are given.
            return null;
        }

        bool IMenuCommandService.GlobalInvoke(CommandID commandID)
        {
            return false;
        }

        void IMenuCommandService.RemoveCommand(MenuCommand command)
        {
        }

        void IMenuCommandService.RemoveVerb(DesignerVerb verb)
        {
        }

        void IMenuCommandService.ShowContextMenu(CommandID menuID, int x, int y)
        {
        }
    }

    // ******************************************************************
    // * Elrevia Helper implementation of IDesignerEventService
    // ******************************************************************
    public class ITEDesignerEventService : IDesignerEventService
    {
        /// <summary>
        /// The host passed most recently to DoDesignerActivated, or null. It is exposed as
        /// ActiveDesigner.
        /// </summary>
        private ITEDesignerHost activeDesigner;
        /// <summary>
        /// Hosts added by DoDesignerCreated and not yet removed by DoDesignerDisposed, kept in
        /// registration order.
        /// </summary>
        private ArrayList designers;

        private ActiveDesignerEventHandler              dActiveDesignerChanged;
        private DesignerEventHandler                    dDesignerCreated;
        private DesignerEventHandler                    dDesignerDisposed;
        private EventHandler                            dSelectionChanged;

        public ITEDesignerEventService()
        {
            designers = new ArrayList();
            activeDesigner = null;
        }

        //
        // IDesignerEventService implementation
        //

        //
        // Returns the currently active or visible designer.
        //
        IDesignerHost IDesignerEventService.ActiveDesigner
        {
            get
            {
                return activeDesigner;
            }
        }

        //
        // A collection of all available designers.
        //
        DesignerCollection IDesignerEventService.Designers
        {
            get
            {
                // A new DesignerCollection is built over the list on every read.
                return (new DesignerCollection(designers));
            }
        }

        event EventHandler IDesignerEventService.SelectionChanged
        {
            add
            {
                dSelectionChanged += value;
            }
            remove
            {
                dSelectionChanged -= value;
            }
        }

        event DesignerEventHandler IDesignerEventService.DesignerDisposed
        {
            add
            {
                dDesignerDisposed += value;
            }
            remove
            {
                dDesignerDisposed -= value;
            }
        }

        event DesignerEventHandler IDesignerEventService.DesignerCreated
        {
            add
            {
                dDesignerCreated += value;
            }
            remove
            {
                dDesignerCreated -= value;
            }
        }

        event ActiveDesignerEventHandler IDesignerEventService.ActiveDesignerChanged
        {
            add
            {
                dActiveDesignerChanged += value;
            }
            remove
            {
                dActiveDesignerChanged -= value;
            }
        }

        public void DoDesignerActivated(ITEDesignerHost host)
        {
            // The casts force a reference comparison. Passing null always gets through, so
            // activating null when nothing is active still raises ActiveDesignerChanged with both
            // old and new set to null.
            if ((object)activeDesigner != (object)host || host == null)
            {
                ITEDesignerHost oldDesigner = activeDesigner;
                activeDesigner = host;
                if (dActiveDesignerChanged != null)
                {
                    // Listeners are told before the old host's OnDeactivated runs. At that point
                    // activeDesigner already holds the new host.
                    dActiveDesignerChanged(this, new ActiveDesignerEventArgs(oldDesigner, host));
                }
                if (oldDesigner != null)
                {
                    oldDesigner.OnDeactivated();
                }
            }
        }

        public void DoDesignerCreated(ITEDesignerHost host)
        {
            designers.Add(host);
            // Host must not be null, because GetService is called on it directly.
            ISelectionService selSvc = (ISelectionService)host.GetService(typeof(ISelectionService));

            if (selSvc != null)
            {
                // Hooking each host's selection service lets OnForwardSelection relay changes from
                // every registered designer.
                selSvc.SelectionChanged += new EventHandler(this.OnForwardSelection);
            }

            if (dDesignerCreated != null)
            {
                dDesignerCreated(this, new DesignerEventArgs(host));
            }
        }

        public void DoDesignerDisposed(ITEDesignerHost host)
        {
            // Disposing the active host first raises ActiveDesignerChanged with that host as old
            // and null as new, and calls its OnDeactivated, before it leaves the list.
            if (activeDesigner == host)
            {
                DoDesignerActivated(null);
            }
            designers.Remove(host);
            ISelectionService selSvc = (ISelectionService)host.GetService(typeof(ISelectionService));

            if (selSvc != null)
            {
                // A new delegate for the same method and target compares equal to the one added in
                // DoDesignerCreated, so this detaches the earlier subscription.
                selSvc.SelectionChanged -= new EventHandler(this.OnForwardSelection);
            }

            if (dDesignerDisposed != null)
            {
                dDesignerDisposed(this, new DesignerEventArgs(host));
            }
        }

        private void OnForwardSelection(object sender, EventArgs e)
        {
            if (dSelectionChanged != null)
            {
                // The service becomes the sender and the original sender and args are dropped, so
                // listeners cannot tell which host's selection changed.
                dSelectionChanged(this, EventArgs.Empty);
            }
        }
    }

    // ******************************************************************
    // * Elrevia Home Grown Designer Hosting Infrastructure
    // ******************************************************************
    public class ITEDesignerContainer
    {
        /// <summary>
        /// Supplies the change service for Add and is handed to each new site.
        /// </summary>
        private IDesignerHost host;
        /// <summary>
        /// Maps each component to its designer. Components for which no designer was created have
        /// no entry. Exposed as DesignerTable.
        /// </summary>
        private Hashtable componentTable;
        private IComponent rootComponent;
        /// <summary>
        /// Holds every sited component in the order added, including components with no designer.
        /// </summary>
        private ITEDesignerComponentCollection designedComponents;
        /// <summary>
        /// Read and written only through RootComponentClassName. The container itself never uses
        /// it.
        /// </summary>
        private String rootComponentClassName = String.Empty;

        public ITEDesignerContainer(IDesignerHost host)
        {
            this.host = host;
            componentTable = new Hashtable();
            rootComponent = null;
            designedComponents = new ITEDesignerComponentCollection();
        }

        public ComponentCollection Components
        {
            get
            {
                return designedComponents;
            }
        }

        public void Add(IComponent component)
        {
        }

        public void Add(IComponent component, String name)
        {
            if (component == null)
            {
                return;
            }
            // The change service is optional. When the host does not supply one, the adding and
            // added notifications are skipped.
            IElreviaComponentChangeService cached = (IElreviaComponentChangeService)host.GetService(typeof(IElreviaComponentChangeService));

            if (cached != null)
            {
                cached.FireComponentAdding(component);
            }

            // A component that is already sited is first removed from the container its current
            // site reports.
            if (component.Site != null)
            {
                component.Site.Container.Remove(component);
            }

            component.Site = null;
            component.Site = new ITEDesignSite(host, component, name);

            designedComponents.AddComponent(component);
            IDesigner designer;
            // The first Add makes its component the root and requests an IRootDesigner, and a
            // second Add gets a plain IDesigner. After the root is removed, the next Add becomes
            // the root.
            if (rootComponent == null)
            {
                rootComponent = component;
                designer = TypeDescriptor.CreateDesigner(component, typeof(IRootDesigner));
            }
            else
            {
                designer = TypeDescriptor.CreateDesigner(component, typeof(IDesigner));
            }

            if (designer != null)
            {
                // The designer is stored before Initialize, so it appears in DesignerTable while
                // it initializes. If Initialize throws, the entry is removed and the exception is
                // rethrown. The component then stays in Components with its new site, and
                // FireComponentAdded is not raised.
                componentTable[component] = designer;
                try
                {
                    designer.Initialize(component);
                }
                catch
                {
                    componentTable.Remove(component);
                    throw;
                }
            }
            if (cached != null)
            {
                cached.FireComponentAdded(component);
            }
        }

        public void Remove(IComponent component)
        {
            if (component == null)
            {
                return;
            }
            // No change-service notifications are raised here. The steps are: leave the list, lose
            // the site, lose root status, then dispose the designer and drop its entry.
            designedComponents.RemoveComponent(component);
            component.Site = null;
            if ((object)component == (object)rootComponent)
            {
                rootComponent = null;
            }
            // The Hashtable indexer yields null for a component with no designer, so Dispose is
            // skipped for it.
            IDesigner dummy = (IDesigner)componentTable[component];
            if (dummy != null)
            {
                dummy.Dispose();
            }
            componentTable.Remove(component);
        }

        public Hashtable DesignerTable
        {
            get
            {
                return componentTable;
            }
        }

        public IComponent RootComponent
        {
            get
            {
                return rootComponent;
            }
        }

        public string RootComponentClassName
        {
            get
            {
                return rootComponentClassName;
            }
            set
            {
                rootComponentClassName = value;
            }
        }

        /// <summary>
        /// ComponentCollection offers read-only access to callers. AddComponent and RemoveComponent
        /// edit the protected InnerList, and removing an absent component changes nothing.
        /// </summary>
        internal class ITEDesignerComponentCollection : ComponentCollection
        {
            internal ITEDesignerComponentCollection()
                : base(new IComponent[0])
            {
            }

            internal void AddComponent(IComponent c)
            {
                InnerList.Add(c);
            }

            internal void RemoveComponent(IComponent c)
            {
                InnerList.Remove(c);
            }
        };

    }

    // ******************************************************************
    // * Elrevia Home Grown Site & Designer
    // ******************************************************************

    public class ITEDesignSite : ISite, IServiceProvider
    {
        private IComponent component;
        private IDesignerHost host;
        private String name;

        public ITEDesignSite(IDesignerHost host, IComponent component, String name)
        {
            this.host = host;
            this.component = component;
            this.name = name;
        }

        //
        // Implementation of the IServiceProvider service.
        //
        Object IServiceProvider.GetService(Type service)
        {
            // IDesignerHost inherits IServiceProvider, so this cast always holds. The site adds no
            // services of its own.
            IServiceProvider siteProvider = ((IServiceProvider)host);
            return siteProvider.GetService(service);
        }

        //
        // IComponent
        //
        IComponent ISite.Component
        {
            get
            {
                return component;
            }
        }

        //
        // IContainer
        //
        IContainer ISite.Container
        {
            get
            {
                // Reports the host's container rather than holding one itself, and Add relies on
                // this when it detaches a component from its previous container.
                return host.Container;
            }
        }

        //
        // Special property to mark that we are in design mode.
        //
        bool ISite.DesignMode
        {
            get
            {
                // Returns true for every component sited here, so each of them sees itself in
                // design mode.
                return true;
            }
        }

        //
        // The name of the component being sited.
        //
        String ISite.Name
        {
            get
            {
                return name;
            }
            set
            {
                // Renaming changes only the site. The designer table and the component list are
                // keyed by the component itself, so they are unaffected.
                name = value;
            }
        }
    }
}
