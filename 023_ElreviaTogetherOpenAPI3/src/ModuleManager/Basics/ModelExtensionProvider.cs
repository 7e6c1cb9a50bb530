using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Extension.Update;

using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>
	/// Abstract base class for meta datas.
	/// </summary>
	public abstract class MetaData 
	{
		#region private members

		/// <summary>
		/// list of the IDs of all possible children
		/// </summary>
		private IList childNodes = new ArrayList();

		/// <summary>
		/// dictionary: link metaclass -> list of destination node metaclasses (ArrayLists) 
		/// </summary>
		private IDictionary outgoingLinks = new Hashtable();
		
		/// <summary>
		/// list of metaclasses of self links
		/// </summary>
		private IList selfLinks = new ArrayList();

		/// <summary>
		/// metaclass; see Model Elements.doc
		/// </summary>
		private string myMetaclass;
		
		/// <summary>
		/// used to register the metaclass at the meta model registry; 
		/// either a literal or the fully qualified class name of the registration class;
		/// default is the same value as for metaclass
		/// </summary>
		private string myRegistrationClass;
		
		/// <summary>
		/// meta category; see Model Elements.doc
		/// </summary>
		private string myMetaCategory = "Category_Node";
		
		/// <summary>
		/// true if the metadata describes a model element that should not be exported to validated UML;
		/// false otherwise
		/// </summary>
		private bool internalModelElement = false;
		
		/// <summary>
		/// optional, one of the predefined values in MetaFamilyConstants
		/// </summary>
		private string metaFamily;
		
		/// <summary>
		/// optional, one of the predefined values in MetaTypeConstants
		/// </summary>
		private string metaType;
		
		#endregion
		
		/// <summary>
		/// Base constructor.
		/// </summary>
		protected MetaData() 
		{
		}
		
		/// <summary>
		/// ctor. Sets metaclass, meta category and registration class of the MetaData.
		/// </summary>
		/// <param name="metaclass">the metaclass</param>
		/// <param name="metaCategory">the meta category</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected MetaData(string metaclass, string metaCategory, string registrationClass) 
			: this(metaclass, metaCategory, false, registrationClass) {}

		/// <summary>
		/// ctor. Sets metaclass and meta category of the MetaData.
		/// The registration class will be the same as the metaclass.
		/// </summary>
		/// <param name="metaclass">the metaclass</param>
		/// <param name="metaCategory">the meta category</param>
		protected MetaData(string metaclass, string metaCategory) 
			: this(metaclass, metaCategory, false, metaclass) 
		{
		}

		/// <summary>
		/// ctor. Sets metaclass, meta category and isInternal property of the MetaData.
		/// The registration class will be the same as the metaclass.
		/// </summary>
		/// <param name="metaclass">the metaclass</param>
		/// <param name="metaCategory">the meta category</param>
		/// <param name="isInternal">true if meta data describes an internal element</param>
		protected MetaData(string metaclass, string metaCategory, bool isInternal) 
			: this(metaclass, metaCategory, isInternal, metaclass) 
		{
		}

		/// <summary>
		/// ctor. Sets metaclass, meta category and isInternal property of the MetaData with and registration class.
		/// </summary>
		/// <param name="metaCategory">the meta category</param>
		/// <param name="metaFamily">the family of this metadata</param>
		/// <param name="metaType">the type of this metadata (in a given family)</param>
		/// <param name="metaclass">the metaclass</param>
		/// <param name="registrationClass">the meta data registration class</param>
		/// <param name="isInternal">true if meta data describes an internal element</param>
		protected MetaData(string metaCategory, string metaFamily, 
			string metaType, string metaclass, 
			string registrationClass, bool isInternal) 
		{
			// All other constructors end here, so this is the one place the category, family and
			// type are set.
			this.myMetaCategory = metaCategory;

			// Null is allowed. The link, node and diagram subclasses pass through whatever
			// metaclass they receive.
			this.myMetaclass = metaclass;

			// A null registration class falls back to the metaclass. For example, ("Class", null)
			// registers as "Class". An empty string is kept as given.
			this.myRegistrationClass = (registrationClass == null) ? 
				metaclass : registrationClass;

			// This is the only place the internal flag is set, and no setter exists, so it is
			// fixed for the object's lifetime.
			this.internalModelElement = isInternal;

			// Family and type stay null when a shorter constructor is used, for example the
			// four-argument one that passes null for both.
			this.metaFamily = metaFamily;

			this.metaType = metaType;
		}

		/// <summary>
		/// ctor. Sets metaclass, meta category and isInternal property of the MetaData with and registration class.
		/// </summary>
		/// <param name="metaCategory">the meta category</param>
		/// <param name="metaFamily">the family of this metadata</param>
		/// <param name="metaType">the type of this metadata (in a given family)</param>
		/// <param name="metaclass">the metaclass</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected MetaData(string metaCategory, string metaFamily, 
			string metaType, string metaclass, string registrationClass)
			: this(metaCategory, metaFamily, metaType, metaclass, registrationClass, false)
		{
		}

		/// <summary>
		/// ctor. Sets metaclass, meta category and isInternal property of the MetaData.
		/// </summary>
		/// <param name="metaclass">the metaclass</param>
		/// <param name="metaCategory">the meta category</param>
		/// <param name="isInternal">true if meta data describes an internal element</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected MetaData(string metaclass, string metaCategory, bool isInternal, string registrationClass)
			: this(metaCategory, null, null, metaclass, registrationClass, isInternal)
		{}

		/// <summary>
		/// Returns the metaclass of this MetaData object.
		/// </summary>
		public virtual string TheMetaclass 
		{
			get 
			{
				// This is virtual, so a subclass can override it. Overrides are not fed back into
				// the registration-class fallback, which was resolved in the constructor.
				return myMetaclass;
			}
		}

	
		/// <summary>
		/// Returns the registration class of this MetaData object.
		/// </summary>
		public virtual string TheRegistrationClass 
		{
			get 
			{
				// This already holds the metaclass when no registration class was given, so it is
				// null only if both were null.
				return myRegistrationClass;
			}
		}

		/// <summary>
		/// Returns the meta family for this MetaData object.
		/// </summary>
		public virtual string TheMetaFamily 
		{
			get 
			{
				return metaFamily;
			}
		}

		/// <summary>
		/// Returns the meta type for this MetaData object.
		/// </summary>
		public virtual string TheMetaType 
		{
			get 
			{
				return metaType;
			}
		}

		/// <summary>
		/// Returns the meta category of this MetaData object.
		/// </summary>
		public virtual string TheMetaCategory 
		{
			get 
			{
				return myMetaCategory;
			}
		}
		
		
		/// <summary>
		/// Returns true if model element is internal.
		/// </summary>
		public virtual bool IsInternal 
		{
			get 
			{
				return internalModelElement;
			}
		}
		
		/// <summary>
		/// Gets a collection of all possible children that may be owned by 
		/// a model element of this meta class.
		/// </summary>
		public IList ChildNodes
		{
			get 
			{
				// The live list is returned, not a copy. Callers who add to it change this
				// metadata.
				return childNodes;
			}
		}

		/// <summary>
		/// Gets a dictionary of all possible link-to-node combinations for this node.
		/// The key in this dictionary is the metaclass of the link,
		/// the value is an ArrayList with the list of the metaclasses of possible destination nodes.
		/// </summary>
		public IDictionary OutgoingLinks
		{
			get 
			{
				// The live dictionary is returned. Each value is an ArrayList copied from the
				// array given to addOutgoing.
				return outgoingLinks;
			}
		}

		/// <summary>
		/// Gets all possible self links supported by this node.
		/// </summary>
		public string [] SelfLinks
		{
			get 
			{
				// Unlike ChildNodes and OutgoingLinks, this returns a copy. The result is empty,
				// not null, when no self link was added.
				string [] result = 
					new string [selfLinks.Count];
				selfLinks.CopyTo(result, 0);
				return result;
			}
		}

		#region for configuration only

		/// <summary>
		/// Adds a node to the list of all possible children for a model element 
		/// of this meta class.
		/// </summary>
		/// <param name="metaclass">meta class of a node</param>
		protected void addChild(string metaclass)
		{
			// Duplicates are not checked, so adding the same metaclass twice lists it twice.
			childNodes.Add(metaclass);
		}

		/// <summary>
		/// Adds a possible link-to-node combination for this node.<br/>
		/// The destinationMetaclasses array must contain the metaclasses (String values) of all node elements
		/// which are possible destinations for the linkMetaclass link.
		/// </summary>
		/// <param name="linkMetaclass">metaclass of the outgoing link</param>
		/// <param name="destinationMetaclasses">array with metaclasses of all possible destination nodes</param>
		protected void addOutgoing(string linkMetaclass, params string [] destinationMetaclasses)
		{
			// The ArrayList copies the given array, so later changes to the caller's array are not
			// seen here. A null array throws ArgumentNullException.
			ArrayList destMCs = new ArrayList(destinationMetaclasses);
			// The indexer replaces any earlier entry for the same link metaclass. A second call
			// for "Note Link" therefore overrides the default set by LinkMetaData.
			this.outgoingLinks[linkMetaclass] = destMCs;
		}

		/// <summary>
		/// Adds a metaclass for self links.
		/// </summary>
		/// <param name="metaclass">metaclass of a self link</param>
		protected void addSelfLink(string metaclass)
		{
			// Duplicates are kept, and SelfLinks returns them in insertion order.
			this.selfLinks.Add(metaclass);
		}
		#endregion for configuration only
	}
	
	/// <summary>
	/// Abstract base class for link metadatas.
	/// </summary>
	public abstract class LinkMetaData : MetaData 
	{
		/// <summary>
		/// Base constructor.
		/// </summary>
		protected LinkMetaData(string metaclass) 
			: this(null, null, metaclass, null, false) {}
		
		/// <summary>
		/// ctor. Sets metaclass with and registration class for the link MetaData.
		/// </summary>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected LinkMetaData(string metaclass, string registrationClass) 
			: this(null, null, metaclass, registrationClass, false) {}
		
		/// <summary>
		/// ctor. Sets metaclass and isInternal property of the link MetaData.
		///
		/// The registration class will be the same as the metaclass.
		/// </summary>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="isInternal">true if metadata describes an internal element</param>
		protected LinkMetaData(string metaclass, bool isInternal) 
			: this(null, null, metaclass, null, isInternal) {}

		/// <summary>
		/// ctor. Sets metaclass, isInternal property with and registration class of the link MetaData.
		/// </summary>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="isInternal">true if metadata describes an internal element</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected LinkMetaData(string metaclass, bool isInternal, string registrationClass) 
			: this(null, null, metaclass, registrationClass, isInternal) {}
		
		/// <summary>
		/// ctor. Sets metaclass with and registration class for the link MetaData.
		/// </summary>
		/// <param name="metaFamily">the family of this metadata</param>
		/// <param name="metaType">the type of this metadata (in a given family)</param>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected LinkMetaData(string metaFamily, string metaType,
			string metaclass, string registrationClass) 
			: this(metaFamily, metaType, metaclass, registrationClass, false) {}

		/// <summary>
		/// ctor. Sets metaclass with and registration class, as well as metadata's
		/// meta family, type and isInternal properties.
		/// </summary>
		/// <param name="metaFamily">the family of this metadata</param>
		/// <param name="metaType">the type of this metadata (in a given family)</param>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		/// <param name="isInternal">true if metadata describes an internal element</param>
		protected LinkMetaData(string metaFamily, string metaType, 
			string metaclass, string registrationClass, bool isInternal) 
			: base("Category_Link", metaFamily, 
				metaType, metaclass, registrationClass, isInternal)
		{
			// set default outgoing links
			addOutgoing("Note Link", 
				new string [] {"Note"});
		}
	}

	/// <summary>
	/// Abstract base class for node metadatas.
	/// </summary>
	public abstract class NodeMetaData : MetaData
	{	
		/// <summary>
		/// Base constructor.
		/// </summary>
		protected NodeMetaData(string metaclass) 
			: this(null, null, metaclass, null, false) {}
		
		/// <summary>
		/// ctor. Sets metaclass with and registration class for the node MetaData.
		/// </summary>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected NodeMetaData(string metaclass, string registrationClass) 
			: this(null, null, metaclass, registrationClass, false) {}
		
		/// <summary>
		/// ctor. Sets metaclass and isInternal property of the node MetaData.
		/// The registration class will be the same as the metaclass.
		/// </summary>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="isInternal">true if metadata describes an internal element</param>
		protected NodeMetaData(string metaclass, bool isInternal) 
			: this(null, null, metaclass, null, isInternal) {}
		
		/// <summary>
		/// ctor. Sets metaclass with isInternal and registration class for the node MetaData.
		/// </summary>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="isInternal">true if metadata describes an internal element</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected NodeMetaData(string metaclass, bool isInternal, string registrationClass) 
			: this(null, null, metaclass, registrationClass, isInternal) {}

		/// <summary>
		/// ctor. Sets metaclass with isInternal and registration class for the node MetaData.
		/// </summary>
		/// <param name="metaFamily">the family of this metadata</param>
		/// <param name="metaType">the type of this metadata (in a given family)</param>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected NodeMetaData(string metaFamily, string metaType,
			string metaclass, string registrationClass) 
			: this(metaFamily, metaType, metaclass, registrationClass, false) {}

		/// <summary>
		/// ctor. Sets metaclass with and registration class, as well as metadata's
		/// meta family, type and isInternal properties.
		/// </summary>
		/// <param name="metaFamily">the family of this metadata</param>
		/// <param name="metaType">the type of this metadata (in a given family)</param>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		/// <param name="isInternal">true if metadata describes an internal element</param>
		protected NodeMetaData(string metaFamily, string metaType, 
			string metaclass, string registrationClass, bool isInternal) 
			: base("Category_Node", metaFamily, 
				metaType, metaclass, registrationClass, isInternal)
		{
		}
	}
	
	/// <summary>
	/// Abstract base class for diagram metadatas.
	/// </summary>
	public abstract class DiagramMetaData : MetaData 
	{
		/// <summary>
		/// Base constructor.
		/// </summary>
		protected DiagramMetaData(string metaclass) 
			: this(null, null, metaclass, null, false) {}
		
		/// <summary>
		/// ctor. Sets metaclass with and registration class for the diagram MetaData.
		/// </summary>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected DiagramMetaData(string metaclass, string registrationClass) 
			: this(null, null, metaclass, registrationClass, false) {}

		/// <summary>
		/// ctor. Sets diagram meta type, metaclass with and registration class for the diagram MetaData.
		/// </summary>
		/// <param name="metaType">the type of this metadata (in a given family)</param>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected DiagramMetaData(string metaType, 
			string metaclass, string registrationClass)
			: this(null, metaType, metaclass, registrationClass, false) {}

		/// <summary>
		/// ctor. Sets metaclass with and registration class, as well as metadata's
		/// meta family and type.
		/// </summary>
		/// <param name="metaFamily">the family of this metadata</param>
		/// <param name="metaType">the type of this metadata (in a given family)</param>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		protected DiagramMetaData(string metaFamily, string metaType,
			string metaclass, string registrationClass) 
			: this(metaFamily, metaType, metaclass, registrationClass, false) {}
		

		/// <summary>
		/// ctor. Sets metaclass with and registration class, as well as metadata's
		/// meta family, type and isInternal properties.
		/// </summary>
		/// <param name="metaFamily">the family of this metadata</param>
		/// <param name="metaType">the type of this metadata (in a given family)</param>
		/// <param name="metaclass">the metaclass of the metadata</param>
		/// <param name="registrationClass">the meta data registration class</param>
		/// <param name="isInternal">true if metadata describes an internal element</param>
		protected DiagramMetaData(string metaFamily, string metaType, 
			string metaclass, string registrationClass, bool isInternal) 
			: base("Category_Diagram", 
				metaFamily, metaType, metaclass, registrationClass, isInternal)
		{
		}
	}
	
	/// <summary>
	/// The implementation of the IModelExtensionProvider interface.<br/>
	/// <br/>
	/// Provides some utility methods that allow the user to add new MetaDatas 
	/// and RegistryItemDescriptors to this provider.
	/// </summary>
	/// <example>
	/// <code>
	/// public class MyModelExtensionProvider : ModelExtensionProvider
	/// {
	///		public MyModelExtensionProvider() 
	///		: base(typeof(MyModelExtensionProvider).Module.Name)
	///		{
	///			MyNodeMetaData myNode = new MyNodeMetaData();
	///			
	///			this.addMetaData(myNode);
	///
	///			// myPerformerPerformer implements IPerformerPerformer
	///			// myNodePerformer implements IPerformer
	///
	///			this.addPerformer(
	///				new MyPerformerPerformer(),
	///				MigrationPerformerRegistryCategories.MAIN_CATEGORY,		// defined for default migration performers
	///				MigrationPerformerRegistryCategories.MAIN_TYPE,			// defined for default migration performers
	///				MigrationPerformerRegistryCategories.PERFORMER_TYPE
	///			);
	///			this.addPerformer(
	///				new MyNodePerformer(),
	///				MetaModelRegistryCategories.NODE_CATEGORY,				// defined in model extension provider - metamodel is derived
	///				MetaTypeConstants.NODE_CLASS,							// defined in model extension provider - metamodel is derived
	///				PerformerRegistryTypes .PERFORMER_TYPE
	///			);
	///		}
	/// }
	/// </code>
	/// </example>
	public class ModelExtensionProvider : ExtensionProvider, IModelExtensionProvider
	{
		#region private member variables

		/// <summary>
		/// List of MetaDatas
		/// </summary>
		private IList metaItems = new ArrayList();

		/// <summary>
		/// List of performers of this model extension
		/// </summary>
		private IList performers = new ArrayList();

		/// <summary>
		/// List of node reference updaters of this model extension
		/// </summary>
		private IList nodeReferenceUpdaters = new ArrayList();

		/// <summary>
		/// List of link reference updaters of this model extension
		/// </summary>
		private IList linkReferenceUpdaters = new ArrayList();

		/// <summary>
		/// List of reference collection updaters of this model extension
		/// </summary>
		private IList referenceCollectionUpdaters = new ArrayList();

		/// <summary>
		/// List of deltaproviders that should be used to 
		/// compute model differences (i.e. model deltas) between 
		/// two old and current models
		/// </summary>
		private IList deltaProviders = new ArrayList();

		#endregion

		/// <summary>
		/// This list is filled only by addPropertyData, and every entry is a PropertyDescriptor, so
		/// the typed ToArray in Properties succeeds.
		/// </summary>
		private ArrayList properties = new ArrayList();
		#region constructors

		/// <summary>
		/// ctor.
		/// Called by subclass to initialize this ModelExtensionProvider object with the given name.
		/// The Type property will return "Module.ExtType.Model".
		/// </summary>
		/// <param name="groupName"> the extension group name</param>
		/// <tocexclude/>
		public ModelExtensionProvider(string groupName) : base("Module.ExtType.Model", groupName)
		{
		}

		#endregion

		#region IModelExtensionProvider implementation

		/// <summary>
		/// Gets an array with the MetaDatas defined for this extension provider.<br/>
		/// 
		/// Classifier meta elements have to be specified always before any 
		/// other meta elements who reference meta elements at the classifier-specific meta model.<br/>
		/// 
		/// May return null.
		/// </summary>
		/// <returns>an array of MetaDatas</returns>
		public MetaData [] MetaDatas 
		{
			get 
			{
				// The array keeps the order of addMetaData calls, which callers rely on to put
				// classifier metadata before metadata that references it. The result is never
				// null.
				MetaData [] result = new MetaData [metaItems.Count];
				metaItems.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors for the performers
		/// defined for this model extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the performers</returns>
		public IRegistryItemDescriptor [] Performers 
		{
			get 
			{
				// This returns a fresh copy of the performer descriptors, empty when none were
				// added.
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [performers.Count];
				performers.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors for the node reference updaters
		/// defined for this model extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the node reference updaters</returns>
		public IRegistryItemDescriptor [] NodeReferenceUpdaters
		{
			get 
			{
				// This returns a fresh copy of the node reference updater descriptors, empty when
				// none were added.
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [nodeReferenceUpdaters.Count];
				nodeReferenceUpdaters.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors for the link reference updaters
		/// defined for this model extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the link reference updaters</returns>
		public IRegistryItemDescriptor [] LinkReferenceUpdaters
		{
			get 
			{
				// This returns a fresh copy of the link reference updater descriptors, empty when
				// none were added.
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [linkReferenceUpdaters.Count];
				linkReferenceUpdaters.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of registry item descriptors for the reference collection updaters
		/// defined for this model extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with the registry item descriptors
		/// of the reference collection updaters</returns>
		public IRegistryItemDescriptor [] ReferenceCollectionUpdaters
		{
			get 
			{
				// This returns a fresh copy of the reference collection updater descriptors, empty
				// when none were added.
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [referenceCollectionUpdaters.Count];
				referenceCollectionUpdaters.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array of deltaproviders that should be used to compute model differences (i.e. model deltas) between 
		/// two old and current models.<br/>
		/// The results of this method are used in the <see cref="Elrevia.Together.OpenAPI3.Model.Extension.ModelExtensionRegistry"/> class. 
		/// </summary>
		/// <returns> array of <see cref="Elrevia.Together.OpenAPI3.Model.Extension.Update.DeltaProvider"/> objects.</returns>
		public DeltaProvider [] DeltaProviders 
		{
			get 
			{
				// This returns a fresh copy in insertion order, empty when none were added.
				DeltaProvider [] result = new DeltaProvider [deltaProviders.Count];
				deltaProviders.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets the descriptors of the properties added by addPropertyData.
		/// </summary>
		public IPropertyDescriptor [] Properties 
		{
			get 
			{
				// ToArray with the element type throws InvalidCastException if any entry is not an
				// IPropertyDescriptor. Only addPropertyData writes to the list.
				return (IPropertyDescriptor[])properties.ToArray(typeof(IPropertyDescriptor));
			}
		}
		#endregion

		#region helper methods

		/// <summary>
		/// Adds a deltaprovider to the list of deltaproviders of this model extension provider.
		/// </summary>
		/// <param name="deltaProvider">the delta provider to be added</param>
		public void addDeltaProvider(DeltaProvider deltaProvider) 
		{
			// Null and duplicate providers are stored unchanged.
			deltaProviders.Add(deltaProvider);
		}

		/// <summary>
		/// Adds a metadata to the list of metadatas of this model extension provider.
		/// Format: { metaData }
		/// </summary>
		/// <param name="data">the meta data to be added</param>
		public void addMetaData(MetaData data) 
		{
			// Call order matters, because MetaDatas preserves it. Add classifier metadata first.
			metaItems.Add(data);
		}

		/// <summary>
		/// Adds a performer to the list of performers of this model extension provider.
		/// Format: { performer, performerRegistryCategory, performerRegistryType, performerPerformerRegistryType }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the performer and
		/// additional data needed for its registration at the
		/// performer registry;
		/// "performer" implements IPerformer or IPerformerPerformer interface.
		/// </param>
		public void addPerformer(params object[] descr) 
		{
			// A null array is skipped. Any other array adds one descriptor, whose registry item is
			// its last element.
			if (descr != null) {
				performers.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a node reference updater to the list of node reference updaters 
		/// of this model extension provider.
		/// Format: { nodeReferenceUpdater, mainCategory, specialCategory, updaterType, keyType }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the node reference updater and
		/// additional data needed for its registration at the
		/// node reference updater registry;
		/// "nodeReferenceUpdater" implements INodeReferenceUpdater interface.
		/// </param>
		public void addNodeReferenceUpdater(params object[] descr) 
		{
			// A null array is skipped. Any other array adds one descriptor, whose registry item is
			// its last element.
			if (descr != null) {
				nodeReferenceUpdaters.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a link reference updater to the list of link reference updaters 
		/// of this model extension provider.
		/// Format: { linkReferenceUpdater, mainCategory, specialCategory, updaterType, keyType }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the link reference updater and
		/// additional data needed for its registration at the
		/// link reference updater registry;
		/// "linkReferenceUpdater" implements ILinkReferenceUpdater interface.
		/// </param>
		public void addLinkReferenceUpdater(params object[] descr) 
		{
			// A null array is skipped. Any other array adds one descriptor, whose registry item is
			// its last element.
			if (descr != null) {
				linkReferenceUpdaters.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a reference collection updater to the list of reference collection updaters 
		/// of this model extension.
		/// Format: { referenceCollectionUpdater, mainCategory, specialCategory, updaterType, keyType }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the reference collection updater and
		/// additional data needed for its registration at the
		/// reference collection updater registry;
		/// "referenceCollectionUpdater" implements IReferenceCollectionUpdater interface.
		/// </param>
		public void addReferenceCollectionUpdater(params object[] descr) 
		{
			// A null array is skipped. Any other array adds one descriptor, whose registry item is
			// its last element.
			if (descr != null) {
				referenceCollectionUpdaters.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds the information about a new property to be persisted in UMX.<br/>
		/// If this property is not set, UMX will use its default value.
		/// <example>
		/// <code>
		///   public class MyExtension : ModelExtensionProvider
		///   {   
		///     public MyExtension() : base(typeof(MyExtension).Module.Name)
		///     {
		///       addPropertyData(Elrevia.Together.OpenAPI3.Extension.ExtensionsConstants.PREFERRED_WIDTH, true);
		///     }
		///   }
		/// </code>
		/// </example>
		/// </summary>
		/// <param name="propertyName">the name of the property</param>
		/// <param name="isCachable">flag whether the property is cachable</param>
		public void addPropertyData(string propertyName, bool isCachable)
		{
			// Each call adds a new descriptor, even if the name repeats, so the same property can
			// appear more than once.
			properties.Add(new PropertyDescriptor(propertyName, isCachable));
		}

}

	#endregion
}
