namespace Elrevia.Studio.Interop
{
	using System;
	using System.Text;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.Windows.Forms.PropertyGridInternal;
	using System.ComponentModel.Design;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Reflection;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Studio;

	using tav = Elrevia.Studio.ToolsAPI;

	/// <summary>
	/// Implements a facade for the designer properties inspector
	/// interface, allowing managed code to connect to the inspector
	/// and provide values for components on the designer surface.
	/// </summary>
	internal class PropInspInterop : IInteropPropListBoxSelection,
		IInteropNotifier,
		IInteropPropInspSelection,		
		IInteropPropInspPages,
		IInteropPropInspInstanceList,
		IInteropPropInspHotCommands,		
		IInteropGetProp,
		ITypeDescriptorContext,
		IDisposable
	{
		private IInteropPropInspServices propInspServices;
		private ArrayList interopPropPages;
		private InteropPropPage currentPage;
		/// <summary>
		/// currentPageIndex, activeItem, expandedItems, arrangeMode and the tab caches are static,
		/// so they live on from one selection and instance to the next.
		/// </summary>
		private static int currentPageIndex;
		private IInteropProperty curSubItem;
		private ArrayList subItemProps;
		private static string activeItem;          
		private static string expandedItems;
		private static InspArrangeMode arrangeMode;
		private int itemIndex;
		private ArrayList instanceList;
		private IList extendedList;
		private object[] objs;
		private Hashtable objsHash;
		private IDesignerHost _designerHost;
		private IPropInspExtendedListService extendedListService;
		private ArrayList designerVerbs;
		private bool showReadOnlyProps;
		private bool disposed;
		private static EventsTab eventsTab;
		private static PropertyTab[] propertyTabs;
		private IComponentChangeService compChangeService;
		private static Form ErrorDialog;

		/// <summary>
		/// Creates a new interop service for the property inspector.
		/// </summary>

		public PropInspInterop(IInteropPropInspServices aPropInspServices,
			object[] selectedComponents, 
			IDesignerHost aDesignerHost,
		    IInteropPropInspSelection oldSelection)
		{
			propInspServices = aPropInspServices;
			_designerHost = aDesignerHost;

			if (_designerHost != null)
				extendedListService = (IPropInspExtendedListService)_designerHost.GetService(typeof(IPropInspExtendedListService));

			interopPropPages = new ArrayList();
			subItemProps = new ArrayList();
			instanceList = new ArrayList();
			objsHash = new Hashtable();
			showReadOnlyProps = propInspServices.ShowReadOnly;

			// A new inspector takes over the previous selection's active item, expansion state and
			// arrangement mode.
			if (oldSelection != null) {
				activeItem = oldSelection.ActiveItem;
				expandedItems = oldSelection.ExpandedItems;
				arrangeMode = oldSelection.ArrangeMode;
			}

			// SelectedObjects must be set before UpdateInstanceList, because that method reads
			// objs.Length.
			SelectedObjects = selectedComponents;			
			UpdateInstanceList();
		}

		~PropInspInterop()
		{
			if (!disposed)
				Dispose(false);
		}
 
		public void Dispose() 
		{
			Dispose(true);
			// Take yourself off the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}
 
		protected void ClearLists() 
		{
			if (interopPropPages != null) {
				foreach (InteropPropPage page in interopPropPages)
					page.Dispose();
				interopPropPages.Clear();
			}

			if (objsHash != null)
				objsHash.Clear();
		}

		// Dispose(bool disposing) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code. Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the 
		// runtime from inside the finalizer and you should not reference 
		// other objects. Only unmanaged resources can be disposed.
		protected void Dispose(Boolean disposing) 
		{
		// If this is a call to Dispose,
		// dispose all managed resources.
			if (disposing) 
			{ 
				ClearLists();
				propInspServices = null;
				interopPropPages = null;
				currentPage = null;
				curSubItem = null;
				subItemProps = null;
				instanceList = null;
				extendedList = null;
				objs = null;
				objsHash = null;
				_designerHost = null;
				extendedListService = null;
				designerVerbs = null;
				propertyTabs = null;
			}
			disposed = true;
		}		

		private void CheckDisposed()
		{
			if (disposed)
				throw new ObjectDisposedException(GetType().Name);
		}		
		
		/// <summary>
		/// For a given properly list (either at the top level, or nested in another properet)
		/// recursively searches for propName and returns true if found.
		/// It only looks three levels deep.
		/// </summary>

		private bool SearchPropList(ArrayList propList, string propName, int depth)
		{
			// The search stops at depth 3, so paths nested deeper are not found and the default
			// property is used instead.
			if (depth >= 3)
				return false;

			CheckDisposed();
			for (int i=0; i < propList.Count; i++) {
				InteropProperty prop = (InteropProperty)propList[i];
				if (prop.PropertyPath.Equals(propName))
					return true;
				else if ((prop.Count > 0) && SearchPropList(prop.SubProperties, propName, depth+1))
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Uses the current values of activeItem and defaultProp to find a suitable
		/// default property to edit.
		/// </summary>
    
		private void FindDefaultProperty()
		{
			if (interopPropPages != null && interopPropPages.Count > 0) {
				// The static index may point past this selection's pages, so it is clamped into
				// 0..Count-1.
				int pageInd = Math.Max(Math.Min(currentPageIndex, this.interopPropPages.Count-1), 0);
				InteropPropPage page = (InteropPropPage)this.interopPropPages[pageInd];
				string defaultProp = page.DefaultProperty;

				// A remembered property path that still exists on this page is kept, even several
				// levels down.
				if ((activeItem != null) && (activeItem != "") && (SearchPropList(page.InteropProps, activeItem, 0)))
					// If the active property still exists in this tab, no changes need to be made.
					return;

				if ((defaultProp != null) && (defaultProp != "")) {
					for (int j = 0; j < page.InteropProps.Count; j++) {
						InteropProperty prop = (InteropProperty)page.InteropProps[j];
						// The default property is only matched among top-level properties, by
						// descriptor name.
						if (defaultProp.Equals(prop.PropertyDescriptor.Name)) {
							activeItem = prop.PropertyPath;
							return;
						} 
					}
				}
			}
		}      

		/*
		 * Property that group the code that determines how to merge the
		 * the properties of the selected objects
		 */

		public static InspArrangeMode ArrangeMode
		{
			get {
				return arrangeMode;
			}
		}

		/// <summary>
		/// This merges the properties of all of the passed in components. Two properties
		/// are considered the same if they have the same name and type and have the
		/// MergablePropertyAttribute.Yes.
		/// </summary>

		public static ArrayList MergeProperties(object[] selectedComponents, ITypeDescriptorContext aContext, PropertyTab propertyTab, CreateObjectPropertyDelegate createObjectProperty)
		{
			return MergeProperties(selectedComponents, null, aContext, propertyTab, createObjectProperty);
		}
		
		/// <summary>
		/// Returns the set of PropertyTab types that are in all 
		/// of the item's respective Type cases.
		/// </summary>
		public static Type[] GetTabTypes(Object[] objs, PropertyTabScope tabScope) {
			if (objs == null || objs.Length == 0)
				return new Type[0];
			AttributeCollection attrs = TypeDescriptor.GetAttributes(objs[0]);
			PropertyTabAttribute pta = (PropertyTabAttribute)attrs[typeof(PropertyTabAttribute)];
			if (pta == null) {
				return new Type[0];
			} else {
				Type[] types = new Type[2];
				int count = 0;
				for (int j = 0; j < pta.TabScopes.Length; j++) {
					// TabScopes and TabClasses are read as parallel arrays, with index j in each.
					if (tabScope == pta.TabScopes[j]) {
						// The array doubles when full, e.g. from 2 to 4 slots on the third
						// matching scope.
						if (count == types.Length) {
							Type[] temp = new Type[types.Length * 2];
							Array.Copy(types, 0, temp, 0, count);
							types = temp;
						}
						types[count++] = pta.TabClasses[j];
					}
				}
				// We can bail if no tabs are actually visible for this component ..
				//
				if (count == 0) return new Type[0];

				// Keeps only the tab types that every selected component declares; any component
				// without PropertyTabAttribute empties the whole result.
				for (int i = 1; i < objs.Length; i++) {
					attrs = TypeDescriptor.GetAttributes(objs[i]);
					pta = (PropertyTabAttribute)attrs[typeof(PropertyTabAttribute)];
					if (pta == null) {
						return new Type[0];
					} else {
						for (int j = 0; j < count; j++) {
							bool found = false;
							for (int k = 0; k < pta.TabClasses.Length; k++) {
								if (types[j] == pta.TabClasses[k]) {
									found = true;
									break;
								}
							}
							if (!found) {
								// Shrink the list... 
								//
								types[j] = types[count - 1];
								types[count - 1] = null;
								count--;
								j--;
							}
						}
					}
				}
		 
				Type[] temp2 = new Type[count];
				if (count > 0)
					Array.Copy(types, 0, temp2, 0, count);
				return temp2;
			}
		}

		internal static PropertyTab ConstructTab(Type tabType, IDesignerHost aDesignerHost) 
		{
			// The events tab is shared by every instance, so only one EventsTab is ever built
			// while the static field is set.
			if (eventsTab != null) 
				if (tabType == typeof(EventsTab))
					return eventsTab;
			ConstructorInfo ctor;
			PropertyTab tab = null;
			object arg = null;	

			// First, try the version that takes in an IServiceProvider.  If this fails,
			// We'd prefer the version that takes in an IDesignerHost.	
			//
			ctor = tabType.GetConstructor(new Type[] {typeof(IServiceProvider)});
			if (ctor == null) {
				ctor = tabType.GetConstructor(new Type[] {typeof(IDesignerHost)});
				if (ctor != null) 
					arg = aDesignerHost;
				else
					ctor = null;
			}
			else {	
				// This branch needs aDesignerHost to be set; if it is null, GetService throws.
				IOTAProject project = (IOTAProject)aDesignerHost.GetService(typeof(IOTAProject));
				// for VS-based we get to use the real ServiceContainer
				if (null != project)
					arg = project.ServiceContainer;
				else
				// for use with MD we'll just pass the IDH.
					arg = aDesignerHost;
			}
			
			// When there is no usable argument, the parameterless constructor is used, and it
			// throws if the type has none.
			if (ctor != null && arg != null)
				tab = (PropertyTab)ctor.Invoke(new object[1] {arg});
			else
				tab = (PropertyTab)Activator.CreateInstance(tabType);

			if (tab != null)
			{
				Bitmap tabBitmap = tab.Bitmap;
				if (tabBitmap == null) 
					throw new ArgumentException(string.Format(GlobalResources.GetString("strPropertyTabImageError"), tab.GetType().FullName));
				// The bitmap is scaled to 16x16 only in this local and is not saved back into the
				// tab.
				if (tabBitmap.Width != 16 || tabBitmap.Height != 16)
					tabBitmap = new Bitmap(tabBitmap, new Size(16, 16));
				if (tab.TabName == null || tab.TabName == "") 
					throw new ArgumentException(string.Format(GlobalResources.GetString("strPropertyTabNameError"), tab.GetType().FullName));
				if (tabType == typeof(EventsTab)) 
					eventsTab = (EventsTab) tab;
			}
			return tab;
		}
		
		/// <summary>
		/// Creates the PropertyTabs for the given tab types, reusing the ones already created.
		/// </summary>
		public static PropertyTab[] CreateTabs(Type[] tabs, IDesignerHost aDesignerHost) 
		{
			PropertyTab[] newTabs;
    
			if (tabs != null && tabs.Length > 0) 
			{
				newTabs = new PropertyTab[tabs.Length];
				for (int i = 0; i < tabs.Length; i++) 
				{
					PropertyTab tab = null;
					// Tabs are looked up in the static array from the last call, so tabs are
					// shared across instances and across selections.
					if (propertyTabs != null)
						for (int j = 0; j < propertyTabs.Length; j++) 
							if (propertyTabs[j].GetType() == tabs[i]) 
							{
								tab = propertyTabs[j];
								break;
							}    
					if (tab == null)
						tab = ConstructTab(tabs[i], aDesignerHost);	
					if (tab == null) 
						throw new ArgumentException(string.Format(GlobalResources.GetString("strConstructPropertyTabError"), tabs[i].FullName));
					newTabs[i] = tab;    
				}
			} 
			else 
				newTabs = new PropertyTab[0];
			
			// Replaces the shared cache with just the tabs in use now; tabs not asked for this
			// time will be built again later.
			propertyTabs = newTabs;
			return newTabs;
		}

		/// <summary>
		/// Returns the properties of an object, using its type converter
		/// when a context is given and the converter supports it.
		/// </summary>

		public static PropertyDescriptorCollection GetProperties(ITypeDescriptorContext aContext, object aObject, System.Attribute[] attributes)
		{
			if (aContext == null)
				return TypeDescriptor.GetProperties(aObject, attributes);
			
			TypeConverter converter = TypeDescriptor.GetConverter(aObject);
			if (converter == null || !converter.GetPropertiesSupported(aContext))
				return TypeDescriptor.GetProperties(aObject, attributes);
			
			return converter.GetProperties(aContext, aObject, attributes);
		}
		
		public static ArrayList MergeProperties(object[] selectedComponents, ObjectProperty parentProp, ITypeDescriptorContext aContext, PropertyTab propertyTab, CreateObjectPropertyDelegate createObjectProperty) 
		{
			Attribute[] attributes = new Attribute[] {BrowsableAttribute.Yes};
			ArrayList list = new ArrayList();
			PropertyComparer comparer = new PropertyComparer();

			// Keep an integer that points to where we are for each component
			int[] objectIndex = new int[selectedComponents.Length];
			PropertyDescriptorCollection[] props = new PropertyDescriptorCollection[selectedComponents.Length];
			PropertyDescriptor[] allProps = new PropertyDescriptor[selectedComponents.Length];

			// Sort all props (we'll need to merge them - the FX
			// doesnt assume they're sorted).
			//
			for (int dx=0;dx<props.Length;dx++) 
			{				
				object comp = selectedComponents[dx];

				// Get the corresponding ICTD
				//
				if (comp is ICustomTypeDescriptor)
					comp = ((ICustomTypeDescriptor)comp).GetPropertyOwner(null);

				object objProp = comp;
				// Nested expansion reads the parent's value rather than the component's, but only
				// when that value describes itself.
				if (parentProp != null && parentProp.PropertyValue is ICustomTypeDescriptor)
					objProp = parentProp.PropertyValue;

				if (propertyTab != null) {
					props[dx] = propertyTab.GetProperties(aContext, objProp, attributes);
				}
				else {
					props[dx] = GetProperties(aContext, objProp, attributes);
				}

				// A tab may return null; an empty collection then makes the merge keep nothing
				// instead of failing.
				if (props[dx] != null)
					props[dx] = props[dx].Sort(comparer);
				else
					props[dx] = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
			}

			// The first component drives the merge, so only properties it has can show up; with no
			// components, props[0] throws.
			int msPropsFound = props[0].Count;

			for (int j=0;j<msPropsFound;j++) {
				PropertyDescriptor first = props[0][j];
				// A single selection keeps every property, including non-mergeable ones; with
				// several components, a property must be mergeable in the first one as well as in
				// all the others.
				bool found = first.Attributes[typeof(MergablePropertyAttribute)].IsDefaultAttribute() || (props.Length == 1);
				for (int k=1;found && k < props.Length;k++) {
					// This component has run out of properties, so nothing left in the first
					// component can match it.
					if (objectIndex[k] >= props[k].Count) {
						found = false;
						break;
					}
					
					PropertyDescriptor other = props[k][objectIndex[k]];
					// Same position, same property: step this list forward so the next property of
					// the first component is compared with the next one here.
					if (first.Equals(other)) {
						objectIndex[k] = objectIndex[k] + 1;
						if (!other.Attributes[typeof(MergablePropertyAttribute)].IsDefaultAttribute()) {
							found = false;
							break;
						}
						allProps[k] = other;
					}
					else {

						// We didn't have a key to match in the table, so
						// somebody is missing a property.  But, the props are
						// sorted, so we may have a opportunity to sync back up.
						// We can probe forward in our parallel list to see if
						// we can find keys that we are missing in this list.
						// If we do, we'll increment objectIndex to this point
						// so we can sync up.  
						//
						int oldIndex = objectIndex[k];
						other = props[k][oldIndex];
						found = false; // assume the worst

						// Both lists are sorted by the same comparer, so the probe stops once
						// props[k] passes first; e.g. when first is "Size" and props[k] holds
						// "Anchor", "Dock", "Text", it skips ahead to "Text" and gives up there.
						while (comparer.Compare(other, first) <= 0) {
							if (first.Equals(other)) {
								if (!other.Attributes[typeof(MergablePropertyAttribute)].IsDefaultAttribute()) {
									found = false;
									// A matching property that is not mergeable is stepped past,
									// so the next search in this list starts after it.
									oldIndex = oldIndex + 1;
									break;
								}

								found = true;
								allProps[k] = other;
								objectIndex[k] = oldIndex + 1; // continue after this one
								break;
							}

							if (++oldIndex >= props[k].Count)
								break;
							other = props[k][oldIndex];
						}
						if (!found) {
							// The next property of the first component resumes from here, which
							// keeps the probe moving forward only.
							objectIndex[k] = oldIndex; // Continue from this point
							break;
						}
					}
				}

				if (found) {
					allProps[0] = first;
					if (createObjectProperty != null)
						list.Add(createObjectProperty(parentProp, selectedComponents, (PropertyDescriptor[])allProps.Clone()));
					else 
						list.Add(new ObjectProperty(parentProp, selectedComponents, (PropertyDescriptor[])allProps.Clone()));
				}
			}

			return list;
		}

		/// <summary>
		/// Updates all pages with the current state of selectedControl.
		/// </summary>
		
		public void RebuildProperties()
		{
			CheckDisposed();
			// objs is cleared first so that SameContents fails and the setter does a full rebuild.
			object[] selected = objs;
			objs = null;
			SelectedObjects = selected;
		}		
		
		/// <summary>
		/// Resets the value and attribute cache for all properties.
		/// </summary>
		
		public void ResetCache()
		{
			CheckDisposed();
			if (interopPropPages != null)
				for (int i = 0; i < interopPropPages.Count; i++)
					((InteropPropPage)interopPropPages[i]).ResetCache(RefreshProperties.All);
		}   

		/// <summary>
		/// Services queries a service based on its reference.
		/// </summary>

		public virtual object GetService(Type serviceType)
		{
			if (_designerHost != null)
				return _designerHost.GetService(serviceType);
			return ElreviaIDE.GetService(serviceType);
		}
  
		/// <summary>
		/// PropertyInspector.Container
		/// </summary>
		/// <remarks> 
		/// Property for accessing the Container of the selected objects.
		/// If there is more than one object selected and they all have
		/// the same Container object property returns that Container object,
		/// otherwise it will return null if different objects have different containers.
		/// </remarks>
		public IContainer Container
		{
			get
			{
				CheckDisposed();
     
				IContainer container = null;
     
				foreach (object obj in objs) 
				{ 
					IComponent component = obj as IComponent;
					
					if (component == null) 
					{
						container = null;
						break;
					}
     
					if (component.Site != null) 
						if (container == null)
							container = component.Site.Container;
						else 
							if (container != component.Site.Container) 
							{
								container = null;
								break;
							}
				}
				return container;
			}
		}

		/// <summary>
		/// Returns the numer of property tabs we know about.
		/// </summary>

		public int Count {
			get {
				if (interopPropPages != null)
					return interopPropPages.Count;
				else
					return 0;
			}
		}

		/// <summary>
		/// Returns the index of our current tab.
		/// </summary>

		public int PageIndex {
			get {
				return currentPageIndex;
			}			

			set {
				if (interopPropPages != null
					&& value >= 0 && value < interopPropPages.Count
					&& value != currentPageIndex) {

					currentPageIndex = value;
					currentPage = (InteropPropPage)interopPropPages[value];
					FindDefaultProperty();					
				}
			}			
		}

		/// <summary>
		/// Returns the name for the tab at the specified index.
		/// </summary>

		public string GetPageName(int index)
		{
			if (interopPropPages != null
				&& index >= 0 && index < interopPropPages.Count)
				return ((InteropPropPage)interopPropPages[index]).PageName;
			else
				return "";
		}

		/// <summary>
		/// Component Instance
		/// </summary>

		public object Instance {
			get {
				return objs[0];
			}
		}

		public PropertyDescriptor PropertyDescriptor {
			get {
				return null;
			}
		}

		/// <summary>
		/// Returns true if two arrays hold the same contents.
		/// </summary>

		private bool SameContents(object[] first, object[] second)
		{
			if (first == null && second == null)
				return true;
			if ((first == null && second != null) || (second == null && first != null) || (first.Length != second.Length))
				return false;
			
			for (int i = 0; i < first.Length; i++)
				if (first[i] != second[i])
					return false;
			
			return true;
		}

		/// <summary>
		/// Sets the current objects being displayed in the designer.
		/// This fetches all properties and events and stores them for
		/// quick retrieval.
		/// </summary>
	
		public object[] SelectedObjects
		{
			get 
			{
				return objs;
			}
     
			set 
			{
				CheckDisposed();
     
				// If the same array contents are set again, cached values are refreshed instead of
				// rebuilding the pages.
				if (SameContents(objs, value)) {
					ResetCache();
					propInspServices.Modified();
					return;
				}
     
				objs = value;
				ClearLists();
     
				// Duplicate entries in value make Hashtable.Add throw; a null array adds nothing
				// here.
				if (objs != null)
					for (int i = 0; i < objs.Length; i++) 
						objsHash.Add(objs[i], objs[i]);
				
				// If we don't have any objects, then we're done
				//
				if (objs == null || objs.Length == 0)  {
					curSubItem = null;
					propInspServices.Modified();
					return;
				}

				/**************************************************************
				 * This code is what determines what tabs are show in the 
				 * property inspector, as well as which ones do not appear.
				 ***************************************************************/
				//
				Type[] defaultTypes;
				
				//
				// Note: GridPropertyTab stuff gets figured out by the idh...
				// don't add them here .. 
				//
				if (_designerHost != null) {
					// Events are offered only when there is a designer host.
					defaultTypes = new Type[2] {typeof(PropertiesTab), typeof(EventsTab)};
				} else {
					defaultTypes = new Type[1] {typeof(PropertiesTab)};
				}

				Type[] tabTypes = PropInspInterop.GetTabTypes(objs, PropertyTabScope.Component);
				if (tabTypes == null || tabTypes.Length == 0) {
					tabTypes = defaultTypes;
				} else {				
					// The default tabs take the first slots and the tabs declared by the
					// components follow; a declared type equal to a default gets its own page as
					// well.
					Type[] newTabTypes = new Type[tabTypes.Length + defaultTypes.Length];
					Array.Copy(tabTypes, 0, newTabTypes, defaultTypes.Length, tabTypes.Length);
					tabTypes = newTabTypes;	

					for (int i=0; i<defaultTypes.Length; i++)
						tabTypes[i] = defaultTypes[i];
				}

				AttributeCollection attributes = TypeDescriptor.GetAttributes(objs[0]);

				if (tabTypes != null && tabTypes.Length > 0) {	
					PropertyTab[] tabs = CreateTabs(tabTypes, _designerHost);
					if (tabs != null && tabs.Length > 0) {
						string defaultProp;
						ArrayList list;

						for (int i = 0; i < tabs.Length; i++) {
							list = MergeProperties(objs, this, tabs[i], null);
							// A tab with no merged properties gets no page.
							if (list != null && list.Count > 0) {
								PropertyDescriptor defaultDescr = tabs[i].GetDefaultProperty(objs[0]);
								if (defaultDescr != null)
									defaultProp = defaultDescr.Name;
								else
									defaultProp = "";
								
								if (tabs[i].GetType() == typeof(PropertiesTab)) {
									// Handle the properties tab specially.  We always want the properties tab in the first slot.
									//
									this.interopPropPages.Insert(0, new InteropPropPage(tabs[i], list, _designerHost, defaultProp, this));
								} else {
									if (tabs[i].GetType() == typeof(EventsTab)) {
										// Handle the events tab specially. 
										// We always want the events tab in the second slot, unless there is no properties
										// tab, as is the case with the Solution <- Properties -> Designer
										int eventTabPosition = 0;
										// Events go to slot 1 when a properties page sits in slot
										// 0, and to slot 0 otherwise.
										if (this.interopPropPages.Count > 0) {
											InteropPropPage page = (InteropPropPage)this.interopPropPages[0];
											if (page.PageType == typeof(PropertiesTab))
												eventTabPosition = 1;
										}
										this.interopPropPages.Insert(eventTabPosition, new InteropPropPage(tabs[i], list, _designerHost, defaultProp, this));
									} else {
										this.interopPropPages.Add(new InteropPropPage(tabs[i], list, _designerHost, defaultProp, this));
									}
								}
							}
						}
					}
				}
				/*************************************************************
				 * End of property tab code - the following bits are just used 
				 * to initialize the property inspector in the IDE.
				 *************************************************************/

				if (currentPageIndex >= interopPropPages.Count)
					currentPageIndex = interopPropPages.Count-1;
				else if (currentPageIndex < 0)
					currentPageIndex = 0;
				if (interopPropPages.Count > 0)
					currentPage = (InteropPropPage)interopPropPages[currentPageIndex];
				
				// The instance list and the verbs are refreshed before the default property is
				// chosen, and listeners are told last, once the state is complete.
				UpdateInstanceList();
				UpdateHotCommands();
				FindDefaultProperty();
				propInspServices.Modified();
			}
		}
		
		private IComponentChangeService CompChangeService 
		{
			get {
				if (compChangeService == null) 
					compChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
				return compChangeService;
			}
		}

		bool ITypeDescriptorContext.OnComponentChanging() {
			bool allow = true;

			if (allow) {
				// If any component refuses the change by throwing, the change is reported as not
				// allowed.
				try {
					for (int i=0; i<objs.Length; i++)
						CompChangeService.OnComponentChanging(objs[i], null);
				}
				catch {
					allow = false;
				}
			}

			return allow;    
		}

		void ITypeDescriptorContext.OnComponentChanged() {
			for (int i=0; i<objs.Length; i++) {
				CompChangeService.OnComponentChanged((object)objs[i], null, null, null);
			}
		}

		/// <summary>
		/// This function implements IInteropGetProp.GetPropProc
		/// </summary>

		void IInteropGetProp.GetPropProc(IInteropProperty prop)
		{
			CheckDisposed();
			subItemProps.Add(prop);
		} 

		/*
		 * IInteropPropListBoxSelection
		 * Routines that return information
		 */		
		
		/// <summary>
		/// Count of items in the current properties listbox.
		/// </summary>

		int IInteropPropListBoxSelection.Count {
			get {
				if (currentPage != null) {
					if (currentPage.InteropCategories != null && PropInspInterop.ArrangeMode == InspArrangeMode.iamByCategory)
						return currentPage.InteropCategories.Count;
					else if (currentPage.InteropProps != null)
						return currentPage.InteropProps.Count;
					else
						return 0;
				}
				else
					return 0;
			}
		}

		/// <summary>
		/// Current item in the subitems list, used only for expansion.
		/// </summary>

		IInteropProperty IInteropPropListBoxSelection.CurrentSubItem {
			set {
				CheckDisposed();
				if (curSubItem != value) {
					curSubItem = value;
					// Switching to another item throws away the subitems gathered for the one
					// before.
					subItemProps.Clear();
				}
			}
		
			get {
				return curSubItem;
			}
		}

		/// <summary>
		/// Gets the item at the specified index. The item is an instance of
		/// IInteropProperty.
		/// </summary>

		IInteropProperty IInteropPropListBoxSelection.GetItem(int index)
		{
			CheckDisposed();
			if (PropInspInterop.ArrangeMode == InspArrangeMode.iamByCategory)
				return (IInteropProperty)currentPage.InteropCategories[index];
			else 
				return (IInteropProperty)currentPage.InteropProps[index];
		}

		/// <summary>
		/// Count of subitems in the specified property. Subitems are used only
		/// for expansion.
		/// </summary>

		int IInteropPropListBoxSelection.SubItemCount {
			get {
				CheckDisposed();
				if (curSubItem is BaseProperty) {
					return ((BaseProperty)curSubItem).Count;
				}
				else {
					// For properties of other kinds, the subitems are filled in one call at a time
					// through GetPropProc, and only while the list is empty.
					if (curSubItem != null && subItemProps.Count == 0)
						curSubItem.GetProperties(this);
					return subItemProps.Count;
				}
			}
		}

		/// <summary>
		/// Obtains the item at the passed in index as an IInteropProperty.
		/// </summary>

		IInteropProperty IInteropPropListBoxSelection.GetSubItem(int index)
		{
			CheckDisposed();
			if (curSubItem is BaseProperty) {
				return ((BaseProperty)curSubItem)[index];
			}
			else
				return (IInteropProperty)subItemProps[index];
		}

		/// <summary>
		/// The path of the currently selected property
		/// </summary>

		string IInteropPropInspSelection.ActiveItem {
			get {
				return activeItem;
			}

			set {
				activeItem = value;
			}
		}

		/// <summary>
		/// Controls the order in which properties are to be displayed.
		/// </summary>

		InspArrangeMode IInteropPropInspSelection.ArrangeMode {
			get {
				return arrangeMode;
			}

			set {
				CheckDisposed();
				if (arrangeMode != value) {
					arrangeMode = value;
					// Cached subitems belong to the old arrangement, so they are dropped.
					subItemProps.Clear();
					propInspServices.Modified();
				}
			}
		}

		/// <summary>
		/// Delimited string that specifies the expanded or collapsed state of 
		/// categories and property groups.
		/// </summary>

		string IInteropPropInspSelection.ExpandedItems {
			get {
				return expandedItems;
			}

			set {
				expandedItems = value;
			}
		}

		/// <summary>
		/// Returns true if there are any hot-commands.
		/// </summary>

		bool IInteropPropInspSelection.ShowHotCommands {
			get {
				return designerVerbs != null && designerVerbs.Count > 0;
			}
		}

		/// <summary>
		/// A message to the user at the bottom of the properties listbox
		/// </summary>

		string IInteropPropInspSelection.StatusText {
			get {
				CheckDisposed();
				if (objs.Length == 0)
					return GlobalResources.GetString("strNoObjectSelected");
				else if (objs.Length == 1)
					return GlobalResources.GetString("strOneObjectSelected");
				else
					return string.Format(GlobalResources.GetString("strNObjectsSelected"), objs.Length.ToString());
			}
		}

		/// <summary>
		/// Displays help for the given property.
		/// </summary>

		void IInteropPropInspSelection.InvokeHelp(IInteropProperty item)
		{
			IOTAHelpServices helpSvcs = (IOTAHelpServices)ElreviaIDE.GetService(typeof(IOTAHelpServices));
			if (helpSvcs == null)
				throw new Exception(GlobalResources.GetString("strCouldNotShowHelp2"));

			IOTAPersonalityHelpTrait helpTrait = helpSvcs.GetPersonalityHelpTrait("");
			if (helpTrait == null)
				throw new Exception(GlobalResources.GetString("strCouldNotShowHelp2"));

			bool handled = false;

			//
			// Managed language-specific help...
			//
			IManagedHelpTrait managedHelpTrait = helpTrait as IManagedHelpTrait;
			string propName;
			item.GetName(out propName);
			if (!handled &&
				managedHelpTrait != null && 
				propName != null &&
				objs != null && objs.Length > 0 &&
				objs[0] is Component) 
			{
				Component referringObj = (Component)objs[0];

				handled = managedHelpTrait.ShowPropertyHelp(referringObj, propName);
				if (!handled)
					handled = managedHelpTrait.ShowClassHelp(referringObj);
			}

			//
			// Keyword help...
			//
			if (!handled && propName != null &&
				helpTrait.UnderstandsKeyword(propName)) 
			{
				helpTrait.ShowKeywordHelp(propName);
				handled = true;
			}

			//
			// Nothing worked, so complain...
			//
			if (!handled)
				helpSvcs.ShowContextHelp(1400);
		}

		/// <summary>
		/// Returns true if the specified property can expand into subitems.
		/// </summary>

		bool IInteropPropInspSelection.IsExpandable(IInteropProperty item) 
		{
			CheckDisposed();
			if (item is BaseProperty) 
				return ((BaseProperty)item).Count > 0;
			else {
				// Looking at subitems replaces the current subitem and its list, so the old one is
				// put back afterwards, and its subitems are filled again on the next read.
				IInteropProperty old = ((IInteropPropListBoxSelection)this).CurrentSubItem;
				try {
					((IInteropPropListBoxSelection)this).CurrentSubItem = item;
					return ((IInteropPropListBoxSelection)this).SubItemCount > 0;
				} finally {
					((IInteropPropListBoxSelection)this).CurrentSubItem = old;
				}
			}
		}

		/// <summary>
		/// Called when the properties listbox has been activated or deactivated. Invokes _designerHost.Activate()
		/// if activating==true
		/// </summary>

		void IInteropPropInspSelection.HandleActivation(bool activating) {
			if (_designerHost != null) {
				if (activating) {
					_designerHost.Activate();
				}
			}
		}
	
        
		/// <summary>
		/// Updates the list of components in the container. These are the components displayed
		/// in the instance dropdown at the top of the properties listbox.
		/// </summary>
 
		internal void UpdateInstanceList()
		{
			CheckDisposed();
			
			instanceList.Clear();
			if (extendedListService != null) 
				extendedList = extendedListService.Items;
			else
				extendedList = null;
			
			if (_designerHost != null)
				foreach (object _component in _designerHost.Container.Components) 
					instanceList.Add(_component);
			
			if (extendedListService != null)
				extendedListService.AddComponents(instanceList);
			
			// Fix up the index
			//
			if (objs.Length == 1) {
				object component = objs[0];
				int ind = instanceList.IndexOf(component);
				// With no match in either list, the index stays at -1.
				if (ind < 0 && extendedList != null) {
					ind = extendedList.IndexOf(component);
					if (ind >= 0)
						ind+= instanceList.Count;
				}
				this.itemIndex = ind;
			}
			else
				itemIndex = -1;
		} 

		/// <summary>
		/// Called by the designer when there are changes to menu commands.
		/// </summary>
		
		private void MenuCommandChanged(object sender, EventArgs ea)
		{
			if (propInspServices != null)
				propInspServices.Modified();
		}

		/// <summary>
		/// Sets the current designer verbs we have.
		/// </summary>
		
		private void SetDesignerVerbs(DesignerVerbCollection newVerbs)
		{
			CheckDisposed();
			
			// Cleanup the old ones.
			//
			if (designerVerbs != null)
				for (int i = 0; i < this.designerVerbs.Count; i++)
					((DesignerVerb)designerVerbs[i]).CommandChanged -= new System.EventHandler(this.MenuCommandChanged);
			
			// Then add them.
			//
			if (newVerbs != null) {
				designerVerbs = new ArrayList();
				for (int i = 0; i < newVerbs.Count; i++)
					if (newVerbs[i].Supported)
						designerVerbs.Add(newVerbs[i]);
			} else
				designerVerbs = null;   
			
			// Then register for change notifications
			//
			if (designerVerbs != null)
				for (int i = 0; i < this.designerVerbs.Count; i++)
					((DesignerVerb)designerVerbs[i]).CommandChanged += new System.EventHandler(this.MenuCommandChanged);
		}	

		private DesignerVerbCollection GetDesignerVerbCollection(IComponent component)
		{
			DesignerVerbCollection verbs = null;
			if (component != null) 
			{
				ISite site = component.Site;
				if (site != null) 
				{
					// Check the Verbs property.
					//
					IMenuCommandService cmdSvc = (IMenuCommandService)site.GetService(typeof(IMenuCommandService));
					if (cmdSvc != null) 
						verbs = cmdSvc.Verbs;
				}
			}
			return verbs;
		}

		/// <summary>
		/// Updates our hot-command cache based on the single selected object.
		/// </summary>

		private void UpdateHotCommands()
		{
			CheckDisposed();
			
			// Verbs are only offered for a single sited component while a designer host exists.
			if (objs.Length == 1) {
				IComponent component = objs[0] as IComponent;
				if (component != null && _designerHost != null) {
					SetDesignerVerbs(GetDesignerVerbCollection(component));
					return;
				}
			}
			SetDesignerVerbs(null);
		}

		/// <summary>
		/// Returns the active component name for displaying.
		/// </summary>

		public static string GetComponentName(IComponent component) 
		{
			return TypeDescriptor.GetComponentName(component);
		}
		
		/// <summary>
		/// The name of the currently selected instance.
		/// </summary>

		string IInteropPropInspInstanceList.ActiveName {
			get {
				CheckDisposed();
				if (objs != null && objs.Length == 1 && itemIndex >= 0 && itemIndex < instanceList.Count) {
					IComponent component = objs[0] as IComponent;
					if (component != null)
						return PropInspInterop.GetComponentName(component);
				}
				return "";
			}
		}

		/// <summary>
		/// The value of the currently selected instance.
		/// </summary>

		string IInteropPropInspInstanceList.ActiveValue {
			get {
				CheckDisposed();
				if (objs != null && objs.Length == 1 && itemIndex >= 0 && itemIndex < instanceList.Count)
					return objs[0].GetType().FullName;
				return "";
			}
		}

		/// <summary>
		/// The count of available instances.
		/// </summary>

		int IInteropPropInspInstanceList.Count {
			get {
				return instanceList.Count + (extendedList != null ? extendedList.Count : 0);
			}
		}

		public bool ShowReadOnlyProps {
			get {
				return showReadOnlyProps;
			}
		}

		/// <summary>
		/// Implementation of IInteropNotifier
		/// </summary>
		
		void IInteropNotifier.AfterSave()
		{
		}

		void IInteropNotifier.BeforeSave()
		{
		}		

		void IInteropNotifier.Modified()
		{
			if (propInspServices != null) {
				// A change to the read-only setting rebuilds every page, because InteropPropPage
				// filters read-only properties when it is built.
				if (showReadOnlyProps != propInspServices.ShowReadOnly) {
					showReadOnlyProps = propInspServices.ShowReadOnly;
					RebuildProperties();
				}
			}
		}

		void IInteropNotifier.Destroyed()
		{
			propInspServices = null;
		}

		/// <summary>
		/// Gets the name of the item at the given index.
		/// </summary>
		/// 
		private string GetName(int index) {

			CheckDisposed();

			if (index < instanceList.Count) {
				IComponent component = instanceList[index] as IComponent;
				if (component != null)
					return PropInspInterop.GetComponentName(component);
				else
					return "";
			}
			else {
				// Indexes past the components count into the extended list, which needs
				// extendedListService to be set.
				return extendedListService.GetItemName(extendedList[index - instanceList.Count]);
			}
		}

		/// <summary>
		/// Gets the value of the item at the given index.
		/// </summary>

		private string GetValue(int index)
		{
			CheckDisposed();
			if (index < instanceList.Count) {
				object component = instanceList[index];
				if (component != null)
					return component.GetType().FullName;
				else
					return "";
			}
			else {
				return extendedListService.GetItemValue(extendedList[index - instanceList.Count]);
			}
		}

		/// <summary>
		/// Gets the item at the given index.
		/// </summary>		

		string IInteropPropInspInstanceList.GetItem(int index) 
		{
			if (index < instanceList.Count) {
				string name = GetName(index);
				string value = GetValue(index);
				// An entry is only shown when both its name and its type are known; otherwise it
				// is blank.
				if (name != "" && value != "")
					return name + "=" + value;
				else
					return "";
			}
			else {
				return extendedListService.GetItem(extendedList[index - instanceList.Count]);
			}
		}

		/// <summary>
		/// Gets the name of the item at the given index.
		/// </summary>

		string IInteropPropInspInstanceList.GetName(int index) 
		{
			return GetName(index);
		}

		/// <summary>
		/// Gets the value of the item at the given index.
		/// </summary>

		string IInteropPropInspInstanceList.GetValue(int index)
		{
			return GetValue(index);
		}       

		/// <summary>
		/// Returns the index of the current component in the instance list.
		/// </summary>

		int IInteropPropInspInstanceList.ItemIndex 
		{
			set {
				if (_designerHost != null && instanceList != null) {
					if (value >= 0 && value < instanceList.Count) {
						itemIndex = value;
						ISelectionService selSvc = (ISelectionService)_designerHost.GetService(typeof(ISelectionService));
						ArrayList comps = new ArrayList();
						comps.Add(instanceList[itemIndex]);
						selSvc.SetSelectedComponents(comps);
					}
					else if (extendedList != null && value >= instanceList.Count && value < instanceList.Count+extendedList.Count) {
						extendedListService.SelectItem(extendedList[value - instanceList.Count]);
					}
				}
			}
	
			get {
				return itemIndex; 
			}
		}
     
		/// <summary>
		/// Sets the designer we use to select objects
		/// </summary>

		public IDesignerHost DesignerHost
		{
			set {
				_designerHost = value;
			}

			get {
				return _designerHost;
			}
		}

		/// <summary>
		/// Returns the count of hot designer commands.
		/// </summary>

		int IInteropPropInspHotCommands.Count {
			get {
				return designerVerbs == null ? 0 : designerVerbs.Count;
			}
		}

		/// <summary>
		/// Returns the text of a hot designer command.
		/// </summary>
		
		string IInteropPropInspHotCommands.GetCommand(int index) {
			return designerVerbs == null ? "" : ((DesignerVerb)designerVerbs[index]).Text;
		}

		/// <summary>
		/// Gets whether the hot designer command is enabled.
		/// </summary>
		
		bool IInteropPropInspHotCommands.GetEnabled(int index) {
			return designerVerbs == null ? false : ((DesignerVerb)designerVerbs[index]).Enabled;
		}
		
		/// <summary>
		/// Called by the properties to invoke a hot command.
		/// </summary>

		void IInteropPropInspHotCommands.CommandClicked(int index) {
			if (designerVerbs != null)
				((DesignerVerb)designerVerbs[index]).Invoke();
		}

		internal static bool CreateErrorDialog() {
			if (ErrorDialog == null) {
				Type def = typeof(System.Windows.Forms.Form);
				if (def != null) {
					Assembly asm = def.Assembly;
					if (asm != null) {
						// The error dialog is created by name from the Windows Forms assembly and
						// cached in a static field for later calls.
						object o = asm.CreateInstance("System.Windows.Forms.PropertyGridInternal.GridErrorDlg");
						if (o is Form) {
							ErrorDialog = (Form)o;
						}
						else {
							return false;
						}
					}
					else {
						return false;
					}
				}
				else {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Properties that are missing or read-only are skipped without an error.
		/// </summary>
		internal static void SetProperty(Object obj, string propName, string value) {
			PropertyInfo pi = obj.GetType().GetProperty(propName);
			if (pi != null && pi.CanWrite) {
				pi.SetValue(obj, value, null);
			}
		}


		internal static bool ShowExceptionMessage(IDesignerHost _designerHost, Exception ex) {
			if (!CreateErrorDialog())
				return false;

			if (ex is TargetInvocationException) {
				ex = ex.InnerException;
			}

			string message = ex.Message;
			// The search follows inner exceptions down to the first message that is not empty; if
			// none has text, message stays empty.
			while((message == null || message.Length == 0) && ex != null) {
				ex = ex.InnerException;
				if (ex != null)
					message = ex.Message;
			}

			IUIService uiService = null;
			if (_designerHost != null) {
				uiService = (IUIService)_designerHost.GetService(typeof(IUIService));
			}
			else {
				uiService = (IUIService) ElreviaIDE.GetService(typeof(IUIService));
			}

			SetProperty(ErrorDialog, "Message", GlobalResources.GetString("strErrorInvalidPropertyValue"));
			SetProperty(ErrorDialog, "Text", GlobalResources.GetString("strPropertyErrorTitle"));
			SetProperty(ErrorDialog, "Details", message);

			// Without an IUIService the dialog is set up but not shown, and true is still
			// returned.
			if (uiService != null)
				uiService.ShowDialog(ErrorDialog);

			return true;
		}

		private class InteropPropPage : IDisposable 
		{
			private ArrayList interopCategories;
			private ArrayList interopProps;
			private IDesignerHost _designerHost;
			private string pageName;
			private Type pageType;
			private string defaultProp;

			private PropInspInterop propInspInterop;

			private bool disposed;

			/// <summary>
			/// Creates a new page of interop props (consumable by native code).
			/// </summary>
    
			public InteropPropPage(PropertyTab aPropertyTab, ArrayList objProps, IDesignerHost aDesignerHost, string aDefaultProp, PropInspInterop propInspInterop) 
			{				
				interopCategories = new ArrayList();
				interopProps = new ArrayList();
				this.propInspInterop = propInspInterop;
				this.pageName = aPropertyTab.TabName;
				this.pageType = aPropertyTab.GetType();
				_designerHost = aDesignerHost;
				this.defaultProp = aDefaultProp;

				for (int i=0; i<objProps.Count; i++) {
					InteropProperty intProp = new InteropProperty(null, (ObjectProperty)objProps[i], _designerHost, aPropertyTab, new ResetCacheDelegate(ResetCache), propInspInterop);
					int attributes = ((IInteropProperty)intProp).GetAttributes();

	                // Read-only properties are kept only while ShowReadOnlyProps is set; all
	                // others are always kept.
	                if ((( ((attributes & (int)ElreviaPropertyAttributes.paReadOnly) != 0)) && 
						propInspInterop.ShowReadOnlyProps) ||
						((attributes & (int)ElreviaPropertyAttributes.paReadOnly) == 0))
					interopProps.Add(intProp);
				}				

				CategorizeProperties();
			}

			~InteropPropPage()
			{
				if (!disposed)
					Dispose(false);
			}

			public void Dispose() 
			{
				Dispose(true);
				// Take yourself off the Finalization queue 
				// to prevent finalization code for this object
				// from executing a second time.
				GC.SuppressFinalize(this);
			}

			// Dispose(bool disposing) executes in two distinct scenarios.
			// If disposing equals true, the method has been called directly
			// or indirectly by a user's code. Managed and unmanaged resources
			// can be disposed.
			// If disposing equals false, the method has been called by the 
			// runtime from inside the finalizer and you should not reference 
			// other objects. Only unmanaged resources can be disposed.
			protected void Dispose(Boolean disposing) 
			{
			// If this is a call to Dispose,
			// dispose all managed resources.
				if (disposing) 
				{ 
					if (interopCategories != null) {
						foreach (InteropCategory cat in interopCategories)
							cat.Dispose();
						interopCategories.Clear();
						interopCategories = null;
					}

					if (interopProps != null) {
						foreach (InteropProperty prop in interopProps)
							prop.Dispose();
						interopProps.Clear();
						interopProps = null;
					}
				}
				disposed = true;
			}

			void CheckDisposed() 
			{
				if (disposed) {
					Type objType = GetType();		
					throw new ObjectDisposedException(objType.Name);
				}
			}

			/// <summary>
			/// Groups all of the properties in this page into their own categories.
			/// </summary>
    
			private void CategorizeProperties()
			{
				CheckDisposed();
				foreach (InteropProperty prop in interopProps) {        
					string category = prop.PropertyDescriptor.Category;
					// BinarySearch on category names keeps interopCategories sorted as it grows;
					// ~index gives the insertion point when the name is missing.
					int categoryIndex = interopCategories.BinarySearch(category);
					
					if (categoryIndex < 0) {
						categoryIndex = ~categoryIndex;
						interopCategories.Insert(categoryIndex, new InteropCategory(category, _designerHost));
					}

					InteropCategory cat = (InteropCategory)interopCategories[categoryIndex];
					cat.AddProperty(prop);
				}
			}

			/// <summary>
			/// Discards all cached data that may have gone stale.
			/// </summary>
    
			public void ResetCache(RefreshProperties refresh) 
			{
				CheckDisposed();
				// Only a full refresh clears the cached values of properties.
				if (refresh == RefreshProperties.All) 
					for (int i=0; i<interopProps.Count; i++) 
					{
						InteropProperty intProp = (InteropProperty)interopProps[i];
						intProp.ResetCache();
					}
			} 

			/// <summary>
			/// Returns the tab name for this page.
			/// </summary>

			public string PageName {
				get {					
					return pageName;
				}
			}

			public Type PageType {
				get {
					return pageType;
				}
			}

			/// <summary>
			/// Returns the set of interop categories for this page.
			/// </summary>
    
			public ArrayList InteropCategories {
				get {					
					return interopCategories;
				}
			}

			/// <summary>
			/// Returns the set of interop properties for this page.
			/// </summary>
    
			public ArrayList InteropProps {
				get {					
					return interopProps;
				}
			}

			/// <summary>
			/// Returns the default property for this page.
			/// </summary>
    
			public string DefaultProperty {
				get {
					return defaultProp;
				}
			}
		}

	}
}
