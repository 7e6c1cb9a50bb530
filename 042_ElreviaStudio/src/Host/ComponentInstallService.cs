/*
 * Keeps the IDE toolbox and a persisted list of installed toolbox items in step, sending each add
 * or remove both to the inherited cache and to the IToolboxService. A nesting counter brackets
 * bulk work, so BeginUpdate fires only on the outermost entry and EndUpdate only when the count
 * returns to zero. State is written to and read from an XML document held by the persistence
 * manager service, under a ToolboxAssemblies node. When that node is missing on load, the defaults
 * come from the manager's original document instead.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Xml;
using System.Windows.Forms;

using Elrevia.Studio.ToolsAPI;
using System.ComponentModel.Design;

namespace Elrevia.Studio.Host
{
	public sealed class ComponentInstallService : ToolboxItemPersister, IOTAComponentInstallService
	{
		/// <summary>
		/// Name of the child of the document root under which the toolbox list is persisted.
		/// </summary>
		static private string toolboxAssemblies = "ToolboxAssemblies";

		private IToolboxService toolboxService;
		/// <summary>
		/// Depth of open OnBeginUpdate/OnEndUpdate pairs. In LoadState it goes 1, then 2 in Clear,
		/// 3 in Remove(items), 4 per Remove(item), and back down; only LoadState's final
		/// OnEndUpdate reaches 0.
		/// </summary>
		int updateCount;
		/// <summary>
		/// Fetched lazily by InsureManager on first save, load or reset.
		/// </summary>
		private IOTAPersistenceManager manager;

		public ComponentInstallService(IToolboxService toolboxService)
			: base (toolboxService)
		{
			this.toolboxService = toolboxService;
		}

		public void OnBeginUpdate()
		{
			// The counter is incremented even when nobody subscribes, so the later decrements stay
			// balanced.
			if (BeginUpdate != null && updateCount == 0)
			{
				BeginUpdate(this, new EventArgs());
			}

			updateCount++;
		}

		public void OnEndUpdate()
		{
			// Every call must follow an earlier OnBeginUpdate; EndUpdate fires only when the last
			// open bracket closes.
			updateCount--;
			if (EndUpdate != null && updateCount == 0)
			{
				EndUpdate(this, new EventArgs());
			}
		}
		
		public event EventHandler BeginUpdate;

		public event EventHandler EndUpdate;


		IOTAInstalledToolboxItem IOTAComponentInstallService.ItemFromToolboxItem(ToolboxItem item)
		{
			return this.ItemFromToolboxItem(item);
		}

		void IOTAComponentInstallService.Add(ToolboxItem item, string category)
		{
			OnBeginUpdate();
			try
			{
				// Hashtable.Add throws on a duplicate item, so a duplicate never reaches the
				// toolbox service.
				Add(item, category);

				toolboxService.AddToolboxItem(item, category);
			}
			finally
			{
				OnEndUpdate();
			}
		}

		void IOTAComponentInstallService.Remove(ToolboxItem[] items)
		{
			if (items == null)
				throw new ArgumentNullException("items");
			
			OnBeginUpdate();
			try
			{
				IOTAComponentInstallService installService = this;
				// Each item goes through the single-item interface Remove, which drops it from
				// both the cache and the toolbox.
				for (int j = 0; j < items.Length; j++)
				{
					installService.Remove((ToolboxItem)items[j]);
				}
			}
			finally
			{
				OnEndUpdate();
			}
		}

		void IOTAComponentInstallService.Remove(ToolboxItem item)
		{
			OnBeginUpdate();
			try
			{
				// The null check sits inside the try, so the finally still rebalances the counter
				// when it throws.
				if (item == null)
					throw new ArgumentNullException("item");
				
				// The base-class Remove only updates the cache; the toolbox is updated on the next
				// line.
				Remove(item);

				toolboxService.RemoveToolboxItem(item);
			}
			finally
			{
				OnEndUpdate();
			}
		}

		void IOTAComponentInstallService.Clear()
		{
			Clear();
		}

		private void Clear()
		{
			OnBeginUpdate();
			try
			{
				IOTAComponentInstallService installService = this;
				// InstalledItems returns a fresh array, so removing items while walking it does
				// not change the array being walked.
				installService.Remove(installService.InstalledItems);
			}
			finally
			{
				OnEndUpdate();
			}
		}

		ToolboxItem[] IOTAComponentInstallService.InstalledItems
		{
			get
			{
				return this.CachedItems;
			}
		}

		IOTAInstalledToolboxItem[] IOTAComponentInstallService.InstalledComponents
		{
			get
			{
				return this.CachedComponents;
			}
		}

		DialogResult IOTAComponentInstallService.ShowInstallComponentsForm()
		{
			IUIService uiService = (IUIService)ElreviaIDE.GetService(typeof(IUIService));
	
			IWin32Window owner;
			// With no UI service registered, the dialog is shown without an owner.
			if (uiService != null)
					owner = uiService.GetDialogOwnerWindow();
			else
				owner = null;
			
			InstalledComponentsForm form = new InstalledComponentsForm();
			try
			{
				return form.ShowDialog(owner);
			}
			finally
			{
				form.Dispose();
			}
		}

		private void InsureManager()
		{
			if (manager == null)
			{
				manager = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));
			}
		}

		void IOTAComponentInstallService.SaveState()
		{
			InsureManager();
			XmlDocument document = manager.GetDocument();			
			SaveState(document, toolboxAssemblies);
			manager.SaveDocument(document);
		}

		void IOTAComponentInstallService.LoadState()
		{
			OnBeginUpdate();
			try
			{
				InsureManager();
				
				// Clearing first removes the current entries from the toolbox, so a reload leaves
				// no stale items behind.
				Clear();
				
				// Returns false only when the document has no ToolboxAssemblies node. Entries that
				// fail individually are dropped inside Load, and the call still returns true.
				if (LoadState(manager.GetDocument(), toolboxAssemblies))
				{
					foreach (IOTAInstalledToolboxItem cachedItem in this.CachedComponents)
					{
						toolboxService.AddToolboxItem(cachedItem.ToolboxItem, 
									cachedItem.CategoryName);
					}
				}
				else
				{
					ResetTypesToDefault();
				}
			}
			finally
			{
				OnEndUpdate();
			}
		}

		void IOTAComponentInstallService.ResetTypesToDefault()
		{
			ResetTypesToDefault();
		}

		private void ResetTypesToDefault()
		{
			OnBeginUpdate();
			try
			{
				Clear();
				InsureManager();
				// The result is ignored. If the original document lacks the node, the cache stays
				// empty after Clear and nothing is added.
				LoadState(manager.GetOriginalDocument(), toolboxAssemblies);
				for (int i = 0;i < this.CachedComponents.Length;i++)
				{

					IOTAInstalledToolboxItem cachedItem = this.CachedComponents[i];
					toolboxService.AddToolboxItem(cachedItem.ToolboxItem, 
												cachedItem.CategoryName);
				}
			}
			finally
			{
				OnEndUpdate();
			}
		}
	}
}
