/*
 * Holds installed toolbox items as an ordered list plus a hashtable from each item to its
 * ToolboxItemCache, and persists them under a named child of an XML document's root. The stored
 * layout is nodeName, containing Components, containing one Component element per item, written in
 * list order. Load rebuilds both collections from every Components element under the node. It
 * skips entries that fail and deletes their nodes from the in-memory document. The list gives
 * order for enumeration and saving; the hashtable gives lookup by item.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel.Design;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// Manages the installed tools inside the componentservice
	/// </summary>
	public class ToolboxItemPersister
	{
		private static string installedComponentNode = "Component";
		private static string installedComponentsNode = "Components";
		/// <summary>
		/// Lookups go through ToolboxHashCodeProvider.Default; every item in toolboxItems must have
		/// an entry here.
		/// </summary>
		private Hashtable toolboxItemHash;
		/// <summary>
		/// Keeps insertion order for CachedItems, CachedComponents and Save.
		/// </summary>
		ArrayList toolboxItems;
		IToolboxService toolboxService;

		public ToolboxItemPersister(IToolboxService toolboxService)
		{
			this.toolboxService = toolboxService;
			toolboxItemHash = new Hashtable(ToolboxHashCodeProvider.Default);
			toolboxItems = new ArrayList();
		}

		public void Add (ToolboxItem item, string category)
		{
			// Add throws on a duplicate item before the list is touched; use SetItem to replace an
			// existing entry.
			toolboxItemHash.Add(item, new ToolboxItemCache(toolboxService, item, category));
			toolboxItems.Add(item);
		}

		public void SetItem(ToolboxItem item, string category)
		{
			toolboxItemHash[item] = new ToolboxItemCache(toolboxService, item, category);
			if (!toolboxItems.Contains(item))
				toolboxItems.Add(item);
		}

		public void Remove(ToolboxItem item)
		{
			toolboxItemHash.Remove(item);
			toolboxItems.Remove(item);
		}

		public ToolboxItem[] CachedItems
		{
			get
			{
				// A new copy on every call, so callers may change the collection while walking the
				// result.
				ToolboxItem[] items = new ToolboxItem[toolboxItems.Count];
				toolboxItems.CopyTo(items);

				return items;
			}
		}

		public void ClearCache(XmlDocument document, string nodeName)
		{
			toolboxItems.Clear();
			toolboxItemHash.Clear();
			// Also empties the persisted node, so the document matches the now empty cache.
			XmlNode node = FindNode(document, nodeName);
			if (node != null)
				node.RemoveAll();
		}

		public IOTAInstalledToolboxItem[] CachedComponents
		{
			get
			{
				IOTAInstalledToolboxItem[] cachedComponents = new IOTAInstalledToolboxItem[toolboxItems.Count];

				for (int i = 0; i < toolboxItems.Count; i++)
				{
					ToolboxItem item = (ToolboxItem)toolboxItems[i];
					cachedComponents[i] = (IOTAInstalledToolboxItem)toolboxItemHash[item];
				}

				return cachedComponents;
			}
		}

		private XmlNode FindNode(XmlDocument document, string nodeName)
		{
			if (document.DocumentElement != null)
			{
				// Only direct children of the root are searched, and the first name match wins.
				foreach (XmlNode node in document.DocumentElement)
				{
					if (node.Name == nodeName)
						return node;
				}
			}

			return null;
		}

		/// <summary>
		/// Loads the state from a document
		/// </summary>
		/// <param name="document"></param>
		/// <param name="nodeName"></param>
		/// <returns></returns>
		public bool LoadState(XmlDocument document, string nodeName)
		{
			XmlNode node = FindNode(document, nodeName);

			// Load always returns true, so this is false only when the node is missing.
			return (node != null && Load(node));
		}

		/// <summary>
		/// Saves the state to a document
		/// </summary>
		/// <param name="document"></param>
		/// <param name="nodeName"></param>
		public void SaveState(XmlDocument document, string nodeName)
		{
			XmlNode node = FindNode(document, nodeName);
			if (node == null)
			{
				node = document.CreateElement(nodeName);
				// The document must already have a root element to hold the new node.
				document.DocumentElement.AppendChild(node);
			}
			node.RemoveAll();

			Save(node);
		}

		private void Save(XmlNode xmlNode)
		{
			xmlNode.RemoveAll();

			XmlNode componentsNode = xmlNode.OwnerDocument.CreateElement(installedComponentsNode);

			for (int i = 0; i < toolboxItems.Count; i++)
			{
				ToolboxItem feature = (ToolboxItem)toolboxItems[i];
				ToolboxItemCache itemInfo = (ToolboxItemCache)toolboxItemHash[feature];

				XmlNode featureNode = xmlNode.OwnerDocument.CreateElement(installedComponentNode);
				itemInfo.Save(featureNode);

				componentsNode.AppendChild(featureNode);
			}

			xmlNode.AppendChild(componentsNode);
		}

		private bool Load(XmlNode xmlNode)
		{
			this.toolboxItemHash.Clear();
			this.toolboxItems.Clear();

			AssemblyValidator asmValidator = null;
			// One validator is created per load and shared by all entries.
			if (AssemblyValidateHelper.doValidate)
			{
				asmValidator = new AssemblyValidator();
			}

			ArrayList errorList = new ArrayList();
			ArrayList removeList = new ArrayList();

			for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
			{
				XmlNode componentsNode = xmlNode.ChildNodes[j];
				if (componentsNode.Name == installedComponentsNode)
				{
					removeList.Clear();

					for (int i = 0; i < componentsNode.ChildNodes.Count; i++)
					{
						XmlNode childNode = componentsNode.ChildNodes[i];
						if (childNode.Name == installedComponentNode)
						{
							ToolboxItemCache feature = new ToolboxItemCache(toolboxService, asmValidator);
							try
							{
								feature.Load(childNode);
								// If Load throws, nothing is added. A duplicate item also makes
								// Hashtable.Add throw after Load, and that entry is caught and
								// removed like any other failure.
								toolboxItemHash.Add(feature.ToolboxItem, feature);
								toolboxItems.Add(feature.ToolboxItem);
							}
							catch (Exception e)
							{
								errorList.Add(e);
								removeList.Add(childNode);
							}
						}
					}

					// remove items that failed to load
					foreach (XmlNode nodeToRemove in removeList)
					{
						// Removal waits until after the loop so the child indexes stay valid while
						// iterating. The removal changes only the in-memory document until
						// SaveState writes it.
						componentsNode.RemoveChild(nodeToRemove);
					}
				}
			}

			return true;
		}

		public IOTAInstalledToolboxItem ItemFromToolboxItem(ToolboxItem item)
		{
			// Returns null for an item that is not installed.
			return toolboxItemHash[item] as IOTAInstalledToolboxItem;
		}
	}
}
