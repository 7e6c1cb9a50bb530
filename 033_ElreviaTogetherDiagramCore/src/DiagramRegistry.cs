/*
 * Collects the diagram extensions that loaded extension providers contribute, and answers lookups
 * for them. The constructor subscribes to extension-provider notifications. When the
 * ExtensionProvidersLoaded message arrives, buildRegistry walks each loaded
 * "Module.ExtType.Diagram" extension and feeds each of its descriptor arrays through registerItem
 * into the matching Add method. Viewmaps, satellite viewmaps, tool factories and decorators go
 * into keyed registrators built with comparator chains, and layouts and filters go into priority
 * registrators. Option setters, option handlers and inplace editors go into hashtables keyed by
 * their first descriptor, and handlers and post updaters go into plain sets. Until that
 * notification arrives, the lookups find nothing registered.
 */
using System;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Registrator;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.InplaceEditor;
using Elrevia.Together.InternalAPI.Util;
using IDiagramFacilities = Elrevia.Together.Diagram.Basics.Diagram.IDiagramFacilities;
using IViewmap = Elrevia.Together.Diagram.Basics.Diagram.IViewmap;
using IDiagramElement = Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement; 
using IDiagramLayout = Elrevia.Together.Diagram.Basics.Diagram.IDiagramLayout; 
using IDiagramDrawing = Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing; 

namespace Elrevia.Together.Diagram.Core
{
	/// <summary>
	/// A registry for objects needed in a diagram.
	/// E.g. viewmaps, decorators, ...
	/// </summary>
	internal class DiagramRegistry : IDiagramFacilities, INotificationListener
	{
		/// <summary>
		/// Signature shared by every Add method, so buildRegistry can hand each one to registerItem
		/// together with the descriptor array it should consume.
		/// </summary>
		private delegate void Register(IRegistryItemDescriptor descr);

		#region REGISTRAT?ren / Construction

	    private readonly ComposedSingleOrderedRegistrator _viewmapRegistrator;
	    private readonly ComposedSingleOrderedRegistrator _satelliteRegistrator;
	    private readonly ComposedSingleOrderedRegistrator _toolFactoryRegistrator;
	    private readonly ComposedOneKeyRegistrator _decoratorRegistrator;
	    private readonly OrderedPriorityRegistrator _diagramLayoutRegistrator;
	    private readonly OrderedPriorityRegistrator _filterRegistrator;
	    private System.Collections.Hashtable _diagramOptionHandlers;
	    private System.Collections.Hashtable _diagramOptionSetter;
	    private System.Collections.Hashtable _inplaceEditors;
	    private Hashset _diagramHandler;
	    private Hashset _diagramViewHandlers;
	    private Hashset _postUpdaters;


		internal DiagramRegistry()
		{
            // The constructor registers no items itself; the stores are filled only when the
            // ExtensionProvidersLoaded notification reaches Notify.
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_ExtensionProvider, this);

            IValueComparator metaAndCategoryComparator = ValueComparatorAccess.getMetaAndCategoryComparator2();
            IValueComparator metaFieldComparator = ValueComparatorAccess.getMetaFieldComparator2();
            IValueComparator stringComparator = ValueComparatorAccess.getStringComparator();
			
			// Each registrator gets an ordered comparator chain, and the lookups below pass as
			// many criteria as the chain has comparators: two for viewmaps (collection meta info,
			// language) and three for satellite viewmaps (reference meta info, collection meta
			// info, language).
			_viewmapRegistrator = new ComposedSingleOrderedRegistrator(new IValueComparator[] { metaAndCategoryComparator, stringComparator });
			_satelliteRegistrator = new ComposedSingleOrderedRegistrator(new IValueComparator[] { metaAndCategoryComparator, metaAndCategoryComparator, stringComparator });
			_toolFactoryRegistrator = new ComposedSingleOrderedRegistrator(new IValueComparator[] { metaAndCategoryComparator, metaFieldComparator });

			_diagramLayoutRegistrator = new OrderedPriorityRegistrator(new IValueComparator[] { metaFieldComparator });
			_filterRegistrator = new OrderedPriorityRegistrator(new IValueComparator[] { metaAndCategoryComparator });

            // Unlike the other keyed registrators, this one is queried for every matching item
            // (getRegistryItems), and AddDecorator passes its key descriptor as is rather than
            // wrapped in a one-element array.
            _decoratorRegistrator = new ComposedOneKeyRegistrator(new IValueComparator[] { metaAndCategoryComparator, metaFieldComparator, stringComparator });
			
			// These three are looked up by exact key, and registering the same key again replaces
			// the earlier item, so among providers the one enumerated last wins.
			_inplaceEditors = new System.Collections.Hashtable();
			_diagramOptionSetter = new System.Collections.Hashtable();
			_diagramOptionHandlers = new System.Collections.Hashtable();
			
			// Items without a key; the getters return these sets themselves, not copies, so
			// callers see later additions.
			_diagramHandler = new Hashset();
			_diagramViewHandlers = new Hashset();
			_postUpdaters = new Hashset();
		}
		#endregion REGISTRAT?ren / Construction


		#region REGISTRAT?ren internal

        private void AddViewmap(IRegistryItemDescriptor descr)
        {
            // Descriptor 0 is the category key and descriptor array 1 holds the criteria it is
            // matched with; AddSatelliteViewmap and AddTool use the same layout.
            _viewmapRegistrator.registerItem(new object[] { descr.getDescriptor(0) }, descr.getDescriptors(1), descr.RegistryItem);
        }

		/// <summary>
		/// A reference with a "referenced_property" value is drawn by a satellite viewmap keyed by
		/// that property name, with the reference's own meta info as an extra criterion. Any other
		/// reference uses the viewmap registered under its meta info's registration class. Both
		/// paths add the collection's meta info and the entity's "$language" value, and yield null
		/// when no IViewmap matches.
		/// </summary>
		internal IViewmap getViewmap(Reference	reference)
		{
			IViewmap viewmap = null;
			
			System.String property = reference.getPropertyValue("referenced_property");
			if (property != null)
			{
				viewmap = getSatelliteViewmap(property, reference.getMetaInfo(), reference.getReferenceCollection().getMetaInfo(), reference.getEntity().getPropertyValue("$language"));					
			}
			else
			{
				System.String className = reference.getMetaInfo().TheRegistrationClass;
				viewmap = getViewmap(className, reference.getReferenceCollection().getMetaInfo(), reference.getEntity().getPropertyValue("$language"));
			}
			return viewmap;
		}

		private IViewmap getViewmap(System.String category, params System.Object[] criteria)
		{
            return _viewmapRegistrator.getRegistryItem(new object[] { category }, criteria) as IViewmap;
		}

        private void AddSatelliteViewmap(IRegistryItemDescriptor descr)
        {
            _satelliteRegistrator.registerItem(new object[] { descr.getDescriptor(0) }, descr.getDescriptors(1), descr.RegistryItem);
        }

	    private IViewmap getSatelliteViewmap(System.String category, params System.Object[] criteria)
		{
            return _satelliteRegistrator.getRegistryItem(new object[] { category }, criteria) as IViewmap;
		}

        private void AddDecorator(IRegistryItemDescriptor descr)
        {
            _decoratorRegistrator.registerItem(descr.getDescriptor(0), descr.getDescriptors(1), descr.RegistryItem);
        }

		internal System.Collections.ICollection getDecorators(IDiagramElement diagramElement)
		{
		    // The category is null, so only the criteria select decorators: the reference's meta
		    // info, its collection's meta info and the element's ShapeView, one per comparator in
		    // the decorator chain.
		    return getDecorators(null, diagramElement.ElementReference.getMetaInfo(),
                              diagramElement.ElementReference.getReferenceCollection().getMetaInfo(), diagramElement.ShapeView);
		}

        private System.Collections.ICollection getDecorators(System.String category, params object[] criteria)
        {
            return _decoratorRegistrator.getRegistryItems(category, criteria);
        }

        private void AddTool(IRegistryItemDescriptor descr)
        {
            _toolFactoryRegistrator.registerItem(new object[] { descr.getDescriptor(0) }, descr.getDescriptors(1), descr.RegistryItem);
        }

		/// <summary>
		/// Tool factories are keyed by toolType and matched against data; a new tool is created on
		/// every call, and null comes back when no factory matches.
		/// </summary>
		public ITool getTool(System.String toolType, params System.Object[] data)
		{
			ITool tool = null;
			IToolFactory toolFactory = _toolFactoryRegistrator.getRegistryItem(new object[] { toolType }, data) as IToolFactory;
			if (toolFactory != null)
			{
				tool = toolFactory.createTool();
			}
			return tool;
		}
		
        private void AddDiagramLayout(IRegistryItemDescriptor descr)
        {
            _diagramLayoutRegistrator.registerItem(descr.getDescriptors(0), descr.RegistryItem);
        }

		internal IDiagramLayout getDiagramLayout(IDiagramDrawing diagramDrawing)
		{
			IDiagramLayout diagramLayout = null;
            // The layout factory is chosen by the diagram reference's meta info alone; a layout is
            // created for the given drawing on each call, or null is returned if no factory
            // matches.
            var diagramLayoutFactory = _diagramLayoutRegistrator.getRegistryItem(new object[] { diagramDrawing.DiagramReference.getMetaInfo() }, true) as IDiagramLayoutFactory;
			if (diagramLayoutFactory != null)
			{
				diagramLayout = diagramLayoutFactory.createDiagramLayout(diagramDrawing);
			}
			return diagramLayout;
		}
		
        private void AddOptionSetter(IRegistryItemDescriptor descr)
        {
            _diagramOptionSetter[descr.getDescriptor(0)] = descr.RegistryItem;
        }

		internal IDiagramOptionSetter getOptionSetter(System.String descriptor)
		{
			return _diagramOptionSetter[descriptor] as IDiagramOptionSetter;
		}

        private void AddOptionHandler(IRegistryItemDescriptor descr)
        {
            _diagramOptionHandlers[descr.getDescriptor(0)] = descr.RegistryItem;
        }

	    internal IDiagramOptionHandler getOptionHandler(System.String descriptor)
		{
			return _diagramOptionHandlers[descriptor] as IDiagramOptionHandler;
		}

        private void AddDiagramHandler(IRegistryItemDescriptor descr)
        {
            _diagramHandler.Add(descr.RegistryItem);
        }

		internal System.Collections.ICollection getDiagramHandlers()
		{
			return _diagramHandler;
		}

        private void AddDiagramViewHandler(IRegistryItemDescriptor descr)
        {
            _diagramViewHandlers.Add(descr.RegistryItem);
        }

		internal System.Collections.ICollection getDiagramViewHandlers()
		{
			return _diagramViewHandlers;
		}

        private void AddPostUpdater(IRegistryItemDescriptor descr)
        {
            _postUpdaters.Add(descr.RegistryItem);
        }

		internal System.Collections.ICollection getPostUpdaters()
		{
			return _postUpdaters;
		}

        private void AddInplace(IRegistryItemDescriptor descr)
        {
            _inplaceEditors[descr.getDescriptor(0)] = descr.RegistryItem;
        }

		internal IInplaceEditor getInplaceEditor(System.String type)
		{
            return _inplaceEditors[type] as IInplaceEditor;
		}

        private void AddFilter(IRegistryItemDescriptor descr)
        {
            _filterRegistrator.registerItem(descr.getDescriptors(0), descr.RegistryItem);
        }

		internal System.Collections.ICollection getFilters(IDiagramElement diagramElement)
		{
			// Filters are matched on the element's entity meta info, while decorators use the
			// element reference's meta info.
			return getFilters(diagramElement.ElementEntity.getMetaInfo());
		}

		private System.Collections.ICollection getFilters(params System.Object[] criteria)
		{
			return _filterRegistrator.getRegistryItems(criteria, false);
		}

		#endregion REGISTRAT				

		

		#region REGISTRAT?ren

		public void Notify(NotificationEventArgs Args)
		{
            EVENT_CATEGORY category = Args.Category;
            // Only the ExtensionProvidersLoaded message of the extension-provider category
            // triggers a build; other messages and categories are ignored. If that message arrives
            // again, buildRegistry runs again and re-adds every provider's items to the existing
            // stores.
            switch (category)
            {
                case EVENT_CATEGORY.EVTCTG_ExtensionProvider:
	
                    EXTENSION_PROVIDER_EVENTS message = (EXTENSION_PROVIDER_EVENTS) Args.Message;
                    switch (message)
                    {
                        default:
                            return;
                        case EXTENSION_PROVIDER_EVENTS.ExtensionProvidersLoaded:
                            buildRegistry();
                            break;
                    }
                    break;
            }
		}

        public String Id
        {
            get
            {
                // The listener is identified by its full type name, so all instances share one Id.
                return GetType().FullName;
            }
        }

		private void buildRegistry()
		{
			// Without an enumerator nothing is registered and the stores stay as the constructor
			// left them.
			System.Collections.IEnumerator providerEnumerator = ExtensionManagerAccess.Manager.GetLoadedExtensions("Module.ExtType.Diagram");
			if (providerEnumerator == null)
			{
				return ;
			}
			while (providerEnumerator.MoveNext())
			{
				// Loaded extensions that are not IDiagramExtensionProvider are skipped. The twelve
				// registerItem calls are separate, so a failure in one kind still lets the
				// following kinds register.
				IDiagramExtensionProvider diagramExtensionProvider = providerEnumerator.Current as IDiagramExtensionProvider;
				if (diagramExtensionProvider != null)
				{
                    registerItem(AddViewmap, diagramExtensionProvider.Viewmaps);
                    registerItem(AddSatelliteViewmap, diagramExtensionProvider.SatelliteViewmaps);
                    registerItem(AddDecorator, diagramExtensionProvider.Decorators);
                    registerItem(AddTool, diagramExtensionProvider.ToolFactories);
                    registerItem(AddDiagramLayout, diagramExtensionProvider.LayoutFactories);
                    registerItem(AddOptionHandler, diagramExtensionProvider.ConfigOptionHandlers);
                    registerItem(AddDiagramHandler, diagramExtensionProvider.DiagramHandlers);
                    registerItem(AddDiagramViewHandler, diagramExtensionProvider.DiagramViewHandlers);
                    registerItem(AddPostUpdater, diagramExtensionProvider.PostDiagramUpdaters);
                    registerItem(AddOptionSetter, diagramExtensionProvider.ConfigOptionSetters);
                    registerItem(AddInplace, diagramExtensionProvider.InplaceEditors);
                    registerItem(AddFilter, diagramExtensionProvider.Filters);
				}
			}
		}

        private void registerItem(Register register, IRegistryItemDescriptor[] descr)
        {
            // The try covers the whole loop: an exception from one descriptor, or a null array, is
            // traced and ends registration of the remaining descriptors of that array only.
            try
            {
                int num = descr.Length;
                for (int index = 0; index < num; ++index)
                    register(descr[index]);
            }
            catch (Exception ex)
            {
                DebugMonitor.TraceException(this, ex);
            }
        }
		#endregion REGISTRAT
	}
}
