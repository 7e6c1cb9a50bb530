/*
 * Edits the TgData section of an XML doc-comment string and leaves the rest of the text as it was.
 * The constructor splits the text around TgData with BreakXml, parses it, and copies TgData into
 * three Hashtable caches: simple properties, per-link property tables and string lists. The Get
 * and Set methods change only those caches. GetXmlString writes them back into the DOM through
 * SaveCachedProperties, cuts the TgData element out of the serialized DOM and rejoins it with the
 * saved prefix and suffix. Link and list names go through EncodeString because they become element
 * names.
 */
using System;
using System.Xml;
using System.Collections;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.InternalAPI.Util.XmlUtil
{
    public class XmlDocComment
    {
        private const string TGDATA_TAGNAME = "TgData";
        private const string LINKS_TAGNAME = "Links";
        private const string DESIGN_TAGNAME = "Design";

        private XmlDocument _xmlDoc = null;
        /// <summary>
        /// Maps an element name to its inner text for each TgData child other than Links and
        /// Design.
        /// </summary>
        private Hashtable _htProperties = null;
        /// <summary>
        /// Maps an encoded link key to a Hashtable of property name to value; an inner table is
        /// dropped once it is empty.
        /// </summary>
        private Hashtable _htLinkProperties = null;
        /// <summary>
        /// Maps an encoded list name to an ArrayList of strings, which is stored in XML as one text
        /// joined by '-'.
        /// </summary>
        private Hashtable _htListProperties = null;

        /// <summary>
        /// Text before and after the TgData element, taken from the original string and returned
        /// unchanged by GetXmlString.
        /// </summary>
        private string _sXmlStart = "";
        private string _sXmlEnd = "";

        public XmlDocComment(string sXmlText)
        {
            _xmlDoc = new XmlDocument();
            _xmlDoc.XmlResolver = null;
            _htProperties = new Hashtable();
            _htLinkProperties = new Hashtable();
            _htListProperties = new Hashtable();
            _sXmlStart = "";
            _sXmlEnd = "";

            // Null or empty text starts from an empty <doc> element.
            if (sXmlText == null || sXmlText.Length <= 0)
            {
                ResetDefaultXml();
            }
            else 
            {
                try
                {
                    // BreakXml runs before parsing, so the prefix and suffix are set even when
                    // LoadXml then throws XmlException. That exception is swallowed and leaves the
                    // DOM and the caches empty. Other exceptions escape the constructor, such as
                    // those from a text with neither TgData nor </doc>, or from a repeated TgData
                    // child name.
                    BreakXml(sXmlText);
                    _xmlDoc.LoadXml(sXmlText);
                    LoadCachedProperties();
                }
                catch (System.Xml.XmlException)
                {
                }
            }
        }

        // in memory settings
        public string GetProperty ( string sKey )
        {
            string sValue=null;
            object objValue = _htProperties[sKey];
            if ( objValue != null )
            {
                sValue = objValue as string;
            }
            return sValue;
        }
        public void SetProperty ( string sKey, string sValue )
        {
            // A null or empty value deletes the key, so no element is written for it.
            if ( sValue == null || sValue.Length<=0 )
            {
                _htProperties.Remove(sKey);
            }
            else
            {
                _htProperties[sKey] = sValue;
            }
        }

        public string GetLinkProperty(string sUin, string sKey)
        {
            string sValue = null;
            // Only the link key is encoded; sKey is used as given, both here and later as a child
            // element name.
            object objLinkProperties = _htLinkProperties[EncodeString(sUin)];
            if (objLinkProperties != null)
            {
                Hashtable htLinkProperties = objLinkProperties as Hashtable;
                objLinkProperties = htLinkProperties[sKey];
                if (objLinkProperties != null)
                {
                    sValue = objLinkProperties as string;
                }
            }
            return sValue;
        }

        public void SetLinkProperty(string sUin, string sKey, string sValue)
        {
            string sUinKey = EncodeString(sUin);
            object objLinkProperties = _htLinkProperties[sUinKey];
            Hashtable htLinkProperties;
            if (objLinkProperties != null)
            {
                htLinkProperties = objLinkProperties as Hashtable;
            }
            else
            {
                htLinkProperties = new Hashtable();
                _htLinkProperties[sUinKey] = htLinkProperties;
            }

            if (sValue == null || sValue.Length <= 0)
            {
                htLinkProperties.Remove(sKey);
            }
            else
            {
                htLinkProperties[sKey] = sValue;
            }

            // Clearing a link's last property also removes the link, so no empty link element is
            // written.
            if (htLinkProperties.Count <= 0)
            {
                _htLinkProperties.Remove(sUinKey);
            }
        }

        public void DeleteLink(string sUin)
        {
            _htLinkProperties.Remove(EncodeString(sUin));
        }

        public int GetListPropertyCount(string sName)
        {
            int nCount = 0;
            object objActions = _htListProperties[EncodeString(sName)];
            if (objActions != null)
            {
                nCount = (objActions as ArrayList).Count;
            }
            return nCount;
        }

        public string GetListProperty(string sName, int nIndex)
        {
            string sValue = null;
            object objActions = _htListProperties[EncodeString(sName)];
            if (objActions != null)
            {
                ArrayList arActions = objActions as ArrayList;
                // An index at or past the end returns null; a negative index makes ArrayList
                // throw.
                if (nIndex < arActions.Count)
                {
                    sValue = arActions[nIndex] as string;
                }
            }
            return sValue;
        }

        public void SetListProperty(string sName, string sValue)
        {
            // Removing first keeps a single copy and moves it to the end: with [x, y], setting x
            // gives [y, x].
            RemoveListProperty(sName, sValue);	// avoid multiple occurrences

            sName = EncodeString(sName);
            object objActions = _htListProperties[sName];
            ArrayList arActions;
            if (objActions != null)
            {
                arActions = objActions as ArrayList;
            }
            else
            {
                arActions = new ArrayList();
                _htListProperties[sName] = arActions;
            }
            arActions.Add(sValue);
        }

        public void RemoveListProperty(string sName, string sValue)
        {
            object objActions = _htListProperties[EncodeString(sName)];
            if (objActions != null)
            {
                ArrayList arActions = objActions as ArrayList;
                // ArrayList.Remove drops the first equal string, and the whole list is removed
                // once it is empty.
                arActions.Remove(sValue);
                if (arActions.Count <= 0)
                {
                    _htListProperties.Remove(EncodeString(sName));
                }
            }
        }

        public string GetXmlString()
        {
            SaveCachedProperties();

            string sXml = _xmlDoc.InnerXml;

            string sInnerXml = "";
            int nTgDataStart = sXml.IndexOf("<TgData>");
            int nTgDataEnd = sXml.IndexOf("</TgData>");

            // When TgData is absent, sInnerXml stays empty and the result is just the prefix plus
            // the suffix.
            if (nTgDataStart > 0 && nTgDataEnd > 0)
            {
                int nTagLength = TGDATA_TAGNAME.Length + 2;
                // nTagLength is 8, so the length runs through the 9 characters of </TgData>.
                // Example: for the DOM <doc><s>x</s><TgData><k>v</k></TgData></doc>, this takes
                // <TgData><k>v</k></TgData>. The Replace makes it <TgData>\n<k>v</k>\n</TgData>,
                // and with prefix <doc><s>x</s> and suffix </doc> that is the result.
                sInnerXml = sXml.Substring(nTgDataStart, nTgDataEnd+nTagLength+1-nTgDataStart ) ;
                sInnerXml = sInnerXml.Replace("><", ">\n<");	// "separate to lines"
            }

            return _sXmlStart + sInnerXml + _sXmlEnd;
        }

        //private methods
        protected void SaveCachedProperties()
        {
            try
            {
                XmlNodeList nodesTgData = _xmlDoc.GetElementsByTagName(TGDATA_TAGNAME);
                XmlNode nodeTgData = nodesTgData.Count > 0 ? nodesTgData[0] : null;
                // TgData is rebuilt from scratch whenever any cache has content, and removed when
                // all three are empty.
                if (_htProperties.Count > 0 || _htLinkProperties.Count > 0 || _htListProperties.Count > 0)
                {
                    if (nodeTgData != null)
                    {
                        nodeTgData.RemoveAll();
                    }
                    else
                    {
                        nodeTgData = _xmlDoc.CreateElement(TGDATA_TAGNAME);
                        // DocumentElement is null when parsing failed, so this throws and the
                        // catch below only traces it.
                        _xmlDoc.DocumentElement.AppendChild(nodeTgData);
                    }
                }
                else if (nodeTgData != null)
                {
                    // kill empty tag
                    nodeTgData.ParentNode.RemoveChild(nodeTgData);
                    nodeTgData = null;
                }

                XmlNode nodeLinks = null;
                // nodeTgData is non-null here, because a non-empty link or list cache took the
                // branch above that creates it.
                if (_htLinkProperties.Count > 0)
                {
                    nodeLinks = _xmlDoc.CreateElement(LINKS_TAGNAME);
                    nodeTgData.AppendChild(nodeLinks);
                }

                XmlNode nodeDesign = null;
                if (_htListProperties.Count > 0)
                {
                    nodeDesign = _xmlDoc.CreateElement(DESIGN_TAGNAME);
                    nodeTgData.AppendChild(nodeDesign);
                }

                // save properties
                IEnumerator ienumKeys = _htProperties.Keys.GetEnumerator();
                while (ienumKeys.MoveNext())
                {
                    // Hashtable order is unspecified, so element order may differ between saves. A
                    // key that is not a valid XML name makes creation throw; the catch traces it
                    // and writing stops part way.
                    XmlNode nodeSimpleTag = _xmlDoc.CreateNode(XmlNodeType.Element, ienumKeys.Current as string, "");
                    nodeSimpleTag.InnerText = _htProperties[ienumKeys.Current] as string;
                    nodeTgData.AppendChild(nodeSimpleTag);
                }

                // save lists
                ienumKeys = _htListProperties.Keys.GetEnumerator();
                while (ienumKeys.MoveNext())
                {
                    ArrayList arActions = _htListProperties[ienumKeys.Current] as ArrayList;
                    string sActions = "";
                    for (int i = 0; i < arActions.Count; i++)
                    {
                        if (i > 0)
                        {
                            // Items are joined with '-' and LoadListProperties splits on '-', so a
                            // value containing '-' comes back as several items: [a-b, c] is saved
                            // as a-b-c and reloaded as [a, b, c].
                            sActions += '-';
                        }
                        sActions += arActions[i] as string;
                    }
                    // A list whose items join to an empty string, such as one holding only "",
                    // gets no element.
                    if (sActions.Length > 0)
                    {
                        XmlNode nodeCommand = _xmlDoc.CreateNode(XmlNodeType.Element, ienumKeys.Current as string, "");
                        nodeCommand.InnerText = sActions;
                        nodeDesign.AppendChild(nodeCommand);
                    }
                }

                // save links
                ienumKeys = _htLinkProperties.Keys.GetEnumerator();
                while (ienumKeys.MoveNext())
                {
                    Hashtable htLinkProperty = _htLinkProperties[ienumKeys.Current] as Hashtable;
                    XmlNode nodeLink = _xmlDoc.CreateNode(XmlNodeType.Element, ienumKeys.Current as string, "");

                    //link properties
                    IEnumerator ienumLinkKeys = htLinkProperty.Keys.GetEnumerator();
                    while (ienumLinkKeys.MoveNext())
                    {
                        XmlNode nodeProperty = _xmlDoc.CreateNode(XmlNodeType.Element, ienumLinkKeys.Current as string, "");
                        nodeProperty.InnerText = htLinkProperty[ienumLinkKeys.Current] as string;
                        nodeLink.AppendChild(nodeProperty);
                    }

                    // Each link becomes an element named by its encoded key, with one child
                    // element per property.
                    nodeLinks.AppendChild(nodeLink);
                }
            }
            catch (Exception ex)
            {
                DebugMonitor.TraceException(this, ex);
            }
        }

        private void LoadCachedProperties()
        {
            LoadProperties();
            LoadLinkProperties();
            LoadListProperties();
        }

        private void LoadProperties()
        {
            XmlNodeList tgData = _xmlDoc.GetElementsByTagName(TGDATA_TAGNAME);
            if (tgData.Count > 0)
            {
                XmlNodeList children = tgData[0].ChildNodes;
                for (int child = 0; child < children.Count; child++)
                {
                    XmlNode node = children[child];
                    // Links and Design hold the other two caches, so only the remaining children
                    // are simple properties.
                    if (!node.Name.Equals(LINKS_TAGNAME) && !node.Name.Equals(DESIGN_TAGNAME))
                    {
                        _htProperties.Add(node.Name, node.InnerText);
                    }
                }
            }
        }

        private void LoadLinkProperties()
        {
            // GetElementsByTagName searches the whole document, so the first Links element
            // anywhere is used, not only one inside TgData.
            XmlNodeList links = _xmlDoc.GetElementsByTagName(LINKS_TAGNAME);
            if (links.Count > 0)
            {
                XmlNodeList linkNodes = links[0].ChildNodes;
                if (linkNodes.Count > 0)
                {
                    for (int child = 0; child < linkNodes.Count; child++)
                    {
                        XmlNode linkNode = linkNodes[child];
                        XmlNodeList items = linkNode.ChildNodes;
                        // A link element with no children is skipped, and so it is dropped at the
                        // next save.
                        if (items.Count > 0)
                        {
                            Hashtable htLinkItems = new Hashtable();
                            for (int item = 0; item < items.Count; item++)
                            {
                                htLinkItems.Add(items[item].Name, items[item].InnerText);
                            }
                            _htLinkProperties.Add(linkNode.Name, htLinkItems);
                        }
                    }
                }
            }
        }

        private void LoadListProperties()
        {
            XmlNodeList designs = _xmlDoc.GetElementsByTagName(DESIGN_TAGNAME);
            if (designs.Count > 0)
            {
                XmlNodeList designChildren = designs[0].ChildNodes;
                if (designChildren.Count > 0)
                {
                    for (int child = 0; child < designChildren.Count; child++)
                    {
                        XmlNode itemNode = designChildren[child];
                        // Split always returns at least one item, so an element with empty text
                        // loads as a list holding one empty string.
                        string[] sValues = itemNode.InnerText.Split('-');
                        if (sValues.Length > 0)
                        {
                            ArrayList arActions = new ArrayList();
                            for (int itemValue = 0; itemValue < sValues.Length; itemValue++)
                            {
                                arActions.Add(sValues[itemValue]);
                            }
                            _htListProperties.Add(itemNode.Name, arActions);
                        }
                    }
                }
            }
        }

        private void BreakXml(string sXml)
        {
            int nTgDataStart = sXml.IndexOf("<TgData>");
            int nTgDataEnd = sXml.IndexOf("</TgData>");

            // With TgData present, the prefix ends just before <TgData> and the suffix starts
            // after </TgData> (the end index plus 9). Example:
            // <doc><s>x</s><TgData><k>v</k></TgData></doc> gives prefix <doc><s>x</s> and suffix
            // </doc>. A TgData at index 0 is treated as absent.
            if (nTgDataStart > 0 && nTgDataEnd > 0)
            {
                int nTagLength = TGDATA_TAGNAME.Length + 2;
                _sXmlStart = sXml.Substring(0, nTgDataStart);
                _sXmlEnd = sXml.Substring(nTgDataEnd + nTagLength + 1);
            }
            else
            {
                // Otherwise the new TgData goes just before </doc>; with no </doc>, IndexOf
                // returns -1 and Substring throws.
                _sXmlStart = sXml.Substring(0, sXml.IndexOf("</doc>"));
                _sXmlEnd = "</doc>";	// don't remove comment closing tag!
            }
        }

        private void ResetDefaultXml()
        {
            // Gives SaveCachedProperties a document element to attach TgData to.
            _xmlDoc.AppendChild(_xmlDoc.CreateElement("doc"));
            _sXmlStart = "<doc>";
            _sXmlEnd = "</doc>";
        }

        private string EncodeString(string sText)
        {
            string encodedText = sText;
            // Each listed character becomes its decimal char code so the text can be an element
            // name: "a b#1" becomes "a32b351". The result is never decoded; loaded names stay in
            // this encoded form, which lookups reproduce by encoding their input.
            encodedText = encodedText.Replace("#", Convert.ToInt32('#').ToString());
            encodedText = encodedText.Replace(";", Convert.ToInt32(';').ToString());
            encodedText = encodedText.Replace("\\", Convert.ToInt32('\\').ToString());
            encodedText = encodedText.Replace("|", Convert.ToInt32('|').ToString());
            encodedText = encodedText.Replace(",", Convert.ToInt32(',').ToString());
            encodedText = encodedText.Replace("$", Convert.ToInt32('$').ToString());
            encodedText = encodedText.Replace(" ", Convert.ToInt32(' ').ToString());
            return encodedText;
        }
    }
}
