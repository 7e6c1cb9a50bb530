/*
 * Keeps the IDE's designer toolbox. Each toolbox item is stored in a flat list, in a per-category
 * list and in a per-host list, and items with no host sit under the ALL_HOSTS string key. Every
 * add overload goes through AddItemToToolbox. Removals take an item out of these collections and
 * then raise ToolboxItemRemoved, and a subscription to IDesignerEventService.DesignerDisposed
 * purges a closed designer's items and creators. Items travel in data objects wrapped in a
 * ToolboxItemSerializer, which DoDeserializeToolboxItem unwraps for the IsSupported and
 * IsToolboxItem queries. Whether a host accepts an item is decided by comparing the
 * ToolboxItemFilterAttribute sets of the item and the root designer, and the selected item also
 * gets a drag cursor built from its bitmap.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	public class ElreviaToolboxService : IToolboxService, IOTAToolboxServiceEvents, IDisposable, IComponentDiscoveryService
	{
		public ElreviaToolboxService()
		{
			// The ALL_HOSTS list is created up front because AddItemToToolbox and both host
			// overloads of GetToolboxItems read it without a null check, so a host-less add would
			// otherwise throw.
			this.toolboxByHost.Add(ElreviaToolboxService.ALL_HOSTS, new ArrayList());

			// Always listen to IDesignerEventService.DesignerDisposed in order
			// to cleanup per-host toolbox items and collections.
			// 
			IDesignerEventService designerEventService = 
				(IDesignerEventService)ElreviaIDE.GetService(
					typeof(IDesignerEventService));
			// GetService may return null when no designer event service is registered, and then
			// per-host items and creators are only removed through explicit calls.
			if (designerEventService != null)
			{
				designerEventService.DesignerDisposed += 
					new DesignerEventHandler(this.DesignerDisposed);
			}
		}

		void IDisposable.Dispose()
		{
			IDesignerEventService designerEventService = 
				(IDesignerEventService)ElreviaIDE.GetService(
					typeof(IDesignerEventService));
			if (designerEventService != null)
			{
				// Removing a newly built delegate works because delegates compare equal when they
				// wrap the same method on the same target.
				designerEventService.DesignerDisposed -= 
					new DesignerEventHandler(this.DesignerDisposed);
			}
		}


		/// <summary>
		/// Purges both the items and the creators tied to the disposed host, so later per-host
		/// queries for that host find neither.
		/// </summary>
		private void DesignerDisposed(object sender, DesignerEventArgs args)
		{
			RemoveToolboxItemsForDesigner(args.Designer);
			RemoveCreatorsForHost(args.Designer);
		}
	

		/// <summary>
		/// The items in the host list are removed from the global list one by one, and from every
		/// category list.
		/// </summary>
		internal void RemoveToolboxItemsForDesigner(IDesignerHost designerHost)
		{
			// Only the list for this exact host object is used, and the ALL_HOSTS items are not
			// touched. A host that never added items gives null here, and then nothing happens.
			ArrayList hostToolboxItems = 
				(ArrayList)this.toolboxByHost[designerHost];
			if (hostToolboxItems != null)
			{
				// remove item from category collection and item collection
				//
				foreach (ToolboxItem toolboxItem in hostToolboxItems)
				{
					this.toolboxItems.Remove(toolboxItem);
					// The item is removed from every category, since the host list does not record
					// which category it was added under.
					foreach (ArrayList toolboxCategoryItems in this.toolboxByCategory.Values)
						toolboxCategoryItems.Remove(toolboxItem);
					this.OnItemRemoved(toolboxItem);
				}
				// clean up item collection for the host
				// Note that hostToolboxItems collection has
				// been cleaned by the OnItemRemoved() handlers. This
				// clear is to be certain that the colleciton is indeed
				// empty.
				hostToolboxItems.Clear();
				// Dropping the key keeps GetToolboxItems(host) from returning stale entries and
				// stops the dictionary from holding the disposed host.
				this.toolboxByHost.Remove(designerHost);
			}
		}


		/// <summary>
		/// Raised by AddItemToToolbox only after the item is in all three collections, so handlers
		/// can already query it.
		/// </summary>
		public event ToolboxItemAddedEventHandler ToolboxItemAdded;
		public event ToolboxItemEventHandler ToolboxItemRemoved;
		public event ToolboxItemEventHandler SelectedItemUsed;
		public event EventHandler ToolboxServiceRefresh;


		private void OnItemAdded(ToolboxItem item, String category,
			IDesignerHost host)
		{
			if (this.ToolboxItemAdded != null)
			{
				this.ToolboxItemAdded(this, 
					new ToolboxItemAddedEventArgs(item, category, host));
			}
		}

		private void OnItemRemoved(ToolboxItem item)
		{
			if (this.ToolboxItemRemoved != null)
			{
				this.ToolboxItemRemoved(this, new ToolboxItemEventArgs(item));
			}
		}

		private void OnSelectedItemUsed(ToolboxItem item)
		{
			if (this.SelectedItemUsed != null)
			{
				this.SelectedItemUsed(this, new ToolboxItemEventArgs(item));
			}
		}

		private void OnToolboxServiceRefresh()
		{
			if (this.ToolboxServiceRefresh != null)
			{
				this.ToolboxServiceRefresh(this, new EventArgs());
			}
		}

		// Properties.
		// 
		CategoryNameCollection IToolboxService.CategoryNames
		{
			get { 
				// One name per key of toolboxByCategory. A category stays listed after all its
				// items are removed, because removals empty its list but never drop the key.
				String[] categoryNames = 
					new String[toolboxByCategory.Count];
				int index = 0;
				foreach (object category in this.toolboxByCategory.Keys)
				{
					categoryNames[index] = (string) category;
					index++;
				}
				return new CategoryNameCollection(categoryNames);
			}
		}

		string IToolboxService.SelectedCategory
		{
			get { return this.selectedCategory; }
			set 
			{ 
				if (value != this.selectedCategory) this.selectedCategory = value;
			}
		}

		public void AddCreator(ToolboxItemCreatorCallback creator, string format)
		{
			AddCreator(creator, format, null);
		}

		public void AddCreator(ToolboxItemCreatorCallback creator, string format,
			IDesignerHost host)
		{
			// A null host registers the creator globally, and otherwise a per-host dictionary is
			// created on first use. In both maps, Add throws ArgumentException when the same
			// format is registered twice in the same scope, so a caller must remove the format
			// before registering it again.
			if (host == null)
				this.creators.Add(format, creator);
			else
			{
				IDictionary hostCreators = 
					(IDictionary)this.creatorsByHost[host];
				if (hostCreators == null)
				{
					hostCreators = new HybridDictionary();
					this.creatorsByHost.Add(host, hostCreators);
				}
				hostCreators.Add(format, creator);
			}
		}

		/// <summary>
		/// Files the item in three places: the flat list, one host list (the host's own or the
		/// ALL_HOSTS one) and one category list. ToolboxItemAdded is raised only after that. Adding
		/// the same item twice puts it in each list twice.
		/// </summary>
		private void AddItemToToolbox(ToolboxItem toolboxItem, String category,
			IDesignerHost host)
		{
			// add item to global item collection
			this.toolboxItems.Add(toolboxItem);

			// add item to designer host item collection
			IList hostToolboxItems;
			if (host != null)
			{
				hostToolboxItems = (IList)this.toolboxByHost[host];
				if (hostToolboxItems == null)
				{
					hostToolboxItems = new ArrayList();
					this.toolboxByHost.Add(host, hostToolboxItems);
				}
				hostToolboxItems.Add(toolboxItem);
			}
			else  // if IDesignerHost == null, treat toolbox item as
			{     // available for all designers 
				hostToolboxItems = 
					(IList)this.toolboxByHost[ElreviaToolboxService.ALL_HOSTS];
				hostToolboxItems.Add(toolboxItem);
			}

			// add item to a category toolboxitem collection
			if (category == null)
				category = GlobalResources.GetString("strGeneralCat");
			IList categoryItems = (IList)this.toolboxByCategory[category];
			if (categoryItems == null)
			{
				categoryItems = new ArrayList();
				this.toolboxByCategory.Add(category, categoryItems);
			}
			categoryItems.Add(toolboxItem);

			// notify toolbox browser
			this.OnItemAdded(toolboxItem, category, host);
		}


		void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem,
			String category, IDesignerHost host)
		{
			this.AddItemToToolbox(toolboxItem, category, host);
		}

		void IToolboxService.AddLinkedToolboxItem(ToolboxItem toolboxItem,
			IDesignerHost host)
		{
			this.AddItemToToolbox(toolboxItem, null, host);
		}

		void IToolboxService.AddToolboxItem(ToolboxItem toolboxItem) 
		{
			this.AddItemToToolbox(toolboxItem, null, null);		
		}
		
		void IToolboxService.AddToolboxItem(
			ToolboxItem toolboxItem, String category) 
		{
			this.AddItemToToolbox(toolboxItem, category, null);
		}

		ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject)
		{
			return this.DoDeserializeToolboxItem(serializedObject);
		}

		/// <summary>
		/// The host is ignored, because deserialization here does not depend on it.
		/// </summary>
		ToolboxItem IToolboxService.DeserializeToolboxItem(object serializedObject,
			IDesignerHost host)
		{
			return this.DoDeserializeToolboxItem(serializedObject);
		}

		/// <summary>
		/// Accepts only a Windows Forms IDataObject that carries the ElreviaToolboxData format. The
		/// payload may be a ToolboxItemSerializer, as put there by SerializeToolboxItem, or a
		/// Stream, which is read into a new serializer. Any other object, format or payload yields
		/// null, which callers treat as not a toolbox item.
		/// </summary>
		private ToolboxItem DoDeserializeToolboxItem(object serializedObject)
		{
			// get serialized object data
			if (serializedObject is System.Windows.Forms.IDataObject)
			{
				System.Windows.Forms.IDataObject dataObject = 
					(System.Windows.Forms.IDataObject)serializedObject;
				if (dataObject.GetDataPresent(ToolboxItemSerializer.ElreviaToolboxData))
				{
					object data = 
						dataObject.GetData(ToolboxItemSerializer.ElreviaToolboxData);
					Object deserializedObj = data as ToolboxItemSerializer;
					if ((deserializedObj == null) && (data is Stream))
					{
						deserializedObj = new ToolboxItemSerializer((Stream)data, null);
					}
					ToolboxItemSerializer serializer = 
						deserializedObj as ToolboxItemSerializer;
					if (serializer != null)
						return serializer.ToolboxItem;
				}
			}
			return null;
		}

		ToolboxItem IToolboxService.GetSelectedToolboxItem()
		{
			return this.selectedItem;
		}

		ToolboxItem IToolboxService.GetSelectedToolboxItem(IDesignerHost host)
		{
			// The selection is returned only if the host's root designer filters accept it. With a
			// null host, DesignerHostAcceptsItem returns false, so this returns null.
			if (this.selectedItem != null &&
				ElreviaToolboxService.DesignerHostAcceptsItem(host, selectedItem))
				return this.selectedItem;
			return null;
		}

		ToolboxItemCollection IToolboxService.GetToolboxItems()
		{
			// Copies into a new array, so callers cannot change the internal list through the
			// returned collection.
			ToolboxItem[] allItemArray = new ToolboxItem[this.toolboxItems.Count];
			this.toolboxItems.CopyTo(allItemArray);
			return new ToolboxItemCollection(allItemArray);
		}
		
		public ToolboxItemCollection GetToolboxItems(String category)
		{
			ToolboxItem[] itemArray;

			// A null category means every item in the flat list, whatever category it was filed
			// under.
			if (category == null) // special case: build list from all items
			{
				itemArray = new ToolboxItem[this.toolboxItems.Count];
				this.toolboxItems.CopyTo(itemArray);
			}
			else  // use the toolbox category collection
			{
				// An unknown category gives null here, and the result is then empty.
				ArrayList categoryToolboxItems = 
					(ArrayList)this.toolboxByCategory[category];
				itemArray = new ToolboxItem[categoryToolboxItems == null ? 0 : categoryToolboxItems.Count];
				if (categoryToolboxItems != null)
					categoryToolboxItems.CopyTo(itemArray);
			}

			return new ToolboxItemCollection(itemArray);
		}

		ToolboxItemCollection IToolboxService.GetToolboxItems(String category,
			IDesignerHost host)
		{
			// Example: item A was added for host H under category X, and item B was added for all
			// hosts under X. Asking for (X, H) returns A and B, while asking for (X, null) returns
			// only B.
			ToolboxItemCollection categoryItems = this.GetToolboxItems(category);
			ArrayList hostItems;
			// With no host, only the ALL_HOSTS items are filtered by category. For a real host,
			// its own items and the ALL_HOSTS items are filtered.
			if (host == null)
			{
				hostItems = (ArrayList)this.toolboxByHost[ElreviaToolboxService.ALL_HOSTS];
			}
			else
			{
				// Uses the host-only overload, so the host's own list and the ALL_HOSTS list are
				// merged the same way in both queries.
				hostItems = new ArrayList(((IToolboxService)this).GetToolboxItems(host));
			}

			ArrayList items = new ArrayList();
			foreach (ToolboxItem item in hostItems)
			{
				if (categoryItems.Contains(item))
				{
					items.Add(item);
				}
			}

			ToolboxItem[] itemArray = new ToolboxItem[items.Count];
			items.CopyTo(itemArray);
			return new ToolboxItemCollection(itemArray);
		}

		/// <summary>
		/// For a real host, its own items come first and the ALL_HOSTS items follow. A host with no
		/// list of its own contributes nothing but still gets the shared items.
		/// </summary>
		ToolboxItemCollection  IToolboxService.GetToolboxItems(IDesignerHost host)
		{
			ArrayList hostItems;
			if (host == null)
			{
				hostItems = (ArrayList)this.toolboxByHost[ElreviaToolboxService.ALL_HOSTS];
			}
			else
			{
				hostItems = (ArrayList)this.toolboxByHost[host] ;
			}

			ArrayList items = new ArrayList();
			if (hostItems != null)
				items.AddRange(hostItems);
			if (host != null)
				items.AddRange((ArrayList)this.toolboxByHost[ElreviaToolboxService.ALL_HOSTS]);
			ToolboxItem[] itemArray = new ToolboxItem[items.Count];
			items.CopyTo(itemArray);
			return new ToolboxItemCollection(itemArray);
		}

		bool IToolboxService.IsSupported(object serializedObject,
			ICollection filterAttributes) 
		{
			if (ElreviaToolboxService.useNewFilterCompare)
				return this.IsSupported_New(serializedObject,
					filterAttributes);
			else
				return this.IsSupported_Old(serializedObject,
					filterAttributes);
		}
		/// <summary>
		/// Pairs every item filter with every given filter through CompareFilter, with no
		/// IToolboxUser, and the first failing pair rejects the item. An item with an empty filter
		/// collection passes, as does an empty filterAttributes collection.
		/// </summary>
		private bool IsSupported_Old(object serializedObject,
			ICollection filterAttributes) 
		{
			ToolboxItem toolboxItem = this.DoDeserializeToolboxItem(serializedObject);
			if (toolboxItem != null)
			{
				foreach (ToolboxItemFilterAttribute itemFilterAttribute in toolboxItem.Filter)
				{
					foreach (ToolboxItemFilterAttribute designerFilterAttribute in filterAttributes)
					{
						//  region where it is not supported
						bool match = CompareFilter(designerFilterAttribute, itemFilterAttribute, null, toolboxItem);
						if(!match)
							return false;	
					}					
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs the two-sided filter comparison. Any Custom match makes the result false here,
		/// because no designer is available to ask through IToolboxUser. Example: a given Custom
		/// filter with an empty string always sets the flag, so every item that deserializes is
		/// then reported as unsupported.
		/// </summary>
		private bool IsSupported_New(object serializedObject,
			ICollection filterAttributes) 
		{
			ToolboxItem toolboxItem = this.DoDeserializeToolboxItem(serializedObject);
			if (toolboxItem != null)
			{
				bool matchCustomFilter;
				if(!GetToolboxItemSupport(toolboxItem,
						filterAttributes, out matchCustomFilter))
						return false;
				if (matchCustomFilter)
					return false;
				return true;
			}
			return false;
		}

		bool IToolboxService.IsSupported(object serializedObject,
			IDesignerHost host) 
		{
			ToolboxItem toolboxItem = this.DoDeserializeToolboxItem(serializedObject);
			if (toolboxItem != null)
			{
				return ElreviaToolboxService.DesignerHostAcceptsItem(host, toolboxItem);
			}
			return false;
		}
		
		/// <summary>
		/// Checks only that the object deserializes to a toolbox item.
		/// </summary>
		bool IToolboxService.IsToolboxItem(object serializedObject) 
		{ return (this.DoDeserializeToolboxItem(serializedObject) != null); }

		/// <summary>
		/// The host is ignored, so this gives the same answer as the overload without a host.
		/// </summary>
		bool IToolboxService.IsToolboxItem(object serializedObject,
			IDesignerHost host) 
		{ return (this.DoDeserializeToolboxItem(serializedObject) != null); }

		/// <summary>
		/// Only raises ToolboxServiceRefresh. No collection is rebuilt here.
		/// </summary>
		void IToolboxService.Refresh() 
		{ this.OnToolboxServiceRefresh(); }

		void IToolboxService.RemoveCreator(string format)
		{ this.DoRemoveCreator(format, null); }

		void IToolboxService.RemoveCreator(string format, IDesignerHost host)
		{ this.DoRemoveCreator(format, host); }

		private void DoRemoveCreator(string format, IDesignerHost host)
		{
			if (host == null)
				this.creators.Remove(format);
			else
			{
				IDictionary hostCreators = (IDictionary)this.creatorsByHost[host];
				if (hostCreators != null)
				{
					hostCreators.Remove(format);

					// special handling for VS .NET, cleanup CF_NESTEDTOOLBOXITEM too
					// for backward compatibility
					if (format == "CF_XMLCODE")
						hostCreators.Remove("CF_NESTEDTOOLBOXITEM");
				}
			}
		}
		/// <summary>
		/// Drops the whole per-host creator dictionary. Global creators are unaffected.
		/// </summary>
		private void RemoveCreatorsForHost(IDesignerHost host)
		{
			// clean up creators registered for this host
			if (this.creatorsByHost.Contains(host))
				this.creatorsByHost.Remove(host);
		}

		/// <summary>
		/// Unlike the per-designer purge, this removes the item from every host list, ALL_HOSTS
		/// included, and from every category. ArrayList.Remove drops only the first occurrence of
		/// the item in each list.
		/// </summary>
		void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem) 
		{
			// remove from global item collection
			this.toolboxItems.Remove(toolboxItem);

			// remove from all category item collections
			foreach (ArrayList toolboxCategoryItems in this.toolboxByCategory.Values)
			{
				toolboxCategoryItems.Remove(toolboxItem);
			}

			// remove from all designer host item collections
			foreach (ArrayList toolboxDesignerItems in this.toolboxByHost.Values) 
			{
				toolboxDesignerItems .Remove(toolboxItem);
			}

			// notify toolbox browser
			this.OnItemRemoved(toolboxItem);
		}
		
		/// <summary>
		/// Only the named category list loses the item, so if the item was also filed under another
		/// category, that entry remains even though the item is gone from the flat list and all
		/// host lists. An unknown category is skipped.
		/// </summary>
		void IToolboxService.RemoveToolboxItem(ToolboxItem toolboxItem, String category)
		{
			// remove from global item collection
			this.toolboxItems.Remove(toolboxItem);

			// remove from category item collection
			ArrayList toolboxCategoryItems = 
				(ArrayList)this.toolboxByCategory[category];
			if (toolboxCategoryItems != null)
				toolboxCategoryItems.Remove(toolboxItem);

			// remove from all designer host item collections
			foreach (ArrayList toolboxDesignerItems in 
				this.toolboxByHost.Values)
			{
				toolboxDesignerItems .Remove(toolboxItem);
			}

			// notify toolbox browser
			this.OnItemRemoved(toolboxItem);
		}

		/// <summary>
		/// Raises SelectedItemUsed only while an item is selected. The selection itself is kept.
		/// </summary>
		void IToolboxService.SelectedToolboxItemUsed()
		{
			if (this.selectedItem != null)
				this.OnSelectedItemUsed(this.selectedItem);
		}
		
		/// <summary>
		/// Wraps the item in a ToolboxItemSerializer under the ElreviaToolboxData format, the same
		/// format that DoDeserializeToolboxItem reads back.
		/// </summary>
		object IToolboxService.SerializeToolboxItem(ToolboxItem toolboxItem)
		{
			ToolboxItemSerializer serializer = new ToolboxItemSerializer(toolboxItem);
			System.Windows.Forms.IDataObject dataObject = 
				new System.Windows.Forms.DataObject(ToolboxItemSerializer.ElreviaToolboxData, serializer);
			return dataObject;
		}
				
		bool IToolboxService.SetCursor()
		{
			// Returns true only when SetSelectedToolboxItem managed to build a cursor for the
			// current selection. Otherwise the current cursor is left unchanged.
			bool result = this.selectedItemCursor != null;
			if (result)
			{
				System.Windows.Forms.Cursor.Current = selectedItemCursor;
			}
			return result;
		}

		void IToolboxService.SetSelectedToolboxItem(ToolboxItem toolboxItem)
		{
			// Selecting the item that is already selected keeps the existing cursor, while a
			// different selection always rebuilds the cursor or clears it.
			if (toolboxItem != this.selectedItem)
			{
				this.selectedItem = toolboxItem;
				if (this.selectedItem != null && this.selectedItem.Bitmap != null)
				{
					try
					{
						int cursorWidth = System.Windows.Forms.Cursors.Default.Size.Width;
						int cursorHeight = System.Windows.Forms.Cursors.Default.Size.Height;
						// The cursor image is two pixels larger than the default cursor in each
						// direction. For a 32 by 32 default cursor, the bitmap is 34 by 34, the
						// crosshair runs from (16,8) to (16,24) and from (8,16) to (24,16), and
						// the item bitmap is drawn with its top-left corner at (17,17), just below
						// and to the right of the crosshair centre.
						System.Drawing.Bitmap cursorBitmap = 
							new System.Drawing.Bitmap(cursorWidth + 2, cursorHeight + 2);
						System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(cursorBitmap);
						System.Drawing.Pen pen = new System.Drawing.Pen(Color.Black);
						int cursorHotSpotOffsetX = cursorWidth / 2;
						int cursorHotSpotOffsetY = cursorHeight/ 2;
						g.DrawLine(pen, cursorHotSpotOffsetX , cursorHotSpotOffsetY - 8, cursorHotSpotOffsetX, cursorHotSpotOffsetY + 8);
						g.DrawLine(pen, cursorHotSpotOffsetX - 8 , cursorHotSpotOffsetY, cursorHotSpotOffsetX + 8, cursorHotSpotOffsetY);
						// MakeTransparent changes the item's own bitmap in place, not a copy.
						selectedItem.Bitmap.MakeTransparent();
						g.DrawImage(this.selectedItem.Bitmap, cursorHotSpotOffsetX + 1, cursorHotSpotOffsetY + 1);
						IntPtr cursorHandle = cursorBitmap.GetHicon();
						this.selectedItemCursor = new System.Windows.Forms.Cursor(cursorHandle);
					}
					catch
					{
						// Any failure while drawing or creating the icon leaves no custom cursor,
						// so SetCursor returns false instead of the selection throwing.
						this.selectedItemCursor = null;
					}
				}
				else
				{
					this.selectedItemCursor = null;
				}
			}
		}

		/// <summary>
		/// Checks the inner filter set against each filter of the outer set. A Require filter needs
		/// at least one matching inner filter, a Prevent filter fails on any matching inner filter,
		/// and a Custom filter only records a match in matchCustom. Example: outer filters Require
		/// A and Prevent B pass against inner filters that match only A, but fail once an inner
		/// filter also matches B.
		/// </summary>
		static bool CompareToolboxItemFilterAttributes(
			IEnumerable toolboxFilterAttributeArrayOuter,
			IEnumerable toolboxFilterAttributeArrayInnner,
			ref bool matchCustom)
		{
			bool preventedByFilter = false;
			bool designerRequiresFilter = false;
			// A single flag serves all Require filters, so one satisfied Require is enough even
			// when another Require in the outer set finds no match.
			bool allowRequiredFilter = false;

			foreach (ToolboxItemFilterAttribute filter in toolboxFilterAttributeArrayOuter)
			{
				// To determine inner filter can be used by outer
				// 
				if (filter.FilterType == ToolboxItemFilterType.Require)
				{
					designerRequiresFilter = true;
					foreach(ToolboxItemFilterAttribute itemFilter in toolboxFilterAttributeArrayInnner)
					{
						if (filter.Match(itemFilter))	// found Require match in toolboxItemFilterAttributes
						{
							allowRequiredFilter = true; 
							break;
						}
					}
				}
				else if (filter.FilterType == ToolboxItemFilterType.Prevent)
				{
					foreach(ToolboxItemFilterAttribute itemFilter in toolboxFilterAttributeArrayInnner)
					{
						if (filter.Match(itemFilter))	// found Prevent match in toolboxItemFilterAttributes
						{
							preventedByFilter = true;
							break;
						}
					}
				}
				else if ((filter.FilterType == ToolboxItemFilterType.Custom) && (!matchCustom))
				{
					// A Custom filter with an empty string counts as a match without looking at
					// the inner set, while a non-empty one needs an inner filter with the same
					// string. Once matchCustom is true, further Custom filters are skipped,
					// including those checked in the second call made by GetToolboxItemSupport.
					if (filter.FilterString.Length == 0)
					{
						matchCustom = true;
					}
					else
					{
						foreach(ToolboxItemFilterAttribute itemFilter in toolboxFilterAttributeArrayInnner)
						{
							if (filter.FilterString.Equals(itemFilter.FilterString))
							{
								matchCustom = true;
								break;
							}
						}
					}
				}
				
				// A Prevent hit ends the scan early, because the result can then only be false.
				if (preventedByFilter)
					break;
			}
			if (preventedByFilter)
				return false;
			if ((designerRequiresFilter) && (!allowRequiredFilter))
				return false;
			return true;
		}

		/// <summary>
		/// Runs the comparison twice with the sides swapped, so the item's Require and Prevent
		/// filters are checked against the target's and the target's against the item's, and both
		/// checks must pass. The flag is shared by both calls and reports whether any Custom filter
		/// on either side matched.
		/// </summary>
		static bool GetToolboxItemSupport(ToolboxItem toolboxItem,
			IEnumerable targetFilterAttributeArray, 
			out bool foundMatchingCustomAttribute)
		{
			foundMatchingCustomAttribute = false;

			// Comparision from the two sides: outer and inner:
			// 
			if (!CompareToolboxItemFilterAttributes(
				toolboxItem.Filter,
				targetFilterAttributeArray, ref foundMatchingCustomAttribute))
				return false;

			if (!CompareToolboxItemFilterAttributes(
				targetFilterAttributeArray,
				toolboxItem.Filter,	ref foundMatchingCustomAttribute))
				return false;

			return true;
		}


		/// <summary>
		/// Compares one designer filter with one item filter. Prevent on either side passes only
		/// when the strings differ. Otherwise, Require on either side needs equal strings, plus the
		/// toolbox user's approval when the designer filter is Custom and a user is given. With
		/// neither Prevent nor Require, the pair passes unless a Custom type is involved, and then
		/// only a toolbox user's approval passes it. Example: designer Require X with item Allow X
		/// passes, but with item Allow Y it fails.
		/// </summary>
		static bool CompareFilter(ToolboxItemFilterAttribute designerFilter,
			ToolboxItemFilterAttribute itemFilter,
			IToolboxUser toolboxUser, ToolboxItem toolboxItem)
		{
			// This function is used by IsSupported and DesignerHostAcceptsItem
			// for old filter compare logic. 
			//
			if ((designerFilter.FilterType == ToolboxItemFilterType.Prevent) || (itemFilter.FilterType == ToolboxItemFilterType.Prevent))
			{
				return (!String.Equals(designerFilter.FilterString, itemFilter.FilterString));
			}
			else if ((itemFilter.FilterType == ToolboxItemFilterType.Require) || (designerFilter.FilterType == ToolboxItemFilterType.Require))
			{
				return (String.Equals(designerFilter.FilterString, itemFilter.FilterString) && ((designerFilter.FilterType != ToolboxItemFilterType.Custom) || (toolboxUser == null) || toolboxUser.GetToolSupported(toolboxItem)));
			}
			return ((designerFilter.FilterType != ToolboxItemFilterType.Custom) && (itemFilter.FilterType != ToolboxItemFilterType.Custom) || ((toolboxUser != null) && toolboxUser.GetToolSupported(toolboxItem)));
		}


		public static bool DesignerHostAcceptsItem(IDesignerHost designerHost, ToolboxItem toolboxItem)
		{
			if (ElreviaToolboxService.useNewFilterCompare)
				return DesignerHostAcceptsItem_New(designerHost, toolboxItem);
			else
				return DesignerHostAcceptsItem_Old(designerHost, toolboxItem);
		}
		private static bool DesignerHostAcceptsItem_Old(IDesignerHost designerHost, ToolboxItem toolboxItem)
		{
			// A null host, or a host without a root component, rejects every item.
			if ((designerHost != null) && (designerHost.RootComponent != null))
			{
				IDesigner designer = designerHost.GetDesigner(designerHost.RootComponent);
				IToolboxUser toolboxUser = designer as IToolboxUser;
				bool foundCategory = false;
				foreach (Attribute attribute in TypeDescriptor.GetAttributes(designer))
				{
					ToolboxItemFilterAttribute designerFilterAttribute = attribute as ToolboxItemFilterAttribute;
					if (designerFilterAttribute != null)
					{
						foundCategory = true;
						// An item with filters must pass CompareFilter against this designer
						// filter for each of its own filters before the next designer filter is
						// checked.
						if (toolboxItem.Filter.Count > 0)
						{
							foreach (ToolboxItemFilterAttribute itemFilterAttribute in toolboxItem.Filter)
							{
								bool match = CompareFilter(designerFilterAttribute, itemFilterAttribute, toolboxUser, toolboxItem);
								if(!match)
									return false;	
							}
							continue;
						}
						// For an item without filters, a Require designer filter rejects it. A
						// Custom designer filter rejects it only if the root designer is an
						// IToolboxUser that declines the tool.
						if (designerFilterAttribute.FilterType == ToolboxItemFilterType.Require)
						{
							return false;
						}
						if ((designerFilterAttribute.FilterType == ToolboxItemFilterType.Custom) && (toolboxUser != null) && !toolboxUser.GetToolSupported(toolboxItem))
						{
							return false;
						}
					}
				}
				// When the root designer carries no filter attributes at all, the item's own
				// Require filters reject it, as do its Custom filters if the toolbox user
				// declines.
				if (!foundCategory && (toolboxItem.Filter.Count > 0))
				{
					foreach (ToolboxItemFilterAttribute itemFilterAttribute in toolboxItem.Filter)
					{
						if (itemFilterAttribute.FilterType == ToolboxItemFilterType.Require)
						{
							return false;
						}
						if ((itemFilterAttribute.FilterType == ToolboxItemFilterType.Custom) && (toolboxUser != null) && !toolboxUser.GetToolSupported(toolboxItem))
						{
							return false;
						}
					}
				}
				return true;
			}
			return false;
		}

		private static bool DesignerHostAcceptsItem_New(
			IDesignerHost designerHost, ToolboxItem toolboxItem)
		{
			if ((designerHost != null) && (designerHost.RootComponent != null))
			{
				IDesigner designer = 
					designerHost.GetDesigner(designerHost.RootComponent);

				// Only the root designer's ToolboxItemFilterAttribute instances take part in the
				// comparison. Its other attributes are dropped.
				ArrayList designerFilterAttributes = new ArrayList();
				foreach (Attribute attribute in TypeDescriptor.GetAttributes(designer))
				{
					if (attribute is ToolboxItemFilterAttribute)
					{
						designerFilterAttributes.Add(attribute);
					}
				}

				bool matchCustomFilter;
				if(!GetToolboxItemSupport(toolboxItem,
					designerFilterAttributes, out matchCustomFilter))
					return false;

				// A Custom match means the root designer decides. A designer that does not
				// implement IToolboxUser cannot settle it, so the item is rejected.
				if (matchCustomFilter)
				{
					IToolboxUser toolboxUser = designer as IToolboxUser;
					return (toolboxUser != null) && toolboxUser.GetToolSupported(toolboxItem);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds a toolbox item for a component type from its ToolboxItemAttribute. Returns null
		/// when the attribute is ToolboxItemAttribute.None or the item type cannot be resolved.
		/// Throws when the lookup yields no attribute, or when the item type has neither a
		/// constructor taking a Type nor a parameterless one.
		/// </summary>
		public static ToolboxItem CreateItemFromType(Type t)
		{
			AttributeCollection attrs = TypeDescriptor.GetAttributes(t);
			ToolboxItemAttribute attr = (ToolboxItemAttribute)attrs[ typeof(ToolboxItemAttribute)];
			if (attr != null)
			{
				if (attr == ToolboxItemAttribute.None)
				{
					return null;
				}
				ToolboxItem item1 = null;
				Type toolboxItemType = null;
				string designerTypeName = null;
                // When IsVSDesignerAssemblyInTypeName returns true, the item type is loaded by
                // Type.GetType from the name it returns through designerTypeName. Otherwise
                // ToolboxItemType resolves the attribute's own type name.
                if (TypeResolutionServiceUtils.IsVSDesignerAssemblyInTypeName(attr.ToolboxItemTypeName, ref designerTypeName))
                    toolboxItemType = Type.GetType(designerTypeName);
                else
                    toolboxItemType = attr.ToolboxItemType;
				if (toolboxItemType == null)
				{
					return null;
				}
				// A constructor taking the component Type is preferred. The parameterless
				// constructor is followed by Initialize(t), so the item still gets its type.
				ConstructorInfo ci = toolboxItemType.GetConstructor(new Type[] { typeof(Type) } );					
				if (ci != null)
				{
					item1 = (ToolboxItem) ci.Invoke(new object[] { t });
				}
				else
				{
					ci = toolboxItemType.GetConstructor(new Type[] { });					
					if (ci != null)
					{
						item1 = (ToolboxItem) ci.Invoke(new object[] { });
						item1.Initialize(t);
					}
				}
				if (item1 == null)
				{
					throw new System.Exception (String.Format (GlobalResources.GetString("strNoToolboxItem"), t));
				}
				return item1;
			}
			throw new Exception ( String.Format (GlobalResources.GetString("strNoToolboxItemAttribute"), t));
		}

		/// <summary>
		/// The key for items added without a host. Because it is a string, it cannot collide with
		/// an IDesignerHost key.
		/// </summary>
		static readonly string ALL_HOSTS = "_all_hosts_";
		/// <summary>
		/// Selects between the _New and _Old comparison paths in both IsSupported and
		/// DesignerHostAcceptsItem.
		/// </summary>
		static bool useNewFilterCompare = true;
		string selectedCategory;
		ToolboxItem selectedItem;
		System.Windows.Forms.Cursor selectedItemCursor;

		/// <summary>
		/// Maps a category name to an ArrayList of its items. Keys are never removed once created.
		/// </summary>
		IDictionary toolboxByCategory = new ListDictionary();
		/// <summary>
		/// Maps each IDesignerHost, plus the ALL_HOSTS key, to the items added for it.
		/// </summary>
		IDictionary toolboxByHost = new ListDictionary();
		ArrayList toolboxItems = new ArrayList();
		IDictionary creators = new HybridDictionary();
		/// <summary>
		/// Maps a host to its own format-to-creator dictionary, which AddCreator creates on first
		/// use.
		/// </summary>
		IDictionary creatorsByHost = new ListDictionary();

		ICollection IComponentDiscoveryService.GetComponentTypes(
			IDesignerHost designerHost, Type baseType)
		{
			// The Hashtable keyed by type removes duplicates, so two items that resolve to the
			// same component type yield one entry. Items whose type cannot be resolved for the
			// host, or that are not IComponent types, are skipped, and a null baseType accepts
			// every component type.
			Hashtable hashOfTypes = new Hashtable();
			ToolboxItemCollection toolboxItems = ((IToolboxService)this).GetToolboxItems ();
			if (toolboxItems != null)
			{
				Type componentType = typeof(IComponent);
				foreach (ToolboxItem item in toolboxItems)
				{
					Type type = item.GetType (designerHost);
					if (type != null && componentType.IsAssignableFrom (type))
					{
                        if ((baseType == null) || baseType.IsAssignableFrom(type))
						    hashOfTypes[type] = type;
					}
				}
			}

			return hashOfTypes.Values;
		}
	}
}
