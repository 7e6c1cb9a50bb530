/*
 * Wraps an XmlNode to read and write attributes, add and list children, and copy element children
 * into a Hashtable; XDocNodes holds the wrapped lists. Every call acts on the wrapped node
 * directly, so changes show in its XmlDocument at once.
 */
using System;
using System.Xml;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.InternalAPI.Util.XmlUtil
{
	/// <summary>
	/// Wrapper impl of an XML node.
	/// </summary>
	public class XDocNode
	{
		private System.Xml.XmlNode _Node = null;	// encapsulized ApiXmlNode

		public XDocNode(XmlNode xmlNode)
		{
			_Node = xmlNode;
		}

		//info
		public XmlNode NodeApi
		{
			get
			{
				return _Node;
			}
		}

		public XmlNodeType Type
		{
			get
			{
				return _Node.NodeType;
			}
		}

		public string Name
		{
			get
			{
				return _Node.Name;
			}
		}

		//Attributes
		public string GetAttribute(string sName)
		{
			return GetAttribute(sName, "");
		}

		/// <summary>
		/// Falls back to sDefaultValue when the node has no attribute collection, as non-element
		/// nodes have none, or when the named attribute is missing. The one-argument form uses an
		/// empty string as the default.
		/// </summary>
		public string GetAttribute(string sName, string sDefaultValue)
		{
			string sVal = sDefaultValue;
			XmlAttributeCollection attrs = _Node.Attributes;
			if ( attrs != null )
			{
				XmlNode namedItem = attrs.GetNamedItem(sName);
				if ( namedItem != null )
				{
					sVal = namedItem.Value;
				}
			}
			return sVal;
		}

		/// <summary>
		/// Overwrites an existing attribute or appends a new one created by the owner document. On
		/// a node with no attribute collection it does nothing.
		/// </summary>
		public void SetAttribute(string sName, string sValue)
		{
			XmlAttributeCollection attrs = _Node.Attributes;
			if ( attrs != null )
			{
				XmlNode namedItem = attrs.GetNamedItem(sName);
				if ( namedItem != null )
				{
					namedItem.Value = sValue;
				}
				else
				{
					XmlAttribute newAttr = _Node.OwnerDocument.CreateAttribute(sName);
					newAttr.Value = sValue;
					attrs.Append(newAttr);
				}
			}
		}

		//Node methods
		public XDocNode AddNode(string sTag)
		{
			// Returns null instead of throwing when creating or appending fails, after tracing the
			// exception.
			XDocNode node = null;
			try
			{
				XmlNode xmlNode = _Node.OwnerDocument.CreateElement(sTag);
				_Node.AppendChild(xmlNode);
				node = new XDocNode(xmlNode);
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this, ex);
			}
			return node;
		}

		public XDocNodes GetChilds()
		{
			XDocNodes ret = new XDocNodes ( _Node.ChildNodes );
			return ret;
		}

		/// <summary>
		/// Returns null unless the node is an element. GetElementsByTagName matches all
		/// descendants, not only children; SetParentFilter in XDocNodes can narrow the result.
		/// </summary>
		public XDocNodes GetChilds ( string sTag )
		{
			XDocNodes ret = null;
			XmlElement thisElement = _Node as XmlElement;
			if ( thisElement != null )
			{
				XmlNodeList nodeList = thisElement.GetElementsByTagName(sTag);
				ret = new XDocNodes ( nodeList );
			}

			return ret;
		}

		/// <summary>
		/// The current content is cleared.
		/// </summary>
		public void Clear()
		{
			_Node.RemoveAll();
		}

		/// <summary>
		/// All nodes underneath must be elements!
		/// </summary>
		/// <param name="sValueAttrName"></param>
		/// <param name="htOut"> is to be filled with an composite content:
		/// 						Key = node name
		/// 						Value = value attribute
		/// </param>
		public void CollectProperties ( string sValueAttrName, System.Collections.Hashtable htOut )
		{
			// For <p><a v="1"/><b/></p> and "v", this stores a→"1" and b→"". A repeated child name
			// overwrites the earlier value.
			XDocNodes children = GetChilds();
			children.SetElementsOnlyFilter();
			for (int child = 0; child < children.Count; child++)
			{
				XDocNode node = children[child];
				string sKey = node.Name;
				string sValue = node.GetAttribute(sValueAttrName);
				htOut[sKey] = sValue;
			}
		}
	}
}
