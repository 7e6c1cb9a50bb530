/*
 * Supplies the property browser with the editable properties of model elements, built from
 * factories that property extension providers contribute. Providers are collected when extension
 * providers load. Once plugins load, their editors, categories and factories are registered, and
 * property infos then bind each factory to a language and metaclass in the nested HashContainer.
 * GetCachedPropertiesInfo resolves an element's factories, builds and caches its properties, hooks
 * their editing events and filters out hidden ones, while model, settings and description
 * notifications evict those caches. The editing events toggle a flag that decides whether a model
 * change also refreshes the property browser.
 */
using System;
using System.Collections;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.Inspector;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;
using IPropertyDescriptor = Elrevia.Together.OpenAPI3.Inspector.IPropertyDescriptor;


namespace Elrevia.Together.Core.Properties
{
	/// <summary>
	/// The registries are filled only from notifications, so lookups return null or empty results
	/// until the plugins-loaded event has been handled.
	/// </summary>
	internal class PropertyManager : IPropertyManagerEx, IPropertyManager, INotificationListener, IPropertyCollector
	{
		#region members

		/// <summary>
		/// Category Id to category; a later category with the same Id replaces the earlier one.
		/// </summary>
		Hashtable _hashLocatedPropCat = new Hashtable();
		/// <summary>
		/// Factory Id to factory; used only to resolve the factory a property info names, not to
		/// build properties directly.
		/// </summary>
		Hashtable _hashLocatedPropFact = new Hashtable();
		/// <summary>
		/// Language and metaclass to the factories used when building an element's properties.
		/// </summary>
		HashContainer _hashContainer = new HashContainer();
		/// <summary>
		/// Element id to its visible properties, a filtered view of the entry in
		/// _hashPropsExtended; both are evicted together.
		/// </summary>
		Hashtable _hashProps = new Hashtable();
		/// <summary>
		/// Element id to every built property, hidden ones included, with editing events already
		/// hooked.
		/// </summary>
		Hashtable _hashPropsExtended = new Hashtable();
		/// <summary>
		/// Editor Id to editor, served by GetEditor.
		/// </summary>
		Hashtable _hashLocatedPropEditor = new Hashtable();

		#region constructor

		public PropertyManager()
		{
			
			// generic event subscription
			NotificationDispatcher.Instance.SubscribeToCategory( EVENT_CATEGORY.EVTCTG_ExtensionProvider, this );
			NotificationDispatcher.Instance.SubscribeToCategory( EVENT_CATEGORY.EVTCTG_Model, this );
			NotificationDispatcher.Instance.SubscribeToCategory( EVENT_CATEGORY.EVTCTG_Support, this );
			NotificationDispatcher.Instance.SubscribeToCategory( EVENT_CATEGORY.EVTCTG_Plugin, this );

			// The two delegates are created once and shared, so every property built by
			// GetCachedPropertiesInfo reports to the same handlers.
			_csPropertySetting = new PropertySetEventHandler(_OnPropertySetting);
			_csPropertySet = new PropertySetEventHandler(_OnPropertySet);
		}
		#endregion constructor
		#region Notify
		/// <summary>
		/// Dispatches on the category, then casts Message to that category's enum; messages not
		/// listed are ignored.
		/// </summary>
		public void Notify(NotificationEventArgs Args)
		{
			switch ( Args.Category )
			{

				case EVENT_CATEGORY.EVTCTG_ExtensionProvider:
				{
					EXTENSION_PROVIDER_EVENTS _TypeOfEvent = (EXTENSION_PROVIDER_EVENTS)Args.Message;
					switch ( _TypeOfEvent )
					{
						case EXTENSION_PROVIDER_EVENTS.ExtensionProvidersLoaded:
                            // Collects the loaded property extensions; they are only read when the
                            // plugins-loaded event arrives, so registration depends on this event
                            // having come first.
                            IEnumerator _enum = ExtensionManagerAccess.Manager.GetLoadedExtensions("Module.ExtType.Property");
							while ( _enum.MoveNext() )
							{
								_propertyProviders.Add( _enum.Current as IPropertyExtensionProvider);
							}
							break;
					}

					break;
				}
				case EVENT_CATEGORY.EVTCTG_Plugin:
				{

					PLUGIN_EVENTS _Event = (PLUGIN_EVENTS)Args.Message;
					switch ( _Event )
					{
						case PLUGIN_EVENTS.PLUGIN_PluginsLoaded:
							// Order matters: AddPropertyInfo looks each info's factory up by Id in
							// the factory table, so factories must be registered before infos, and
							// an info whose factory is not present is dropped. Clearing the
							// providers afterwards means a second plugins-loaded event registers
							// nothing new unless providers are loaded again.
							AddEditors();
							AddEnrtiesToCategories();
							AddPropertyFactories();
							AddPropertyInfo();
							_propertyProviders.Clear();
							break;
					}

					break;
				}
				case EVENT_CATEGORY.EVTCTG_Model:
				{
					MODEL_EVENTS _Event = (MODEL_EVENTS)Args.Message;
					switch ( _Event )
					{
						case MODEL_EVENTS.MODEL_ModelChanged:
							// Evicts stale cache entries first so the browser refresh below
							// rebuilds from the new model state. The refresh is skipped while a
							// modal editor holds the flag, between _OnPropertySetting and
							// _OnPropertySet.
							RefreshContainer_events();
							if (!_isRefreshEnabled)
							{
								// Reinspect the object
								IdeService.Instance.RefreshPropertyBrowser();
							}
							break;
					}
					break;
				}
				case  EVENT_CATEGORY.EVTCTG_Support:
					switch( (SUPPORT_EVENTS)Args.Message)
					{
						case SUPPORT_EVENTS.SUPPORT_EVENTS_SETTINGSCHANGED:
							 // Settings and description changes can alter any element's
							 // properties, so the whole cache is dropped rather than single
							 // entries.
							 ClearCachedInspectors();
							break;
						case SUPPORT_EVENTS.SUPPORT_EVENTS_DESCRIPTIONCHANGED:
							ClearCachedInspectors();
							break;
					}
				break;
			}
		}
		#endregion Notify

		#region IPropertyManager Members

		/// <summary>
		/// Something unique, doesn't have to be registered with Extension server!
		/// </summary>
		public string Id
		{
			// Uses the runtime type, so a subclass reports its own full name.
			get
			{
				return this.GetType().FullName;
			}
		}

		#endregion

		/// <summary>
		/// Two-level lookup: visible list first, then the complete list, and only then a build from
		/// factories. Empty arrays count as misses, so an element with no properties, or a missing
		/// or deleted one, is rebuilt on every call. Example: element 42 with factories for one
		/// visible and one hidden property caches two entries in _hashPropsExtended and one in
		/// _hashProps, and returns that one.
		/// </summary>
		private IProperty[] GetCachedPropertiesInfo(int m_idElem)
		{
			IProperty[] properties = _hashProps[m_idElem] as IProperty[];

			if (properties == null || properties.Length == 0)
			{
				IProperty[] CompleteProperties = _hashPropsExtended[m_idElem] as IProperty[];
				if ((CompleteProperties == null) || (CompleteProperties.Length == 0) )
				{
					ArrayList PropertieList = new ArrayList();
				
					Element element = ModelAccess.getInstance().findElement(m_idElem);
					if ((element != null) && (!element.isDeleted()))
					{
						// A reference element takes its type and language from the entity it
						// points to, while the element itself is still what the factories receive.
						Entity entity = (element is Reference)?(element as Reference).getEntity():(element as Entity);
						string sTypeID = ((PropertyMap)entity).getPropertyValue("$registrationClass");
						string sLanguage = ((PropertyMap)entity).getPropertyValue("$language");
						// Language-specific factories for the metaclass come first, then those
						// registered for every language.
						IEnumerator eFact = _hashContainer.GetFactories(sLanguage, sTypeID );
						while (eFact.MoveNext())
						{
							// A multi-property factory may yield several properties; any other
							// entry is treated as a single-property factory.
							IMultiPropertyFactory multipropfact = eFact.Current as IMultiPropertyFactory;
							if( null != multipropfact)
							{
								foreach(IProperty prop in multipropfact.CreateProperties(element))
                                {
                                    // Hooking here means only cached properties drive the refresh
                                    // flag; GetPropertiesInfo builds properties without these
                                    // handlers.
                                    if (prop != null)
									{
										//hooking up the editing events
										prop.OnPropertySetting += _csPropertySetting;
										//hooking up the editing events
										prop.OnPropertySet += _csPropertySet;

										PropertieList.Add(prop);
										
									}
								}
							}
							else
							{

								IPropertyFactory PropFactory = eFact.Current as IPropertyFactory;
								IProperty prop = PropFactory.CreateProperty(element);

                                if (prop != null)
								{
									//hooking up the editing events
									prop.OnPropertySetting += _csPropertySetting;
									//hooking up the editing events
									prop.OnPropertySet += _csPropertySet;

									PropertieList.Add(prop);
								
								}
							}
						}
					}

					CompleteProperties = new IProperty[PropertieList.Count];
					PropertieList.CopyTo(CompleteProperties);
					// Stored even when empty, though an empty entry is ignored by the lookup
					// above.
					_hashPropsExtended[m_idElem] = CompleteProperties;
				}
				//only the properties not flagged isInPropertyBrowser are kept

				{
                    ArrayList _tmpList = new ArrayList();

                    // Hidden properties stay in the complete cache but are left out of what is
                    // returned and cached as visible.
                    for (int i = 0; i < CompleteProperties.Length; i++)
                    {
                        // The filter keeps only properties whose Hidden bit is clear.
                        if ((CompleteProperties[i].Attributes & PropertyAttributes.Hidden) != PropertyAttributes.Hidden)
                        {
                            _tmpList.Add(CompleteProperties[i]);
                        }
                    }
                    properties = new IProperty[_tmpList.Count];
                    _tmpList.CopyTo(properties);
                    _hashProps[m_idElem] = properties;
                }

			}

			return properties;
		}
		#region IPropertyManager Members

		/// <summary>
		/// Returns null when the element id is unknown; a deleted element whose cache entry was
		/// evicted still yields an object, with an empty property list.
		/// </summary>
		public IInspectableObject GetInspectableObject(int nId)
		{
			IInspectableObject m_inspectableObject = null;
		
			Element element = ModelAccess.getInstance().findElement(nId);
			if (element != null)
			{
				m_inspectableObject = new InspectableObject(element, GetCachedPropertiesInfo(nId));
			}

			return m_inspectableObject;
		}

		public IPropertyCategory GetCategory(string categoryId)
		{
			return _hashLocatedPropCat[categoryId] as IPropertyCategory;
		}


		public IPropertyEditor GetEditor(string id)
		{
			return _hashLocatedPropEditor[id] as IPropertyEditor;
		}

		/// <summary>
		/// Flag used to refresh the property grid after an editor
		/// modifies the current object
		/// </summary>
		public bool IsRefreshEnabled
		{
			// The stored flag is inverted: setting true stores false, which lets model changes
			// refresh the browser; true in the field means a modal edit is holding refresh back.
			set 
			{
				_isRefreshEnabled = !value;
			}

			get 
			{
				return !_isRefreshEnabled;
			}
		}

		/// <summary>
		/// Null is ignored and a duplicate Id overwrites the earlier entry; the same holds for
		/// AddEditor and AddPropertyFactory.
		/// </summary>
		protected void AddCategory(IPropertyCategory category)
		{
			if (category!=null)
			{
				_hashLocatedPropCat[category.Id] = category;
			}
		}

		protected void AddEditor(IPropertyEditor editor)
		{
			if (editor!=null)
			{
				_hashLocatedPropEditor[editor.Id] = editor;
			}
		}

		protected void AddPropertyFactory(IPropertyFactory factory)
		{
			if (factory!=null)
			{
				_hashLocatedPropFact[factory.Id] = factory;
			}
		}

		/// <summary>
		/// Binds the factory whose Id equals the info's Id to every non-null metaclass the info
		/// lists, under the info's language; a null language makes the factory generic. An info
		/// with no matching factory, or with no metaclasses, adds nothing.
		/// </summary>
		protected void AddPropertyInfo(IPropertyInfo propInfo)
		{
			if (propInfo == null)
				return;
			IPropertyFactory _PropFcatory = _hashLocatedPropFact[propInfo.Id] as IPropertyFactory;
			if (_PropFcatory == null)
				return;

			string[] ArrayMetaclasses = propInfo.GetMetaclasses();
			if (null != ArrayMetaclasses)
			{
				for (int i = 0; i < ArrayMetaclasses.Length; ++i)
				{
					string metaclass = ArrayMetaclasses[i];
					if (metaclass != null)
					{
						_hashContainer.Add(propInfo.Language, metaclass, _PropFcatory);
					}
				}
			}
		}

	

		#endregion


		#region helper classes
		

		//Keeps the language specific properties
		private class HashContainer
		{
			/// <summary>
			/// Language to a table of metaclass to factory set.
			/// </summary>
			Hashtable m_langHashtable = new Hashtable();
			/// <summary>
			/// Metaclass to the factories that apply to every language.
			/// </summary>
			Hashtable m_GenericMetaData = new Hashtable();

			/// <summary>
			/// Example: Add("java", "Class", F) puts F in m_langHashtable["java"]["Class"], while
			/// Add(null, "Class", G) puts G in m_GenericMetaData["Class"].
			/// </summary>
			public void Add(string lang, string metaclass, IPropertyFactory factory)
			{
				if (metaclass == null)
					return;//can not contain a factory without a name

									

				Hashset factories;
				if (lang == null)
				{
					//factories registered without a language
					//apply to every language
					factories = m_GenericMetaData[metaclass] as Hashset;
					if (factories == null)
					{
						factories = new Hashset();
						m_GenericMetaData[metaclass] = factories;
					}

					factories.Add(factory);
					return;
				}
				else
				{
					Hashtable classMethods = m_langHashtable[lang] as Hashtable;
					if (classMethods == null)
					{
						classMethods = new Hashtable();
						m_langHashtable[lang] = classMethods;
					}

					factories = classMethods[metaclass] as Hashset;
					if (factories == null)
					{
						factories = new Hashset();
						classMethods[metaclass] = factories;
					}

					factories.Add(factory);
				}
			}
			/// <summary>
			/// Returns the enumerator of a fresh set, so callers cannot change the registry through
			/// it. Continuing the example, ("java", "Class") yields F and G, ("csharp", "Class")
			/// yields only G, and a null metaclass yields nothing. A null language skips straight
			/// to the generic factories.
			/// </summary>
			public IEnumerator GetFactories(string language, string metaclass)
			{
				Hashset factories = new Hashset();
				if (null != metaclass)
				{
					if (null != language)
					{
						//Get Factories matching the language
						Hashtable classMethods = m_langHashtable[language] as Hashtable;
						if (classMethods!=null)
						{
							Hashset predFactories = classMethods[metaclass] as Hashset;
							if (null != predFactories)
							{
								factories.AddRange(predFactories);
							}
						}
					}
					

					//Get Factories matching the metamodel
					Hashset gfactories = m_GenericMetaData[metaclass] as Hashset;
					if (null != gfactories)
					{
						factories.AddRange( gfactories);
					}
				}

				return factories.GetEnumerator();
			}
		}
		#endregion helper classes

		#endregion members



		#region Methodes - privat

		/// <summary>
		/// Adding the Editors of all the property extension providers
		/// </summary>
		private void AddEditors()
		{
			IPropertyEditor[] _Editors;

			// A provider whose array is null contributes nothing; the other registration loops
			// below follow the same pattern.
			foreach(IPropertyExtensionProvider editorProvider in _propertyProviders)
			{
				_Editors = editorProvider.PropertyEditors;
				if (_Editors != null)
				{
					for (int i = 0; i < _Editors.Length; i++)
					{
						this.AddEditor(_Editors[i]);
					}
				}
			}
		}

		/// <summary>
		/// Adding the Categories of all the property extension providers
		/// </summary>
		private void AddEnrtiesToCategories()
		{
			IPropertyCategory[] _Categories;

            foreach(IPropertyExtensionProvider categoryProvider in _propertyProviders)
			{
				_Categories = categoryProvider.PropertyCategories;
				if (_Categories != null)
				{
					for (int i = 0; i < _Categories.Length; i++)
					{
						this.AddCategory(_Categories[i]);
					}
				}
			}
		}

		/// <summary>
		/// will add the factories
		/// </summary>
		private void AddPropertyFactories()
		{
            foreach(IPropertyExtensionProvider propProvider in _propertyProviders)
			{
				IPropertyFactory[] _PropFactories = propProvider.PropertyFactories;

				if (_PropFactories != null)
				{
					for (int i = 0; i < _PropFactories.Length; i++)
					{
						this.AddPropertyFactory(_PropFactories[i]);
					}
				}
			}
		}

		private void AddPropertyInfo()
		{
			IPropertyInfo[] pi;

            foreach(IPropertyExtensionProvider propInfoProvider in _propertyProviders)
			{
				pi  = propInfoProvider.PropertyInfos;
				if (pi != null)
				{
					for (int i = 0; i < pi.Length; i++)
					{
						this.AddPropertyInfo(pi[i]);
					}
				}
			}
		}

		/// <summary>
		/// This is needed after the model changes. The model delta tells
		/// which elements were changed, and their cached properties are removed;
		/// if a total update is required all the caches are cleaned
		/// </summary>
		private void RefreshContainer_events()
		{
			// A total update clears everything; otherwise only the ids in the delta are evicted.
			// Exceptions are traced and not rethrown, so Notify still goes on to the browser
			// refresh.
			try
			{
				ModelDelta _Delta = ModelAccess.getInstance().getModelDelta();	
				if (_Delta.isTotalUpdateRequired())
				{
					ClearCachedInspectors();
				}
				else
				{
					_ModelNotifyUpdates(_Delta);
				}
			}
			catch (Exception _Ex)
			{
				DebugMonitor.TraceException( this, _Ex);
			}
		
		}

		#region Helper Functions

		/// <summary>
		/// Evicts each id the enumerator yields, passing the flag on to RemoveCached.
		/// </summary>
		private void _LoopUpdates(IIdEnumerator	enumerator, bool isDeleted)
		{
			while(enumerator.MoveNext())
			{
				int _ID = enumerator.CurrentId;
				RemoveCached(_ID, isDeleted);
			}
		}


		private void _ModelNotifyUpdates(ModelDelta _Delta)
		{
			// Changed, deleted and reference-collection entries are all handled alike: evicted
			// here and rebuilt on the next request.
			_LoopUpdates(_Delta.getChangedElements(), false);
			_LoopUpdates(_Delta.getDeletedElements(), true);
			_LoopUpdates(_Delta.getModifiedReferenceCollections(), false);
		}

		#endregion
		/// <summary>
		/// Removes the cached property informations of the given elements
		/// </summary>
		private void _RemoveCached(ElementDeltaDetailEnumeration _Enum)
		{
			while ( _Enum.hasMoreElements() )
			{
				ElementDeltaDetail _CurrangedResolvedElement = _Enum.next();
				RemoveCached(_CurrangedResolvedElement.ElementId);
			}
		}

		private void RemoveCached(int ElemId)
		{
			RemoveCached(ElemId, false);
		}

		/// <summary>
		/// Both levels are removed together; leaving the complete list would let
		/// GetCachedPropertiesInfo rebuild the visible list from stale properties.
		/// </summary>
		private void RemoveCached(int ElemId, bool _mustBeTotUpdated)
		{
			_hashProps.Remove(ElemId);
			_hashPropsExtended.Remove(ElemId);
		}

		private void ClearCachedInspectors()
		{
			_hashProps.Clear();
			_hashPropsExtended.Clear();
		}


		/// <summary>
		/// Only modal editors set the flag, holding back the property browser refresh that a model
		/// change would trigger mid-edit.
		/// </summary>
		private void _OnPropertySetting(IProperty sender)
		{
			if((((IPropertyDescriptor)sender).Editor != null) && (((IPropertyDescriptor)sender).Editor.EditorType == PropertyEditorType.Modal))
			{
                _isRefreshEnabled = true;
			}
		}

		/// <summary>
		/// Every completed set clears the flag, modal or not, so the next model change refreshes
		/// the browser again.
		/// </summary>
		private void _OnPropertySet(IProperty sender)
		{
            _isRefreshEnabled = false;
		}




		#endregion Methodes - privat


		/// <summary>
		/// Builds the properties of the given element without caching them
		/// and without hooking up the editing events
		/// </summary>
		public IProperty[] GetPropertiesInfo(int nId)
		{
			// Reads both caches but never writes them. A cached visible list is returned as is,
			// with its event hooks; otherwise a cached complete list is filtered, and only if
			// neither exists are fresh, unhooked properties built.
			IProperty[] visibleProps = _hashProps[nId] as IProperty[];
			if (visibleProps != null && visibleProps.Length > 0)
			{
				return visibleProps;
			}

			IProperty[] allProps = _hashPropsExtended[nId] as IProperty[];
			if ((allProps == null) || (allProps.Length == 0))
			{
				ArrayList collected = new ArrayList();

				Element element = ModelAccess.getInstance().findElement(nId);
				if ((element != null) && (!element.isDeleted()))
				{
					Entity entity = (element is Reference) ? (element as Reference).getEntity() : (element as Entity);
					string metaclass = ((PropertyMap)entity).getPropertyValue("$registrationClass");
					string language = ((PropertyMap)entity).getPropertyValue("$language");
					IEnumerator factories = _hashContainer.GetFactories(language, metaclass);
					while (factories.MoveNext())
					{
						IMultiPropertyFactory multiFactory = factories.Current as IMultiPropertyFactory;
						if (null != multiFactory)
						{
							foreach (IProperty created in multiFactory.CreateProperties(element))
							{
								if (created != null)
								{
									collected.Add(created);
								}
							}
						}
						else
						{
							IPropertyFactory singleFactory = factories.Current as IPropertyFactory;
							IProperty single = singleFactory.CreateProperty(element);
							if (single != null)
							{
								collected.Add(single);
							}
						}
					}
				}

				// The result is not stored, so the next call with an empty cache builds new
				// property instances again.
				allProps = (IProperty[])collected.ToArray(typeof(IProperty));
			}

			ArrayList visible = new ArrayList();
			// Same Hidden filter as the cached path.
			foreach (IProperty candidate in allProps)
			{
				if ((candidate.Attributes & PropertyAttributes.Hidden) != PropertyAttributes.Hidden)
				{
					visible.Add(candidate);
				}
			}
			return (IProperty[])visible.ToArray(typeof(IProperty));
		}


		private PropertySetEventHandler _csPropertySetting;
		private PropertySetEventHandler _csPropertySet;
		/// <summary>
		/// True only between a modal editor's setting and set events; IsRefreshEnabled exposes the
		/// inverted value.
		/// </summary>
		private bool _isRefreshEnabled;
        /// <summary>
        /// Filled on the extension-providers event and emptied after registration on the
        /// plugins-loaded event.
        /// </summary>
        private Hashset _propertyProviders = new Hashset();
    
	}



	/// <summary>
    /// The inspectable view of a model element: its name, its metaclass
    /// and the properties shown for it.
    /// </summary>
	internal class InspectableObject : IInspectableObject
	{
		Entity _TogetherEntity;
        IProperty[] _Properties;

        public InspectableObject(Element element,IProperty[] properties)
        {
            // The properties are passed in rather than looked up, so the object holds whatever
            // array the caller supplied at construction.
            this._TogetherEntity = ModelSearchHelper.GetEntity(element);
            this._Properties = properties; 
        }
      


		#region IInspectableObject Members

		public string Name
		{
			get
			{
                // Read from the entity's property map on each call rather than stored.
                return ((PropertyMap)this._TogetherEntity).getPropertyValue("$name");
			}
		}

		public string Type
		{
            get
            {
                // Formats the metaclass registration class through the MetaclassName string
                // resource.
                return ResourcesAccess.ResManager.GetStringResource("MetaclassName", // NOI18N
                    new object[] { ((Element)_TogetherEntity).getMetaInfo().TheRegistrationClass });
            }
		}

		public IProperty[] GetProperties()
		{
			// Returns the array given to the constructor, not a copy.
			return _Properties;
		}

		#endregion

	}


}
