using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;

using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.InternalAPI.UI.PropertySheet;

namespace Elrevia.Together.Core.Config
{

	/// <summary>
	/// Describes a designer configuration that contains a collection of
	/// "options" - <see cref="DesignerConfigItem"/>. Designer configuration is
	/// stored as an XMl file. Designer configurations could be hierarchical.
	/// A "parent" configuration defines a set of items. A child (sub level)
	/// configuration can override that collection.
	/// </summary>
	internal partial class DesignerConfig : IDesignerConfig, IEnumerable<IDesignerConfigItem>, IEnumerable, IDesignerConfigItemCollection
	{
		#region Fields

		/// <summary>
		/// Keeps a collection of items that looks for changes. When a configuration is saved to a 
		/// file all items of the dictionary are written to a file.
		/// </summary>
		private Dictionary<string, DesignerConfigItem> permanentItems = new Dictionary<string, DesignerConfigItem>();

		/// <summary>
		/// Keeps a collection of items that wait till the end user will decide to save changes.
		/// If a user presses Cancel button, dictionaly is simply cleared.
		/// </summary>
		private Dictionary<string, DesignerConfigItem> changedItems = new Dictionary<string, DesignerConfigItem>();

		/// <summary>
		/// Keeps items that to be deleted on save. Actualy an item is deleted from
		/// dictionaries with the DeleteItem method. Those items
		/// are deleted from the actual file when the Save() method is called.
		/// </summary>
		private List<string> deletedItems = new List<string>();

		/// <summary>
		/// Notify us when a file is changed. Used for unadvise when configuration is closed.
		/// </summary>
		private FileChangedHandler fileChangedWatcher;

		/// <summary>
		/// One of "default", "solution", "project", "diagram". Defines level of usage
		/// of a configuration.
		/// </summary>
		private string fileLevel;

		/// <summary>
		/// The file level up to which it is higher level. For example configuration with
		/// "default" <see cref="fileLevel"/> topLevel=<code>null</code>, with "solution"
		/// <see cref="fileLevel"/> the topLevel="default",
		/// with "project" <see cref="fileLevel"/> the topLevel="solution".
		/// </summary>
		private DesignerConfig topLevel;

		/// <summary>
		/// Full file name of this configuration on the hard disk.
		/// </summary>
		private string fileFullName;

		/// <summary>
		/// Determines if lower level configuration could
		/// override current configuration or not
		/// </summary>
		private bool disableSublevel;

		/// <summary>
		/// Determines is changed
		/// <see cref="IsChildrenBlocked"/>
		/// </summary>
		private bool isBlockChangesCurrentlyMade;

		#endregion // Fields

		#region Properties

		/// <summary>
		/// Whether children can override our configuration items
		/// </summary>
		public bool IsChildrenBlocked
		{
			get { return disableSublevel; }
			set
			{
				// Only a real change marks the block flag dirty, so Save writes SubLevelDisabled
				// only when it differs.
				if (disableSublevel != value)
				{
					disableSublevel = value;
					isBlockChangesCurrentlyMade = true;
				}
			}
		}

		/// <summary>
		/// Whether we are blocked by a parent configuration
		/// </summary>
		public bool IsBlockedByParent
		{
			get 
			{ 
				// Blocking is transitive: any ancestor that blocks its children blocks this level
				// as well.
				return topLevel != null && (topLevel.IsChildrenBlocked || topLevel.IsBlockedByParent);
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Should be called before delete an object
		/// </summary>
		public void Close()
		{
			IdeService.Instance.IdeFileChageMonitor.Unadvise(fileFullName, fileChangedWatcher);
		}

		/// <summary>
		/// Reset all changed cached items
		/// </summary>
		public void ResetChanges()
		{
			foreach (DesignerConfigItem it in changedItems.Values)
			{
				it.InternalReset();
			}
			changedItems.Clear();
		}

		/// <summary>
		/// Test if we can manipulate with the configuration file
		/// </summary>
		/// <returns>
		/// <code>TRUE</code> if we can manipulate with the file, <code>FALSE</code> otherwise
		/// </returns>
		private bool QueryEdit()
		{
			// This initial value is overwritten through the out argument.
			QueryEditResultFlags queryResultFlags = QueryEditResultFlags.ReadOnlyNotUnderScc;

			return (QueryEditResult.EditOk == IdeService.Instance.QEQS_QueryEditFile(fileFullName, 
								QueryEditFlags.SilentMode, true, out queryResultFlags));
		}

		/// <summary>
		/// Test if we can save the file and save dirty files if it is needed
		/// </summary>
		private bool QuerySave()
		{
			// True only when the IDE reports no dirty files to save.
			return QuerySaveResult.SaveOK == 
				IdeService.Instance.QEQS_QuerySaveFile(fileFullName, true);
		}


		/// <summary>
		/// Fails without caching when the file cannot be edited, and the caller should then reject
		/// the new value. The first edit of a name is cached; later edits keep that same entry.
		/// </summary>
		public bool OnSetItemValue(DesignerConfigItem Item, object Value)
		{
			if ( QueryEdit())
			{
				if ( !changedItems.ContainsKey(Item.Name))
				{
					changedItems.Add(Item.Name, Item);
				}
				return true;
			}
			return false;
		}

		public List<DesignerConfigItem> AllItems
		{
			get
			{
				// Own items come first, so a local item hides an inherited item with the same
				// name.
				Dictionary<string,DesignerConfigItem> result = new Dictionary<string,DesignerConfigItem>();

				foreach (DesignerConfigItem item in permanentItems.Values)
				{
					if ( IsReferenced(item, fileLevel ))
					{
						result.Add(item.Name, item);
					}
				}

				if (topLevel != null)
				{
					// Calls with UseBlockInformation false, so parent blocking is ignored here;
					// inherited items are cloned and owned by this config so edits land at this
					// level.
					List<DesignerConfigItem> topResult = topLevel.GetAllItems(fileLevel, false);
					foreach (DesignerConfigItem item in topResult)
					{
						if ( !result.ContainsKey(item.Name))
						{
							DesignerConfigItem cloneItem = item.Clone();
							cloneItem.OwnerConfig = this;
							result.Add(cloneItem.Name, cloneItem);
						}
					}
				}

				return new List<DesignerConfigItem>(result.Values);
			}
		}

		protected List<DesignerConfigItem> GetAllItems(string Level, bool UseBlockInformation)
		{
			List<DesignerConfigItem> result = new List<DesignerConfigItem>();

			// A blocked level contributes nothing and yields only its ancestors' items.
			if (UseBlockInformation && topLevel != null && IsBlockedByParent)
			{
				result = topLevel.GetAllItems(Level, UseBlockInformation );
			}
			else
			{
				foreach (DesignerConfigItem item in permanentItems.Values)
				{
					if ( IsReferenced(item, Level ))
					{
						result.Add(item);
					}
				}

				List<DesignerConfigItem> topResult = null;

				if (topLevel != null)
				{
					topResult = topLevel.GetAllItems(Level, UseBlockInformation);
				}
				if (topResult != null)
				{
					foreach (DesignerConfigItem item in topResult)
					{
						// An inherited item is skipped when this level has one of the same name,
						// even if the local item was filtered out by level.
						if ( !permanentItems.ContainsKey(item.Name) && IsReferenced(item, Level ))
						{
							result.Add(item);
						}
					}
				}
			}

			return result;
		}

		#region File consistency manipulation

		/// <summary>
		/// Loads an XML file into the memory.
		/// </summary>
		/// <remarks>
		/// Creates a new file is case it is not existed.
		/// </remarks>
		private void Read()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external entities and DTDs are not fetched while loading.
				doc.XmlResolver = null;
				if (!File.Exists(fileFullName)) // if file isn't exist, create a new empty file
				{
					// A missing file is created empty, with SubLevelDisabled false and no options.
					FillEmptyXmlDocument(doc);
					doc.Save(fileFullName);
				}
				else
				{
					doc.Load(fileFullName);

					// Throws if there is no TgConfig root; only an XmlException triggers the
					// recovery below.
					XmlNode rootNode = doc.GetElementsByTagName("TgConfig")[0];
					XmlNode disableSublevelAttributeValue = rootNode.Attributes.GetNamedItem("SubLevelDisabled");
					if (disableSublevelAttributeValue == null)
					{
						disableSublevel = false; // Sub-levels are enabled by default
						DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Error, "SubLevelDisabled" + " attribute isn't present", null);
					}
					else
					{
						TypeConverter opt = TypeResolver.GetTypeConverter(typeof(System.Boolean));
						disableSublevel = (bool)opt.ConvertFromInvariantString(disableSublevelAttributeValue.Value);
					}

					ProcessConfigDocument(doc);

					// Read options
					XmlNodeList itemCollection = doc.GetElementsByTagName("Option");

					foreach (XmlNode item in itemCollection)
					{
						try
						{
							DesignerConfigItem o = GetItemFromXmlNode(item); 
							// A duplicate option name makes Add throw; that option is traced and
							// skipped, and the first one stays.
							permanentItems.Add(o.Name, o);
						}
						catch (Exception ex)
						{
							DebugMonitor.TraceException(this, ex);
						}
					}

				}
			}
			catch(XmlException)
			{
				// Malformed XML is discarded and replaced by an empty file, so every stored option
				// in it is lost.
				if (File.Exists(fileFullName))
					File.Delete(fileFullName);

				XmlDocument doc = new XmlDocument();
				FillEmptyXmlDocument(doc);
				doc.Save(fileFullName);
			}
		}

		/// <summary>
		/// Constructs a <see cref="DesignerConfigItem"/> object using its XML representation
		/// </summary>
		/// <param name="node">XmlNode that represents the DesignerConfigItem</param>
		/// <returns><see cref="DesignerConfigItem"/></returns>
		/// <exception cref="Exception">In case the specified XmlNode is not valid an exception
		/// will be thrown</exception>
		private DesignerConfigItem GetItemFromXmlNode(XmlNode node)
		{
			XmlAttributeCollection attributes = node.Attributes;

			string Name = attributes.GetNamedItem("Name").Value;

			string TypeName = attributes.GetNamedItem("Type").Value;

			Type Type = TypeResolver.GetType(TypeName);
			if (Type == null)
			{
				throw new System.ApplicationException("Can't get type from type name=" + TypeName);
			}

			TypeConverter typeconverter = TypeResolver.GetTypeConverter(Type);

			if (!typeconverter.CanConvertFrom(typeof(string)))
			{
				throw new System.ApplicationException(typeconverter.ToString() + "cant' convert from string");
			}

			XmlNode nodeAttribute = null;

			nodeAttribute = attributes.GetNamedItem("Value");
			if (nodeAttribute == null)
			{
				throw new System.ApplicationException("There isn't \"value\" attribute for option" + Name);
			}
			// The value is parsed with the invariant culture, matching how CreateXmlNodeFromItem
			// writes it.
			Object Value = typeconverter.ConvertFromInvariantString(nodeAttribute.Value);

			DesignerConfigItem it = new DesignerConfigItem(Name, Type, Value, this);

			// set converter for types that don't have built-in converters
			if (typeof(bool) == Type)
				it.Converter = new LocalizedBoolTypeConverter();

			else if (typeof(System.Enum) == Type.BaseType)
				it.Converter = new LocalizedEnumTypeConverter(Type);

			// Read all meta data
			it.DisplayName = ResourcesAccess.ResManager.CallerResourceProvider().GetString(Name);
			it.Description = ResourcesAccess.ResManager.CallerResourceProvider().GetString(Name + ".Description");

			nodeAttribute = attributes.GetNamedItem("Category");
			// A missing Category reads as "General", but the Present flag stays false, so saving
			// does not write it back.
			it.Category = nodeAttribute == null? "General" : nodeAttribute.Value;
			it.IsCategoryPresent = (null == nodeAttribute)? false : true;

			// Read the file levels supported by the option
			nodeAttribute = attributes.GetNamedItem("Levels");
			if (nodeAttribute != null)
			{
				// For example "Project, Diagram" gives {"Project","Diagram"}; IsReferenced
				// compares these without regard to case.
				string[] levels = nodeAttribute.Value.Split(',');
				string[] trimedLevels = new string[levels.Length];
				
				for (int i = 0; i < levels.Length; i++)
				{
					trimedLevels[i] = levels[i].Trim();
				}
				it.Levels = trimedLevels;
			}

			nodeAttribute = attributes.GetNamedItem("SubCategory");
			it.SubCategoryInvariant = nodeAttribute == null? "General" : nodeAttribute.Value;
			it.IsSubCategoryPresent = (null == nodeAttribute)? false : true;
			it.SubCategory = ResourcesAccess.ResManager.CallerResourceProvider().GetString(it.SubCategoryInvariant);

			nodeAttribute = attributes.GetNamedItem("IsBrowsable");
			// Boolean.Parse throws on any text other than true or false, and the whole option is
			// then skipped.
			it.IsBrowsable = (nodeAttribute == null) ? true : Boolean.Parse(nodeAttribute.Value);
			it.IsBrowsablePresent = (null == nodeAttribute)? false : true;
			
			nodeAttribute = attributes.GetNamedItem("IsReadOnly");
			it.IsReadOnly = (nodeAttribute == null) ? false : Boolean.Parse(nodeAttribute.Value);
			it.IsReadOnlyPresent = (null == nodeAttribute)? false : true;
			
			nodeAttribute = attributes.GetNamedItem("DefaultValue");
			it.DefaultValue = (nodeAttribute == null)? null : typeconverter.ConvertFromInvariantString(nodeAttribute.Value);
			it.IsDefaultValuePresent = (null == nodeAttribute)? false : true;
			
			return it;
		}

		/// <summary>
		/// Constructs an xml representation (xml node) of the specified <see cref="DesignerConfigItem"/>
		/// </summary>
		/// <param name="doc">XmlDocument that will own the created node</param>
		/// <param name="item">Configuration item</param>
		/// <returns>XmlNode that represents the specified configuration item</returns>
		private XmlNode CreateXmlNodeFromItem(XmlDocument doc, DesignerConfigItem item)
		{
			XmlNode newNode = doc.CreateElement("Option");

			XmlAttribute newAttribute = null;

			newAttribute = doc.CreateAttribute("Name");
			newAttribute.Value = item.Name;
			newNode.Attributes.Append(newAttribute);

			newAttribute = doc.CreateAttribute("Type");
			newAttribute.Value = item.Type.ToString();
			newNode.Attributes.Append(newAttribute);

			TypeConverter TypeConverter = TypeResolver.GetTypeConverter(item.Type);

			newAttribute = doc.CreateAttribute("Value");
			newAttribute.Value = TypeConverter.ConvertToInvariantString(item.Value);
			newNode.Attributes.Append(newAttribute);

			if (item.IsDefaultValuePresent == true)
			{
				newAttribute = doc.CreateAttribute("DefaultValue");
				newAttribute.Value = TypeConverter.ConvertToInvariantString(item.DefaultValue);
				newNode.Attributes.Append(newAttribute);
			}

			if (item.IsCategoryPresent == true)
			{
				newAttribute = doc.CreateAttribute("Category");
				newAttribute.Value = item.Category;
				newNode.Attributes.Append(newAttribute);
			}

			if (item.IsSubCategoryPresent == true)
			{
				newAttribute = doc.CreateAttribute("SubCategory");
				newAttribute.Value = item.SubCategoryInvariant;
				newNode.Attributes.Append(newAttribute);
			}

			// Uses the invariant bool converter so the text round-trips through Boolean.Parse on
			// read.
			TypeConverter typeConverter = TypeResolver.GetTypeConverter(typeof(Boolean));

			if (item.IsBrowsablePresent == true)
			{
				newAttribute = doc.CreateAttribute("IsBrowsable");
				newAttribute.Value = typeConverter.ConvertToInvariantString(item.IsBrowsable);
				newNode.Attributes.Append(newAttribute);
			}

			if (item.IsReadOnlyPresent == true)
			{
				newAttribute = doc.CreateAttribute("IsReadOnly");
				newAttribute.Value = typeConverter.ConvertToInvariantString(item.IsReadOnly);
				newNode.Attributes.Append(newAttribute);
			}

			return newNode;
		}

		/// <summary>
		/// Create a empty XML file.
		/// </summary>
		private void FillEmptyXmlDocument(XmlDocument doc)
		{
			// Writes Version 3 and SubLevelDisabled false on the TgConfig root.
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", null,null));

			XmlNode rootNode = doc.AppendChild(doc.CreateElement("TgConfig"));
			
			XmlAttribute fileVersion  = doc.CreateAttribute("Version");
		    
			TypeConverter opt = TypeResolver.GetTypeConverter(typeof(System.Single));
			fileVersion.Value = opt.ConvertToInvariantString(3f);

			rootNode.Attributes.Append(fileVersion);

			XmlAttribute DisableSubLevelValue  = doc.CreateAttribute("SubLevelDisabled");

			TypeConverter converter = TypeResolver.GetTypeConverter(typeof(System.Boolean));
			DisableSubLevelValue.Value = converter.ConvertToInvariantString(false);
			rootNode.Attributes.Append(DisableSubLevelValue);
		}

		/// <summary>
		/// Finds the "Option" node whose "Name" attribute equals the given name.
		/// </summary>
		private static XmlNode FindOptionNode(XmlDocument doc, string name)
		{
			foreach (XmlNode optionNode in doc.GetElementsByTagName("Option"))
			{
				XmlNode nameAttribute = optionNode.Attributes.GetNamedItem("Name");
				if (nameAttribute != null && nameAttribute.Value == name)
				{
					return optionNode;
				}
			}
			return null;
		}

		void ProcessItem(XmlDocument doc, DesignerConfigItem item)
		{
			// Calls item.Save() before its Value is written into the document.
			item.Save();

			XmlNode rootNode =  doc.GetElementsByTagName("TgConfig")[0];

			XmlNode node = FindOptionNode(doc, item.Name);
			if (node == null)
			{
				rootNode.AppendChild(CreateXmlNodeFromItem(doc, item));
			} 
			else
			{
				TypeConverter o = TypeResolver.GetTypeConverter(item.Type);
				XmlNode attribute = node.Attributes.GetNamedItem("Value");
				// An existing node gets only its Value updated; its other attributes stay as they
				// are in the file.
				attribute.Value = o.ConvertToInvariantString(item.Value);
			}
		}

		private void OnFileChanged(string filename)
		{
			// A change on disk drops all unsaved edits and pending deletions before reloading.
			this.isBlockChangesCurrentlyMade = false;

			// reload configuration file
			this.changedItems.Clear();
			this.permanentItems.Clear();
			this.deletedItems.Clear();
			Read();

			// blow rest of levels
			NotificationEventArgs notifyArg = new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Config, CONFIG_EVENTS.CONFIG_AllPropertiesChanged, null);

			// Broadcasts a reload so other levels and modules can refresh their view.
			NotificationDispatcher.Instance.SendNotification(notifyArg);
		}

		#endregion // File consistency manipulation

		/// <summary>
		/// Constructor method of a configuration object.
		/// </summary>
		/// <param name="FileFullPath">A full file name of a configuration.</param>
		/// <param name="ParentConfig">Upper level configuration if any. Otherwise the value
		/// could be a <code>null</code>.</param>
		/// <param name="Level">"default", "solution", "project", "diagram"</param>
		/// <example>
		/// A lower level component is created by the calling of this constructor with a
		/// file name of him and an upper level <see cref="DesignerConfig"/> object.
		/// A value of the <code>ParentConfig</code> parameter is set to a <code>null</code>
		/// if the <code>Level</code> parameter is equal to <code>"default"</code>.
		/// A component #2 could obtains an item that can't be found by the component. A #2
		/// has to refer to top level component, a result of the reference operation will be returned.
		/// </example>
		public DesignerConfig(string FileFullPath,DesignerConfig ParentConfig, string Level)
		{
			// Subscribe to notification for changed file
			this.fileChangedWatcher = new FileChangedHandler(this.OnFileChanged);

			fileFullName = FileFullPath;
			topLevel = ParentConfig;
			fileLevel = Level;

			// The file is read before watching starts, so the initial load raises no change event.
			Read(); // Load all configurable items from the file.

			// advise for observing file changes on the file-system
			IdeService.Instance.IdeFileChageMonitor.Advise(fileFullName, this.fileChangedWatcher);
		}

		public string FullName
		{
			get
			{
				return fileFullName;
			}
		}

		public IDesignerConfigItemCollection Items
		{
			get
			{
				return this;
			}
		}

		public IDesignerConfigItem this[string Name]
		{
			get
			{
				DesignerConfigItem item = null;

				// A blocked level ignores its own items and defers to the parent.
				if (topLevel == null || !IsBlockedByParent)
				{
					if (!permanentItems.TryGetValue(Name, out item))
					{
						// Items created but not yet saved are found only in changedItems.
						changedItems.TryGetValue(Name, out item);
					}
				}

				if (item == null && topLevel != null)
				{
					DesignerConfigItem topItem = (DesignerConfigItem)topLevel[Name];
					if (topItem != null)
					{
						// A parent item is cloned and owned here only when this level is a listed
						// level for it; otherwise the parent's own instance is returned.
						if (!IsReferenced(topItem, fileLevel))
						{
							item = topItem;
						}
						else
						{
							item = topItem.Clone();
							item.OwnerConfig = this;
						}
					}
				}

				return item;
			}
		}

		public bool Rename(string NewConfigFileName)
		{
			bool IsDone = false;
			// The rename fails if the target exists; the watcher is moved to the new path.
			if (!File.Exists(NewConfigFileName))
			{
				File.Move(fileFullName, NewConfigFileName);
				IdeService.Instance.IdeFileChageMonitor.Unadvise(fileFullName, this.fileChangedWatcher);
				fileFullName = NewConfigFileName;
				IdeService.Instance.IdeFileChageMonitor.Advise(fileFullName, this.fileChangedWatcher);
				IsDone = true;
			}
			return IsDone;
		}

		public void Save()
		{
			// Does nothing unless there are edits, deletions or a change to the block flag.
			if (changedItems.Count > 0 || this.isBlockChangesCurrentlyMade || deletedItems.Count > 0)
			{
				if (QuerySave())
				{
					XmlDocument config = new XmlDocument();
					config.XmlResolver = null;
					// Reloads the file from disk and patches it, so options not held in memory are
					// kept.
					config.Load(fileFullName);

					XmlNode rootNode =  config.GetElementsByTagName("TgConfig")[0];

					if (this.isBlockChangesCurrentlyMade)
					{
						// Write new value of the sub-level usage
						XmlAttribute disableSublevelAttributeValue = rootNode.Attributes.GetNamedItem("SubLevelDisabled") as XmlAttribute;
						if (disableSublevelAttributeValue == null)
						{
							GlobalLog.Instance.Trace(80, "Logic error"
								                                  , "Config", this, "SubLevelDisabled" + " attribute isn't present", null);
							// add new attribute
							disableSublevelAttributeValue = config.CreateAttribute("SubLevelDisabled");
							rootNode.Attributes.Append(disableSublevelAttributeValue);
						}
						TypeConverter opt = TypeResolver.GetTypeConverter(typeof(System.Boolean));
						disableSublevelAttributeValue.Value = opt.ConvertToInvariantString(disableSublevel);
					}

					// Save deleted first, so an option created again after its deletion is written anew
					foreach (string sItem in this.deletedItems)
					{
						XmlNode node = FindOptionNode(config, sItem);
						if (null != node)
						{
							rootNode.RemoveChild(node);
						}
					}
					this.deletedItems.Clear();

					StringCollection changed = new System.Collections.Specialized.StringCollection();

					// Save modified items
					if (changedItems.Count > 0)
					{
						foreach (DesignerConfigItem item in changedItems.Values)
						{
							if ( !permanentItems.ContainsKey(item.Name) )
							{
								// A newly created item becomes permanent once it is saved.
								permanentItems.Add(item.Name, item);
							}

							ProcessItem(config, item);
							
							changed.Add(item.Name);
						}

						// Remove from cache.
						changedItems.Clear();
					}

					// Remove the file monitoring. This will stop unnecessary notification
					IdeService.Instance.IdeFileChageMonitor.Unadvise(fileFullName, this.fileChangedWatcher);
					config.Save(fileFullName);
					// Advise for file monitoring again
					IdeService.Instance.IdeFileChageMonitor.Advise(fileFullName, this.fileChangedWatcher);

					// If we have blocked changes this means that we have to
					// notify all modules that configuration has changed.
					if (this.isBlockChangesCurrentlyMade)
					{
						this.isBlockChangesCurrentlyMade = false;
						// blow rest of levels
						NotificationEventArgs notifyArg = new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Config, CONFIG_EVENTS.CONFIG_AllPropertiesChanged, null);

						NotificationDispatcher.Instance.SendNotification(notifyArg);
					}
					else if (0 < changed.Count)
					{
						// blow rest of levels
						NotificationEventArgs notifyArg = new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Config, CONFIG_EVENTS.CONFIG_PropertiesChanged, new ConfigEventInfo(changed));
						NotificationDispatcher.Instance.SendNotification(notifyArg);
					}
				}
			}
		}

		public IDesignerConfigItem CreateItem(string Name, Type Type, object Value)
		{
			return CreateItem(Name, Type, Value, "General");
		}

		public IDesignerConfigItem CreateItem(string Name, Type Type, object Value, string Category)
		{
			DesignerConfigItem createdItem = null; // we will use createdItem as the method return value.
			// Value must be exactly Type; a subtype is rejected, and null is returned.
			if ( null==Name 
				|| null==Type
				|| null==Value 
				|| Value.GetType() != Type)
			{
				DebugMonitor.Trace(this, DebugMonitor.TraceCategory.Error, "CreateItem", "Invalid parameters");
			}
			else if (QueryEdit())
			{
				createdItem = new DesignerConfigItem(Name, Type, Value, this);
				createdItem.IsCategoryPresent = true;
				createdItem.Category = Category;
				createdItem.IsBrowsable = false;
				createdItem.IsBrowsablePresent = true;
				// Created items default to not browsable; adding an existing pending name throws.
				createdItem.NeedToSave = true;
				changedItems.Add(createdItem.Name, createdItem);
			}
			return createdItem;
		}

		public void DeleteItem(string Name)
		{
			// Removal happens in memory now; the file is changed on the next Save.
			if ( !deletedItems.Contains(Name) )
			{
				deletedItems.Add(Name);
			}

			permanentItems.Remove(Name);
			changedItems.Remove(Name);
		}

		#region IEnumerable<IDesignerConfigItem> Members

		public IEnumerator<IDesignerConfigItem> GetEnumerator()
		{
			List<DesignerConfigItem> allItems = new List<DesignerConfigItem>(); 
			// A blocked level enumerates its ancestors' items, filtered by this level.
			if (topLevel != null && IsBlockedByParent)
			{
				allItems = topLevel.GetAllItems(fileLevel, true );
			}
			else
			{
				allItems = this.AllItems;
			}

			return allItems.ConvertAll<IDesignerConfigItem>(this.ToIDesignerConfigItem).GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion

		#endregion // Methods

		#region Helpers
		private static bool IsReferenced(DesignerConfigItem item, string Level)
		{
			const string LEVEL_DEFAULT	= "default";
			const string LEVEL_SOLUTION  = "solution";
			const string LEVEL_PROJECT   = "project";
			const string LEVEL_DIAGRAM   = "diagram";
			const string MODEL_VIEW         = "Model View";
			const string REQUIREMENTS       = "Requirements";
			const string GENERAL            = "General";
			const string GENERATE_DOC       = "Generate Documentation";
			const string SEQ_RT             = "Sequence Diagram Roundtrip";
			const string SOURCE_CODE        = "Source Code";
			const string DIAGRAM            = "Diagram";
			const string LAYOUT             = "Layout";
			const string PRINT              = "Print";
			const string UML_SPEC           = "UML Specific";
			const string VIEW_MGMT          = "View Management";


			bool result = false;
			if (item.Levels != null)
			{
				// An explicit Levels list overrides the category table below.
				result = Array.Exists(item.Levels, delegate(string level) { return (string.Compare(level, Level, true) == 0); });
			}
			else
			{
				// Falls through from broader levels to narrower ones, so default and solution
				// accept every category that project and diagram accept; the Level match itself is
				// case-sensitive.
				switch(Level)
				{
					case LEVEL_DEFAULT:
					case LEVEL_SOLUTION:
						if (0 == string.Compare(item.Category, MODEL_VIEW, true)
							|| 0 == string.Compare(item.Category, REQUIREMENTS, true))
						{
							result = true;
							break;
						}
						goto case LEVEL_PROJECT;
					case LEVEL_PROJECT:
						if (0 == string.Compare(item.Category, GENERAL, true)
							|| 0 == string.Compare(item.Category, GENERATE_DOC, true)
							|| 0 == string.Compare(item.Category, SEQ_RT, true)
							|| 0 == string.Compare(item.Category, SOURCE_CODE, true))
						{
							result = true;
							break;
						}
						goto case LEVEL_DIAGRAM;
					case LEVEL_DIAGRAM:
						if (0 == string.Compare(item.Category, DIAGRAM, true)
							|| 0 == string.Compare(item.Category, LAYOUT, true)
							|| 0 == string.Compare(item.Category, PRINT, true)
							|| 0 == string.Compare(item.Category, UML_SPEC, true)
							|| 0 == string.Compare(item.Category, VIEW_MGMT, true))
							result = true;
						break;
					default:
						break;
				}
			}

			return result;
		}


		#endregion // Helpers


		/// <summary>
		/// Converts an item to its interface type
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		private IDesignerConfigItem ToIDesignerConfigItem(DesignerConfigItem o)
		{
			return o;
		}
	}
}
