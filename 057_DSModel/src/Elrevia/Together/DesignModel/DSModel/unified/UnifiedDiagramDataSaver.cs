/*
 * Writes an in-memory diagram to its XML file under the "nodeSet" root. SaveDiagram empties the
 * document and appends a "view" element with the diagram's own properties and nested "reference"
 * elements for reference and shortcut root elements. After the view it appends "node" and "link"
 * elements for the other root elements, and then Save writes the file. All properties pass through
 * CreateProperties, which folds the bounds fields into one "bounds" property and splits LinkPoints
 * into anchors and bendpoints. Every other property is externalized with PropertyTranslator,
 * giving the layout that UnifiedDiagramDataLoader reads back.
 */
using System;
using System.Xml;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DesignModel.DSModel.unified
{
	public class UnifiedDiagramDataSaver : XmlStorage
	{
		/// <summary>
		/// Keys of the separate position fields. They are never written one by one; their presence
		/// triggers a single "bounds" property instead.
		/// </summary>
		static private System.Collections.Hashtable allBoundsElements;
		/// <summary>
		/// Keys left out when writing a reference, which here is only "$metaclass". The ownership
		/// table stays empty, so owned elements hide nothing.
		/// </summary>
		static private System.Collections.Hashtable hideMetaclassForReference;
		static private System.Collections.Hashtable hideMetaclassForOwnership;
		static UnifiedDiagramDataSaver()
			{
			allBoundsElements = new System.Collections.Hashtable();
			allBoundsElements.Add("Top", "Top");
			allBoundsElements.Add("Left", "Left");
			allBoundsElements.Add("Width", "Width");
			allBoundsElements.Add("Height", "Height");

			hideMetaclassForReference = new System.Collections.Hashtable();
			hideMetaclassForReference.Add("$metaclass", "$metaclass");

			hideMetaclassForOwnership = new System.Collections.Hashtable();
			}

		/** DSDiagram object representing the diagram. */
		private IDSDiagram objDSDiagram = null;

/***** CONSTRUCTORS *****/

		/** Creates a data saver object.
		@param objDSDiagram the diagcram instance to te saved.
		@param sDataFile the file to save the diagram. It may be null;
		the file name can be set later, before saving the diagram to file.
		*/
		public UnifiedDiagramDataSaver( IDSDiagram objDSDiagram, string sDataFile)
			: base( sDataFile, false)
			{
			this.objDSDiagram = objDSDiagram;
			}

/***** PROTECTED METHODS *****/
		/** Returns the root node name when creating a new XML document. */
		protected override string GetRootName()
			{
			return "nodeSet";
			}

/***** INTERFACE METHODS *****/

		/**
		@deprecated.
		@see XMLDocument
		*/
		private XmlDocument getXmlDocument()
			{
			return XMLDocument;
			}

		public IDSDiagram DSDiagram
			{
			get
				{
				return objDSDiagram;
				}
			}

/***** METHODS *****/

		public void SaveDiagram()
			{
			try{
			trace(">>> ENTER DIAGRAM SAVE: "+XMLDocument.BaseURI);
			// Clears the existing document, so every save rewrites the whole content. Any
			// exception is passed on to the caller.
			getXmlDocument().DocumentElement.RemoveAll();
			// The view and all node and link elements are appended directly under the document
			// element.
			XmlNode viewParentNode = getViewParentNode();
			// Reference and shortcut root elements are written inside the view, and
			// CreateLinkNodes writes the remaining root elements.
			CreateView(viewParentNode);
			CreateLinkNodes(viewParentNode);
			Save();
			trace("<<< EXIT DIAGRAM SAVE: "+XMLDocument.BaseURI);
			}catch(Exception){throw;}
			}

		private XmlNode getViewParentNode()
			{
			XmlNode nodeSet = getXmlDocument().DocumentElement;
			return nodeSet;
			}

		private void CreateView(XmlNode viewParentNode)
			{
			XmlNode viewNode = getXmlDocument().CreateElement("view");
			viewParentNode.AppendChild(viewNode);
			XmlAttribute uinAttr	= getXmlDocument().CreateAttribute("uin");
			uinAttr.Value = DSDiagram.getUid();
			viewNode.Attributes.Append(uinAttr);
			CreateProperties(viewNode, DSDiagram, false, true);
			SaveDiagramReferences(viewNode, DSDiagram);
			}

		/// <summary>
		/// Writes only the children that are references or shortcuts. Other children of a reference
		/// are not written here.
		/// </summary>
		private void SaveNodeReferences(XmlNode parentNode, IDSDiagramElement shared)
			{
			for (int i=0; i < shared.ChildElementsCount; i++)
				{
				IDSDiagramElement sharedChild = shared.getChildElementAt(i);
				if (sharedChild.IsReference || sharedChild.IsShortcut)
					SaveNodeReference(parentNode, sharedChild);
				}
			}		

		private void SaveDiagramReferences(XmlNode parentNode, IDSDiagram shared)
			{
			for (int i=0; i < shared.RootElementsCount; i++)
				{
				IDSDiagramElement sharedChild = (IDSDiagramElement)shared.getRootElementAt(i);
				if (sharedChild.IsReference || sharedChild.IsShortcut)
					SaveNodeReference(parentNode, sharedChild);
				}
			}		

		private void SaveNodeReference(XmlNode parentNode, IDSDiagramElement sharedChild)
			{
			// Elements whose uid contains "autodependency#" are left out, together with their
			// whole subtree.
			if (!isAutoDependency( sharedChild ))
				{
				XmlNode viewNode = getXmlDocument().CreateElement("reference");
				parentNode.AppendChild(viewNode);
				
				isMember( sharedChild );

				// The loader turns this referenced uin back into a "ref:" uid for the reference
				// element.
				XmlAttribute refUinAttr	= getXmlDocument().CreateAttribute("referencedUin");
				refUinAttr.Value = DSUtils.UinHelper.getReferencedUin( sharedChild );
				viewNode.Attributes.Append(refUinAttr);

				// Passing true hides $metaclass and adds the shortcut markers set out in
				// CreateProperties.
				CreateProperties(viewNode, sharedChild, true);
				SaveNodeReferences(viewNode, sharedChild);
				}
			}

		private void CreateLinkNodes(XmlNode viewParentNode)
			{
			for (int i=0; i < DSDiagram.RootElementsCount; i++)
				{
				IDSDiagramElement childElement = (IDSDiagramElement)DSDiagram.getRootElementAt(i);
				if ( !childElement.IsReference && !childElement.IsShortcut)
					{
					CreateDiagramNode(viewParentNode, childElement);
					}
				}
			}

		private void CreateDiagramNode(XmlNode viewParentNode, IDSDiagramElement diagramNode)
			{
			// createLinkNode returns the participant count. Zero means nothing was written, so the
			// element is written as a plain "node" with its children nested inside it.
			if (createLinkNode(viewParentNode, diagramNode) == 0)
				{
				XmlNode newDiagramNode = getXmlDocument().CreateElement("node");
				viewParentNode.AppendChild(newDiagramNode);
				XmlAttribute uinAttr	= getXmlDocument().CreateAttribute("uin");
				uinAttr.Value = diagramNode.getUid();
				newDiagramNode.Attributes.Append(uinAttr);

				CreateProperties(newDiagramNode, diagramNode, false);

				// Children are written with no reference filter, so every descendant of an owned
				// node is saved as a node or a link.
				for(int i=0; i < diagramNode.ChildElementsCount; i++)
					{
					IDSDiagramElement childElement = diagramNode.getChildElementAt(i);
					trace("createDiagramNode: node has child "+childElement.FQName);
					CreateDiagramNode(newDiagramNode, childElement);
					}
				}
			}

		/// <summary>
		/// Writes a "link" element only when the element has participants, and returns the
		/// participant count either way. A link without "$name" gets a generated name stored on the
		/// model element before its properties are written.
		/// </summary>
		private int createLinkNode(XmlNode viewParentNode, IDSDiagramElement linkNode)
			{
			ArrayList participants = linkNode.getParticipants().getParticipants();
			int nParticipants = participants.Count;
			if (nParticipants > 0)
				{
				string linkNodeName;

				XmlNode newDiagramNode = getXmlDocument().CreateElement("link");
				viewParentNode.AppendChild(newDiagramNode);
				XmlAttribute uinAttr	= getXmlDocument().CreateAttribute("uin");
				uinAttr.Value = linkNode.getUid();
				newDiagramNode.Attributes.Append(uinAttr);
				
				// create link name if not already available
				if (linkNode.getProperty("$name") == null)
					{
					linkNodeName = DSUtils.GenerateNewDSElementName(linkNode.Parent, linkNode.getProperty("$metaclass"));
					linkNode.setProperty("$name", linkNodeName);
					}

				CreateProperties(newDiagramNode, linkNode, false);
				for(int i=0; i < nParticipants; i++)
					{
					IDSParticipant participant = (IDSParticipant)participants[i];
					string role = participant.Role;
					string participantUin = participant.Id;

					// link participants
					Elrevia.Together.OpenAPI3.Model.Elements.Element element = ModelAccess.getInstance().findElement(participantUin);
					// Participants that ModelAccess cannot find get no "participant" element, but
					// the link itself is still written.
					if (element != null)
						{
						// get entity uin
						IDSElement dsElement = DSDiagramStorageAccess.getInstance().DSModelCache.FindById(participantUin);
						// Prefers the uin from the cached design-model element and falls back to
						// the model element's unique name when the cache has no entry.
						string entityUin = dsElement != null ? DSUtils.UinHelper.getReferencedUin(dsElement) : element.getUniqueName().getUin();
						
						// register reference element
						XmlAttribute refUinAttr	= getXmlDocument().CreateAttribute("referencedUin");
						refUinAttr.Value = entityUin;

						XmlAttribute roleAttr	= getXmlDocument().CreateAttribute("role");
						roleAttr.Value = role;

						XmlNode newParticipant	= getXmlDocument().CreateElement("participant");
						newParticipant.Attributes.Append(refUinAttr);
						newParticipant.Attributes.Append(roleAttr);
						newDiagramNode.AppendChild(newParticipant);
						}
					}

				for(int i=0; i < linkNode.ChildElementsCount; i++)
					{
					IDSDiagramElement childElement = linkNode.getChildElementAt(i);
					trace("createLinkNode: link has child "+childElement.FQName);
					// Children of a link without participants are written as nodes by
					// CreateDiagramNode.
					CreateDiagramNode(newDiagramNode, childElement);
					}
				}
			return nParticipants;
			}

		/// <summary>
		/// Overload used for nodes, links and references; only the view passes forceNameProperty as
		/// true.
		/// </summary>
		private void CreateProperties(XmlNode newDiagramNode, IDSElement dsElement, bool saveRefMetaclass)
			{
			CreateProperties(newDiagramNode, dsElement, saveRefMetaclass, false);
			}

		/// <summary>
		/// saveRefMetaclass marks a reference: its $metaclass is hidden, and unless
		/// forceNameProperty is set, shortcut markers are written first. The loop then writes each
		/// remaining property in the order the enumerator gives.
		/// </summary>
		private void CreateProperties(XmlNode newDiagramNode, IDSElement dsElement, bool saveRefMetaclass, bool forceNameProperty)
			{
			bool hasBounds = false;
			bool hasNameProperty = forceNameProperty;
			Hashtable hideMetaclass = null;

			trace("  >> createProperties for "+dsElement.FQName);
			// save metaclass properties
			if (!saveRefMetaclass)
				{
				if (dsElement.getProperty("$metaclass") == null)
					{
					string sMetaClass = (string)dsElement.getProperty("$metaclass"); 
					string[] values = PropertyTranslator.externalizeProperty("$metaclass", sMetaClass);
					CreateProperty( newDiagramNode, values[0], values[1]);
					}
					hideMetaclass = hideMetaclassForOwnership;
					}
			else
				hideMetaclass = hideMetaclassForReference;

			if (!forceNameProperty)
				{
				if (saveRefMetaclass)
					{
					// reference - create reminder of the shorctut-ness
					if (dsElement is IDSDiagramElement &&
						((IDSDiagramElement)dsElement).Parent == null &&
						dsElement.getProperty("$shortcutReference") == null)
						{
						// Only a top-level reference (no parent) gets this marker here. An
						// existing "$shortcutReference" property is written by the loop below
						// instead.
						CreateProperty( newDiagramNode, "$shortcutReference", "true");
						}

					// Important:
					// only import shortcuts - not referenced elements or normals
					if (dsElement.IsShortcut)
						CreateProperty( newDiagramNode, "$imported", "true");
					}
					}

			for(System.Collections.IDictionaryEnumerator enumerator = dsElement.getProperties(); enumerator.MoveNext();)
				{
				trace("    property `"+enumerator.Key+"'="+"`"+enumerator.Value+"'");

				// check it is native property, that is no need to save
				if (allBoundsElements.ContainsKey(((string)enumerator.Key)))
					{
					// Top, Left, Width and Height are only noted here; one combined "bounds"
					// property is written after the loop.
					hasBounds = true;
					}
				else
				if (!hideMetaclass.ContainsKey((string)enumerator.Key))
					{
					// LinkPoints is held natively as one string but written as three properties.
					// The loader's LoadProperties gathers these three back into LinkPoints.
					if ("LinkPoints".Equals(enumerator.Key))
						{
						LinkPositions lp = LinkPositions.parseNativePositions((string)enumerator.Value);
						CreateProperty( newDiagramNode, "sourceAnchor", lp.getSourceAnchor());
						CreateProperty( newDiagramNode, "targetAnchor", lp.getTargetAnchor());
						CreateProperty( newDiagramNode, "bendpoints", lp.getBendingPoints());
						// Skips the translator, because these three properties are already in file
						// form.
						continue;
						}

					// standard properties
					// translate value from native to unified format
					string[] values = PropertyTranslator.externalizeProperty((string)enumerator.Key, (string)enumerator.Value);
					bool isNameProperty = "$name".Equals(values[0]);

					// create properties
					CreateProperty( newDiagramNode, values[0], values[1]);

					if (!hasNameProperty)
						{
						if (isNameProperty)
							{
							hasNameProperty = true;
							}
						}
					}
				}

			// save bounds info
			if (hasBounds)
				{
				trace("    >positions:");
				// Built from the element as a whole, so it is written once even when all four
				// bounds keys are present. The loader passes it back to
				// PositionsTranslator.setReferenceBounds.
				String bounds = PositionsTranslator.createReferenceBounds(dsElement);
				CreateProperty( newDiagramNode, "bounds", bounds);
				trace("    <positions:");
				}
			trace("  << createProperties for "+dsElement.FQName);
			}

		/// <summary>
		/// Appends a "property" element carrying name and value attributes to the given node and
		/// returns the appended element.
		/// </summary>
		private XmlNode CreateProperty(XmlNode node, string name, string value)
			{
			XmlNode newDiagramNode = this.XMLDocument.CreateNode(XmlNodeType.Element, "property", "");

			trace("    "+name+" = "+value);
			XmlAttribute nameAttr	= this.XMLDocument.CreateAttribute("name");
			nameAttr.Value = name;
			XmlAttribute valueAttr	= this.XMLDocument.CreateAttribute("value");
			valueAttr.Value = value;

			XmlAttributeCollection attrs = newDiagramNode.Attributes;
			attrs.Append(nameAttr);
			attrs.Append(valueAttr);

			return node.AppendChild(newDiagramNode);
			}

		/** Check whether shared element belongs to generated from the same file as a owner.
		*/
		private bool isMember(IDSDiagramElement sharedChild)
			{
			bool result =false;

			// get shared uin
			string uin = sharedChild.getUid();
			// An element without a uid is looked up by its FQName instead.
			if (uin == null)
				{
				uin = sharedChild.FQName;
				}
			else
				{
				uin = DSUtils.getUin(uin);
				}

			// get entity
			Elrevia.Together.OpenAPI3.Model.Elements.Element element = ModelAccess.getInstance().findElement(uin);
			// A Reference is followed to its entity. The result is whether that entity is a
			// source-code element, and false when no element is found.
			if (element is Elrevia.Together.OpenAPI3.Model.Elements.Reference)
				{
				element = ((Elrevia.Together.OpenAPI3.Model.Elements.Reference)element).getEntity();
				}

			// set flag
			if ( element != null )
				{
				result = element.IsSourceCodeElement();
				}

			return result;
			}

		/** Check whether shared element is auto-dependency link.
		*/
		private bool isAutoDependency(IDSDiagramElement sharedChild)
			{
			string uid = sharedChild.getUid();
			// Tests for the substring anywhere in the uid; a null uid counts as not an
			// auto-dependency.
			bool result = (uid != null && -1 != uid.IndexOf("autodependency#"));

			return result;
			}

		/// <summary>
		/// Discards its message, so the trace calls in this class have no effect.
		/// </summary>
		private void trace(String s)
			{
			}
		}
}
