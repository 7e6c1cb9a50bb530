using System;
using System.Xml;

namespace Elrevia.Together.DesignModel.DSModel.unified
{
	/// <summary>
	/// Rebuilds a diagram's elements, links, references and properties from a "nodeSet" XML file.
	/// </summary>
	public class UnifiedDiagramDataLoader : XmlStorage
	{

		/** Creates a data loader object.
		@param sDataFile the file containing the diagram data. It may be null;
		the file name can be set later, before using the diagram data loader.
		*/
		public UnifiedDiagramDataLoader( string sDataFile)
			: this( null, sDataFile)
			{
			}

		XmlNode viewNode = null;

		/** cached value of the FQ name */
		private string fqName = null;

		/** cached value of the presentation name */
		private string presentationName = null;

		/** DSDiagram object representing the diagram. */
		private IDSDiagram objDSDiagram = null;

		/** Creates a data loader object.
		@param objDSDiagram the DSDiagram instance to be loaded.
		@param sDataFile the file containing the diagram data. It may be null;
		the file name can be set later, before using the diagram data loader.
		*/
		public UnifiedDiagramDataLoader( IDSDiagram objDSDiagram, string sDataFile)
			: base( sDataFile, true)
			{
			// The diagram can still be null here; Load does nothing until it is set.
			DSDiagram = objDSDiagram;
			}

		/** Returns the root node name when creating a new XML document. */
		protected override string GetRootName()
			{
			return "nodeSet";
			}

		public string FQName
			{
			get
				{
				// Cached on first read, so a missing uin is looked up again each time it is
				// requested.
				if (fqName == null)
					fqName = GetAttrValueByName(getViewNode(), "uin");

				return fqName;
				}
			}

		public string PresentationName
			{
			get
				{
				if (presentationName == null)
					presentationName = getPresentationName(getViewNode());

				return presentationName;
				}
			}

		/// <summary>
		/// When several "name" properties are present, the last one wins; the result is empty when
		/// there are none.
		/// </summary>
		private string getPresentationName(XmlNode viewNode)
			{
			string presentationName = "";
			XmlNodeList list = viewNode.ChildNodes;
			for (int i = 0; i < list.Count; i++)
				{
				XmlNode node = list[i];
				if ("property".Equals(node.Name))
					{
					string name = GetAttrValueByName(node, "name");
					if ("name".Equals(name))
						{
						presentationName = GetAttrValueByName(node, "value");
						}
					}
				}
			
			return presentationName;
			}
		
		public IDSDiagram DSDiagram
			{
			get
				{
				return objDSDiagram;
				}
			set
				{
				objDSDiagram = value;
				}
			}

		/** Load the diagram, passed in the constructor, from the given file. */
		public void Load()
			{
			// Top-level nodes and links are loaded before the references inside the view.
			if (DSDiagram == null)
				return;

			LoadDiagramProperties();
			LoadDiagramNodes();
			// Without a view node there are no references to load.
			XmlNode view = getViewNode();
			if (view != null)
				LoadDiagramContent(view);
			}

		private void LoadDiagramProperties()
			{
			XmlNode view = getViewNode();
			trace("LoadDiagramProperties: viewNode="+view);
			if (view != null)
				LoadProperties(view, DSDiagram);
			}

		/// <summary>
		/// Cached; this throws when the document has no nodeSet element, and returns null when
		/// there is no view child.
		/// </summary>
		private XmlNode getViewNode()
			{
			if (viewNode == null)
				{
				XmlNode diagramNode = XMLDocument.GetElementsByTagName("nodeSet")[0];
				for(XmlNode childNode = diagramNode.ChildNodes[0];
					childNode != null;
					childNode = childNode.NextSibling)
					{
					trace("getViewNode: XmlNode="+childNode+" .Name="+childNode.Name);
					if ("view".Equals(childNode.Name))
						{
						viewNode = childNode;
						break;
						}
					}
				}
			return viewNode;
			}

		private void LoadDiagramContent(XmlNode viewNode)
			{
			for(XmlNode viewChildNode = viewNode.ChildNodes[0];
				viewChildNode != null;
				viewChildNode = viewChildNode.NextSibling)
				{
				LoadNode(viewChildNode, null);
				}
			}

		/** Load a referenced element and the references nested in it.
		@param node the "reference" node
		@param parentNode the element the reference belongs to, or null
		*/
		private void LoadNode(XmlNode node, IDSDiagramElement parentNode)
			{
			if ("reference".Equals(node.Name))
				{
				string referencedUin = GetAttrValueByName(node, "referencedUin");
				// References are keyed "ref:" plus the uid, so they do not collide with the ids of
				// real nodes.
				string uid = DSUtils.getUid(referencedUin);
				IDSDiagramElement reference;

				if (uid != null && uid.Length > 0)
					{
					reference = DSDiagram.CreateElement(parentNode, null, "ref:" + uid);
					reference.IsReference = true;
					LoadProperties(node, reference);

					// IsShortcut is only a temporary property here; it is turned into the flag and
					// then cleared so it is never stored as a property.
					if (reference.getProperty("IsShortcut") != null)
						{
						reference.IsShortcut = true;
						reference.setProperty("IsShortcut", null);
						}
					else
						{
						reference.IsShortcut = false;
						}
					}
				else
					{
					// A reference with no usable uid is still created, without an id, so its
					// nested references keep a parent.
					reference = DSDiagram.CreateElement(parentNode, (string)null);
					reference.IsReference = true;
					reference.IsShortcut = false;
					LoadProperties(node, reference);
					}

				for(XmlNode childNode = node.ChildNodes[0];
					childNode != null;
					childNode = childNode.NextSibling)
					{
					LoadNode(childNode, reference);
					}
				}
			}

		/** Load activated diagram nodes from the file. */
		private void LoadDiagramNodes()
			{
			XmlNode nodeSet = XMLDocument.GetElementsByTagName("nodeSet")[0];
			if (nodeSet != null)
				{
				XmlNode node = nodeSet.ChildNodes[0];
				trace("LoadDiagramNodes: got "+nodeSet.ChildNodes.Count+" child nodes from nodeset");
				while(node != null)
					{
					if (node.Name.Equals("node"))
						{
						LoadDiagramNode(node, null);
						}
					else
					if (node.Name.Equals("link"))
						{
						LoadLink(node, null);
						}
					node = node.NextSibling;
					}
				}
			}

		private void LoadDiagramNode(XmlNode node, IDSDiagramElement parentNode)
			{
			trace("LoadDiagramNode: node.Name="+node.Name);
			if (node.Name.Equals("link"))
				{
				LoadLink(node, parentNode);
				return;
				}
			else
			if (node.Name.Equals("node"))
				{
				string uin = GetAttrValueByName(node, "uin");
				trace("Loading node: "+uin);
				if (uin != null)
					{
					// The info is read but never used; the element is built from its properties.
					BaseNodeInfo info = loadBaseNodeInfo(node);
					IDSDiagramElement newNode = DSDiagram.CreateElement(parentNode, null, uin);
					newNode.IsReference = false;
					newNode.IsShortcut = false;
					LoadProperties(node, newNode);

					for(XmlNode childNode = node.ChildNodes[0];
						childNode != null;
						childNode = childNode.NextSibling)
						{
						LoadDiagramNode(childNode, newNode);
						}
					}
				}
			}

		private void LoadLink(XmlNode node, IDSDiagramElement parentNode)
			{
			string uin = GetAttrValueByName(node, "uin");
			if (uin != null)
				{
				BaseNodeInfo info = loadBaseNodeInfo(node);
				string fqName = null;
				IDSDiagramElement link = DSDiagram.CreateElement(parentNode, fqName, uin);
				link.IsReference = false;
				link.IsShortcut = false;
				LoadProperties(node, link);

				// Only participant and nested link children are read; other children, such as
				// properties, are handled by LoadProperties.
				for(int j=0; j < node.ChildNodes.Count; )
					{
					XmlNode childNode = node.ChildNodes[j];
					if ("participant".Equals(childNode.Name))
						{
						string role = GetAttrValueByName(childNode, "role");
						string participantUin = GetAttrValueByName(childNode, "referencedUin");
						link.getParticipants().AddByUID(role, DSUtils.getUid(participantUin));
						trace("loadLink: participant role="+role+" uin="+participantUin);
						}
					else
					if ("link".Equals(childNode.Name))
						{
						LoadLink(childNode, link);
						}
					j++;
					}
				}			
			}

		/** This method sets all the properties in the given XML node (suppossed to be,
		directly or indirectly, the parent of the "properties" node) to the
		given DSElement. 
		@param node the "element" node whose properties should be loaded
		@param dsElement the DSDiagramElement where the properties should be stored. */
		private void LoadProperties(XmlNode node, IDSElement dsElement)
			{
			// Anchors and bendpoints are collected first and combined into a single LinkPoints
			// property once all of them are read.
			string bendpoints = null;
			string sourceAnchor = null;
			string targetAnchor = null;

			for(int j=0; j < node.ChildNodes.Count;j++)
				{
				if ("property".Equals(node.ChildNodes[j].Name))
					{
					string name = GetAttrValueByName(node.ChildNodes[j], "name");
					string value = GetAttrValueByName(node.ChildNodes[j], "value");

					trace("LoadProperties: propertyName="+name+" value="+value);
					if ("bendpoints".Equals(name))
						{
						bendpoints = value;
						}
					else
					if ("sourceAnchor".Equals(name))
						{
						sourceAnchor = value;
						}
					else
					if ("targetAnchor".Equals(name))
						{
						targetAnchor = value;
						}
					else
					if( "bounds".Equals( name))
						{
						PositionsTranslator.setReferenceBounds(dsElement, value);
						}
					else
					if (name != null && value != null)
						{
						// translate: name + value
						string[] values = PropertyTranslator.internalizeProperty(name, value);

						// Only whole name/value pairs are applied; an odd-length result is dropped
						// entirely.
						if (values.Length % 2 == 0)
							{
							for (int i=0; i<values.Length; i=i+2)
								{
								if (dsElement.CanAddProperty(values[i], values[i+1]))
									{
									dsElement.addProperty(values[i], values[i+1]);
									}
								}
							}
						}
					}
				}
			if (bendpoints != null || sourceAnchor != null || targetAnchor != null)
				{
				LinkPositions lp = LinkPositions.parseSelenaPositions(sourceAnchor, targetAnchor, bendpoints);
				dsElement.setProperty("LinkPoints", lp.getNativeString());
				}
			}

		/**
		* Reads the metaclass, name and shortcut flag of the given node.
		*/
		private BaseNodeInfo loadBaseNodeInfo(XmlNode node)
			{
			BaseNodeInfo info = new BaseNodeInfo();
			info.isShortcut = false;
			XmlNodeList list = node.ChildNodes;
			for (int i = 0; i < list.Count; i++)
				{
				if ("property".Equals(list[i].Name))
					{
					string name = GetAttrValueByName(list[i], "name");
					string value = GetAttrValueByName(list[i], "value");
					if ("$metaclass".Equals(name))
						{
						info.metaclass = value;
						}
					else
					if ("$name".Equals(name))
						{
						info.name = value;
						}
					else
					if ("$imported".Equals(name))
						{
						info.isShortcut = true;
						}
					}
				}
			trace("loadBaseNodeInfo: loaded base info="+info.metaclass+":"+info.name+"");
			return info;
			}

		private void trace(String mess)
			{
			}

		/// <summary>
		/// Base info read from a node's $metaclass, $name and $imported properties.
		/// </summary>
		private struct BaseNodeInfo
			{
			public string metaclass;
			public string name;
			public bool isShortcut;
			}
		}
}
