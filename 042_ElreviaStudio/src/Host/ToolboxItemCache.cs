/*
 * Pairs one toolbox item with its category and reads or writes it as an XML element. Save writes
 * the type name, assembly identity, codebase and category as attributes. It also adds a base64
 * serialized blob as text whenever the item could not simply be recreated from its type name. Load
 * prefers the blob; otherwise it loads the assembly by name or codebase, optionally validates it,
 * and builds the item from the type. When neither way yields an item, Load throws
 * ToolboxItemCreateException, which the persister catches per entry.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// Caches and persists toolbox items
	/// </summary>
	internal class ToolboxItemCache: IOTAInstalledToolboxItem
	{
		IToolboxService toolboxService;
		string categoryName;
		ToolboxItem toolboxItem;
		/// <summary>
		/// Optional; null skips assembly checks. The item-and-category constructor always passes
		/// null.
		/// </summary>
		AssemblyValidator asmValidator;

		public ToolboxItemCache(IToolboxService toolboxService, AssemblyValidator asmValidator)
		{
			this.toolboxService = toolboxService;
			this.asmValidator = asmValidator;
		}

		public ToolboxItemCache(IToolboxService toolboxService, ToolboxItem toolboxItem, string categoryName): this(toolboxService, (AssemblyValidator)null)
		{
			this.toolboxItem = toolboxItem;
			this.categoryName = categoryName;
		}

		private void AddAttribute(XmlNode xmlNode, string name, string value)
		{
			XmlAttribute attr = xmlNode.OwnerDocument.CreateAttribute(name);
			attr.Value = value;
			xmlNode.Attributes.Append(attr);
		}

		private string SerializeToolboxItem(ToolboxItem toolboxItem)
		{
			object dataObject = toolboxService.SerializeToolboxItem(toolboxItem);
			// Assumes the data object from the toolbox service holds a ToolboxItemSerializer under
			// the ElreviaToolboxData format.
			ToolboxItemSerializer serializer = (ToolboxItemSerializer) ((IDataObject) dataObject).GetData(ToolboxItemSerializer.ElreviaToolboxData);
			MemoryStream stream = new MemoryStream();
			serializer.SaveToStream(stream);

			// The serializer's bytes are base64 encoded so they can be stored as XML text.
			return Convert.ToBase64String(stream.ToArray());
		}

		private ToolboxItem DeserializeToolboxItem(string source)
		{
			byte[] data = Convert.FromBase64String(source);
			MemoryStream stream = new MemoryStream(data);
			ToolboxItemSerializer toolboxSerializer = new ToolboxItemSerializer(stream, asmValidator);
			return toolboxSerializer.ToolboxItem;
		}

		public void Save(XmlNode xmlNode)
		{
			// RemoveAll clears both attributes and children, so saving the same node again does
			// not pile up entries.
			xmlNode.RemoveAll();

			AddAttribute(xmlNode, "TypeName", toolboxItem.TypeName);
			if (toolboxItem.AssemblyName != null)
			{
				AddAttribute(xmlNode, "AssemblyName", toolboxItem.AssemblyName.FullName);
				AddAttribute(xmlNode, "AssemblyCodeBase", toolboxItem.AssemblyName.EscapedCodeBase);
			}
			AddAttribute(xmlNode, "CategoryName", categoryName);
			// A blob is required when the type name is empty, or when the item is a subclass other
			// than plain ToolboxItem or WebControlToolboxItem, because Load would otherwise
			// rebuild it from the type alone.
			bool fSaveSerialized = (toolboxItem.TypeName == null || toolboxItem.TypeName == "")
				|| ! (toolboxItem.GetType() == typeof(ToolboxItem) 
						|| toolboxItem.GetType() == typeof(System.Web.UI.Design.WebControlToolboxItem));
			
			if (!fSaveSerialized)
			{
				if (toolboxItem.AssemblyName != null)
				{
					try
					{
						Assembly assembly = Assembly.Load(toolboxItem.AssemblyName.FullName);
						// For a plain item, the blob is written only when its assembly is outside
						// the GAC and passes the validator, if there is one. For example, an item
						// from a GAC assembly stores attributes only. If loading the assembly
						// throws, the blob is saved.
						fSaveSerialized = (assembly == null 
						   || !assembly.GlobalAssemblyCache)
						   && (asmValidator == null || asmValidator.ValidateAssembly(assembly));
					}
					catch
					{
						fSaveSerialized = true;
					}
				}
				else
				{
					fSaveSerialized = true;
				}
			}

			if (fSaveSerialized)
			{
				string serializedString = SerializeToolboxItem(toolboxItem);
				XmlText text = xmlNode.OwnerDocument.CreateTextNode(serializedString);
				xmlNode.AppendChild(text);
			}
		}

		public void Load(XmlNode xmlNode)
		{
			string type = null;
			string assemblyName = null;
			string codeBase = null;

			XmlAttribute attr = xmlNode.Attributes["TypeName"];
			if (attr != null)
				type = attr.Value;

			attr = xmlNode.Attributes["AssemblyName"];
			if (attr != null)
				assemblyName = attr.Value;

			attr = xmlNode.Attributes["AssemblyCodeBase"];
			if (attr != null)
			{
				// Environment variables in the codebase are expanded, and a file URI is turned
				// into a local path; a string that is not a valid URI is kept as expanded.
				codeBase = Environment.ExpandEnvironmentVariables(attr.Value);
				if (codeBase != null && codeBase != "")
				{
					try
					{
						codeBase = new Uri(codeBase).LocalPath;
					}
					catch
					{}
				}
			}

			attr = xmlNode.Attributes["CategoryName"];
			if (attr != null)
				categoryName = attr.Value;

			// A single child is taken to be the text node Save writes; attribute-only entries have
			// no children and skip this.
			if (xmlNode.ChildNodes.Count == 1)
			{
				string serializedString = xmlNode.ChildNodes[0].Value;
				if (serializedString != null)
				{
					toolboxItem = this.DeserializeToolboxItem(serializedString);
				}
			}
			if (toolboxItem == null)	// failed deserializing
			{
				Assembly assembly = null;
				
				try
				{
					// A missing or unloadable name is swallowed here, and the codebase file is
					// tried next; File.Exists returns false for a null path.
					assembly = Assembly.Load(assemblyName);
				}
				catch
				{}
				
				if (assembly == null && File.Exists(codeBase))
				{
					assembly = Assembly.LoadFrom(codeBase);
				}
				
				if (assembly != null)
				{
					bool valid = true;
					if (asmValidator != null)
						valid = asmValidator.ValidateAssembly(assembly);
					if (valid)
					{
						Type t = assembly.GetType(type, false, false);
						if (t != null)
						{
							toolboxItem = ElreviaToolboxService.CreateItemFromType(t);
							if (toolboxItem != null && File.Exists(codeBase))
							{
								// When the codebase file exists, the item's AssemblyName is read
								// from that file, so the next Save records its identity and
								// codebase.
								toolboxItem.AssemblyName = AssemblyName.GetAssemblyName(codeBase);
							}
						}
					}
				}
			}
			
			if (toolboxItem == null)
			{
				// With type A.B and assembly C, the message is the resource text followed by ":
				// A.B (C)".
				string message = GlobalResources.GetString("strFailedToolboxItemToCreate");
				if (type != null && type != string.Empty)
					message += ": " + type;

				if (assemblyName != null && assemblyName != string.Empty)
					message += " (" + assemblyName + ")";

				throw new ToolboxItemCreateException(message);
			}
			// Entries saved without a category attribute fall back to the general category.
			if (categoryName == null)
			{
				categoryName = GlobalResources.GetString("strGeneralCat");
			}
		}

		public string CategoryName
		{
			get
			{
				return categoryName;
			}
			set
			{
				categoryName = value;
			}
		}

		public ToolboxItem ToolboxItem
		{
			get
			{
				return toolboxItem;
			}
		}
	}
}
