/*
 * Writes a diagram and its nested diagram elements to an XML data file rooted at TgDiagramData.
 * The base class creates an empty document without reading the file. SaveDiagram clears the root,
 * appends Description, Properties and DiagramNodes in that order, and writes the file through the
 * base Save. Each diagram element becomes a DiagramNode with FQName, IsReference and IsShortcut
 * attributes, an optional Participants block, one child element per property and nested
 * DiagramNodes for its children, in the shape that DiagramDataLoader reads back.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

using System;
using System.Collections;
using System.Xml;

namespace Elrevia.Together.DesignModel.DSModel
{
	public class DiagramDataSaver : XmlStorage
	{
        private IDSDiagram m_objDSDiagram = null;

		/// <summary>
		/// Passing false means the existing file is not read; the base class builds a fresh
		/// document with a declaration and a root, so saving replaces the content on disk.
		/// </summary>
		public DiagramDataSaver(IDSDiagram objDSDiagram, string sDataFile) : base(sDataFile, false)
		{
            m_objDSDiagram = objDSDiagram;
        } //end DiagramDataSaver

        protected override string GetRootName() 
        {
            return "TgDiagramData";
        } //end GetRootName

        public IDSDiagram DSDiagram
        {
            get
            {
                return m_objDSDiagram;
            } //end get
        } //end DSDiagram

        public void SaveDiagram()
        {
            try
            {
                // Clearing the root first makes a second SaveDiagram on the same instance rewrite
                // the sections instead of adding duplicates; RemoveAll also removes the root's
                // attributes.
                XMLDocument.DocumentElement.RemoveAll();
                
                //Save diagram Description
                SetNode_Description();

                //Save diagram Properties
                SetNode_Properties();
                
                //Save diagram nodes
                SaveNodes_DiagramNodes();

                //Save to file
                this.Save();
            } //end try
            catch(Exception e)
            {
                // Any failure while building the document is rethrown unchanged; a failure of the
                // file write itself is caught inside Save, which reports it only through its bool
                // result.
                throw;
            }
        } // end SaveDiagram

        //// Diagram Description ////////////////////////////////////////////////////////

        private void SetNode_Description()
        {
            XmlNode objDescNode = XMLDocument.CreateElement("Description");
            XMLDocument.DocumentElement.AppendChild(objDescNode);

            {
                // The diagram's Uid is written as FQName, and DiagramDataLoader attaches a diagram
                // only when its Uid equals this value.
                AppendChildNodeWithText(objDescNode, "FQName", DSDiagram.Uid);
                // The presentation name written is always this literal, whatever the diagram's own
                // name or kind.
                AppendChildNodeWithText(objDescNode, "PresentationName", "Class Diagram");
            }
        } // end SetNode_Description

        //// Diagram Properties ////////////////////////////////////////////////////////

        private void SetNode_Properties()
        {
            XmlNode objPropertiesNode = XMLDocument.CreateElement("Properties");
            XMLDocument.DocumentElement.AppendChild(objPropertiesNode);
            // Diagram-level properties go under Properties, while element properties are written
            // directly under each DiagramNode.
            setProperties(objPropertiesNode, DSDiagram);
        } // end SetNode_Properties

        //// Diagram Nodes /////////////////////////////////////////////////////////////
        
        private void SaveNodes_DiagramNodes()
        {
            XmlNode objDiagramsNode = XMLDocument.CreateElement("DiagramNodes");
            XMLDocument.DocumentElement.AppendChild(objDiagramsNode);

            foreach(IDSDiagramElement objDSDiagramElement in DSDiagram.GetChildElements())
            {
                SaveNode_DiagramNode(objDiagramsNode, objDSDiagramElement);
            }
        } // end SaveNodes_DiagramNodes

        private void SaveNode_DiagramNode(XmlNode objParentNode, IDSDiagramElement objDSDiagramElement)
        {
            XmlNode objDiagramNode = AppendChildNodeWithText(objParentNode, "DiagramNode", null);

            XmlAttribute xmlFQName = XMLDocument.CreateAttribute("FQName");
            // For a reference, the origin's uid is stored; the loader passes this value back as
            // the origin when it recreates the reference.
            xmlFQName.Value = objDSDiagramElement.IsReference ? objDSDiagramElement.OriginUid : objDSDiagramElement.Uid;
            objDiagramNode.Attributes.Append(xmlFQName);

            XmlAttribute xmlIsReference = XMLDocument.CreateAttribute("IsReference");
            // TrueString and FalseString are the values Boolean.Parse accepts, so the loader can
            // read these flags back.
            xmlIsReference.Value = (objDSDiagramElement.IsReference)? Boolean.TrueString: Boolean.FalseString;
            objDiagramNode.Attributes.Append(xmlIsReference);

            XmlAttribute xmlIsShortcut = XMLDocument.CreateAttribute("IsShortcut");
            xmlIsShortcut.Value = (objDSDiagramElement.IsShortcut)? Boolean.TrueString: Boolean.FalseString;
            objDiagramNode.Attributes.Append(xmlIsShortcut);
            
            //Participants
            saveNode_Participants(objDiagramNode, objDSDiagramElement);

            //Properties
            setProperties(objDiagramNode, objDSDiagramElement);

            // Children are written after participants and properties, so a node's nested
            // DiagramNode elements come last in its child list; the loader reads both kinds from
            // that same list.
            foreach(IDSDiagramElement childNode in objDSDiagramElement.GetChildElements())
            {
                SaveNode_DiagramNode(objDiagramNode, childNode);
            }
        } // end SaveNode_DiagramNode

        private void saveNode_Participants(XmlNode objParentNode, IDSDiagramElement objDSDiagramElement)
        {
            // A link's ends, under the roles the unified saver gives them.
            string[] objParticipants = { objDSDiagramElement.getSource(), objDSDiagramElement.getDestination() };
            string[] roles = { "Client", "Supplier" };
            // A Participants element is written only when at least one end is set, and a null end
            // is left out; for example, a source set with a null destination gives only a Client
            // child.
            if(objParticipants[0] != null || objParticipants[1] != null)
            {
                XmlNode objParticipantsNode = AppendChildNodeWithText(objParentNode, "Participants", null);
                for(int i = 0; i < objParticipants.Length; i++)
                {
                    if(objParticipants[i] != null)
                        AppendChildNodeWithText(objParticipantsNode, roles[i], objParticipants[i]);
                }
            }
        }

        private void setProperties(XmlNode objParentNode, IDSElement objElement)
        {
            IDictionaryEnumerator objEnumerator = objElement.getProperties();
            while(objEnumerator.MoveNext())
            {
                // Keys and values are cast with as, so a value that is not a string becomes null
                // and yields an empty element, which the loader skips because it reads only
                // elements that have text.
                AppendChildNodeWithText(objParentNode, (objEnumerator.Key as String), (objEnumerator.Value as String));
            }
        }

        //// Helpful methods ///////////////////////////////////////////////////////////

        private XmlNode AppendChildNodeWithText(XmlNode objParentNode, String sChildNodeName, String sInternalText)
        {
            // The element is created with an empty namespace, so the file has no namespace
            // declarations; a name that is no XML name (a property's "$name") is encoded.
            XmlNode objChildNode = XMLDocument.CreateNode(XmlNodeType.Element, XmlConvert.EncodeLocalName(sChildNodeName), "");
            if(sInternalText != null)
            {
                objChildNode.InnerText = sInternalText;
            }
            
            return objParentNode.AppendChild(objChildNode);
        }
	} //end DiagramDataSaver
}
