/*
 * Reads a diagram data file whose root element is TgDiagramData and rebuilds its contents onto a
 * diagram object. The base class parses the file during construction, and FQName and
 * PresentationName are read from its Description section. Load only works once DSDiagram holds a
 * diagram whose Uid matches that FQName. It copies the root Properties section onto the diagram,
 * then walks DiagramNodes recursively, creating a reference or link for each DiagramNode, setting
 * its properties and participants and descending into nested DiagramNode children.
 */
using System;
using System.Xml;

namespace Elrevia.Together.DesignModel.DSModel
{
	public class DiagramDataLoader : XmlStorage
	{
		/// <summary>
		/// Suited to reading only the Description values: with no diagram attached, Load returns
		/// without doing anything.
		/// </summary>
		public DiagramDataLoader(string sDataFile)
			: this(null, sDataFile)
		{
		}
		
		private IDSDiagram m_objDSDiagram = null;
		
		/// <summary>
		/// The base constructor loads the file first, so FQName can already be read when the
		/// DSDiagram setter checks the diagram against it.
		/// </summary>
		public DiagramDataLoader(IDSDiagram objDSDiagram, string sDataFile)
			: base(sDataFile, true)
		{
			DSDiagram = objDSDiagram;
		}

		protected override string GetRootName()
		{
			return "TgDiagramData";
		}

		public String FQName
		{
			get
			{
				return GetPropertyValueFromDescriptionNode("FQName");
			}
		}

		public String PresentationName
		{
			get
			{
				return GetPropertyValueFromDescriptionNode("PresentationName");
			}
		}

		public IDSDiagram DSDiagram
		{
			get
			{
				return m_objDSDiagram;
			}
			set
			{
				// A missing or unparsable file leaves FQName null; Equals(null) is then false, so
				// the diagram is rejected and the field is set to null.
				if(value != null && value.Uid.Equals(FQName))
				{
					m_objDSDiagram = value;
				}
				else
				{
					m_objDSDiagram = null;
				}
			}
		}

		public void Load()
		{
			if(DSDiagram == null)
			{
				return;
			}
			
			SetDiagramProperties();
			LoadDiagramNodes();
		}

		private void SetDiagramProperties()
		{
			XmlNode objPropertiesNode = GetNodeUnderRootByTagName("Properties");
			if(objPropertiesNode != null)
			{
				LoadNode_Properties(objPropertiesNode, DSDiagram);
			}
		}

		private void LoadDiagramNodes()
		{
			// Each direct child of DiagramNodes is loaded with no parent element, so it is
			// attached to the diagram itself.
			XmlNode objDiagramNodesNode = GetNodeUnderRootByTagName("DiagramNodes");
			if(objDiagramNodesNode != null)
			{
				XmlNodeList diagramNodeNodeList = objDiagramNodesNode.ChildNodes;
				for(int i = 0; i < diagramNodeNodeList.Count; i++)
				{
					LoadNode(diagramNodeNodeList[i], null);
				}
			}
		}

		/// <summary>
		/// Child elements that are neither Participants nor DiagramNode, such as property elements,
		/// are skipped here because LoadNode_Properties reads them. A Participants element with no
		/// parent element is also ignored.
		/// </summary>
		private void LoadNode(XmlNode objNode, IDSDiagramElement objParentElement)
		{
			if(objNode.Name.Equals("Participants") && objParentElement != null)
			{
				LoadNode_Participants(objNode, objParentElement);
				return;
			}

			
			if(!objNode.Name.Equals("DiagramNode"))
			{
				return;
			}

			string sFQName = GetAttrValueByName(objNode, "FQName");
			string sIsReference = GetAttrValueByName(objNode, "IsReference");
			string sIsShortcut = GetAttrValueByName(objNode, "IsShortcut");
			// A DiagramNode without an FQName attribute is dropped together with its whole
			// subtree.
			if (sFQName != null)
			{
				// Boolean.Parse throws when IsReference is missing or not "True"/"False", and that
				// exception leaves this method. IsShortcut instead falls back to false, so files
				// written without that attribute still load. A reference's FQName is its origin.
				IDSElement objParent = objParentElement != null ? (IDSElement) objParentElement : DSDiagram;
				IDSDiagramElement objDSDiagramElement = Boolean.Parse(sIsReference)
					? DSDiagram.CreateReference(objParent, null, sFQName, null)
					: DSDiagram.CreateLink(objParent, sFQName);
				try
				{
					objDSDiagramElement.IsShortcut = Boolean.Parse(sIsShortcut);
				}
				catch
				{
					objDSDiagramElement.IsShortcut = false;
				}

				//setDiagramElementProperties
				LoadNode_Properties(objNode, objDSDiagramElement);
				XmlNodeList childNodeList = objNode.ChildNodes;
				for(int i = 0; i < childNodeList.Count; i++)
				{
					LoadNode(childNodeList[i], objDSDiagramElement);
				}
			}
		}

		private void LoadNode_Participants(XmlNode objParticipantsNode, IDSDiagramElement objParentElement)
		{
			XmlNodeList partNodeList = objParticipantsNode.ChildNodes;
			for(int i = 0; i < partNodeList.Count; i++)
			{
				XmlNode objSubnode = partNodeList[i].FirstChild;
				if(objSubnode != null && objSubnode.NodeType == XmlNodeType.Text)
				{
					// Any role other than Client is taken as the destination.
					if(objSubnode.ParentNode.Name.Equals("Client"))
						objParentElement.setSource(objSubnode.Value);
					else
						objParentElement.setDestination(objSubnode.Value);
				}
			}
		}

		private void LoadNode_Properties(XmlNode objPropertiesNode, IDSElement objDSElement)
		{
			XmlNodeList propertyNodeList = objPropertiesNode.ChildNodes;
			for(int i = 0; i < propertyNodeList.Count; i++)
			{
				// Only children whose first node is text are read. An empty element, or one whose
				// first child is an element such as a nested DiagramNode or a Participants block,
				// is passed over.
				XmlNode objSubnode = propertyNodeList[i].FirstChild;
				if(objSubnode != null && objSubnode.NodeType == XmlNodeType.Text)
				{
					objDSElement.setProperty(XmlConvert.DecodeName(objSubnode.ParentNode.Name), objSubnode.Value);
				}
			}
		}

		///<summary>
		///Get property value from Description node in data file.
		///</summary>
		private String GetPropertyValueFromDescriptionNode(String sPropertyName)
		{
			// Returns the text of the first Description child with the given name, or null when
			// the section, the child or its text is absent.
			String sValue = null;
			//Load Description node
			XmlNode objDescNode = GetNodeUnderRootByTagName("Description");
			if(objDescNode != null)
			{
				XmlNodeList xmlCategoryNodeChildNodes = objDescNode.ChildNodes;
				for(int i = 0; i < xmlCategoryNodeChildNodes.Count; i++)
				{
					XmlNode objCurrNode = xmlCategoryNodeChildNodes[i];
					if (objCurrNode.Name.Equals(sPropertyName) &&
						objCurrNode.FirstChild != null &&
						objCurrNode.FirstChild.NodeType == XmlNodeType.Text)
					{
						sValue = objCurrNode.FirstChild.Value;
						break;
					}
				}
			}
			return sValue;
		}
	}
}
