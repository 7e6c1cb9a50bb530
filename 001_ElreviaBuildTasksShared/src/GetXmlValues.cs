/*
 * Reads an XML file, runs an XPath query on it and returns each matched node as an MSBuild output
 * item. Execute wraps GetValues so that any failure is logged as a build error. GetValues loads
 * the document, registers the prefixes that AddNamespaces parses from Namespaces, and collects one
 * TaskItem per match into Values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
    public class GetXmlValues : Task
    {
        [Required]
        public ITaskItem InputFile { get; set; }
        public string Namespaces { get; set; }
        [Required]
        public string XPath { get; set; }
        [Output]
        public ITaskItem[] Values { get; private set; }

        /// <summary>
        /// Returns false and leaves Values unassigned if loading, namespace parsing or the query
        /// throws.
        /// </summary>
        public override bool Execute()
        {
            try
            {
                GetValues();
            }
            catch (Exception ex)
            {
                this.Log.LogErrorFromException(ex);
                return false;
            }

            return true;
        }

        private void GetValues()
        {
            XPathDocument xpd;
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs in the input are parsed, and the null resolver stops external references from
            // being fetched.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(InputFile.ItemSpec, settings))
            {
                xpd = new XPathDocument(reader);
            }
            XPathNavigator nav = xpd.CreateNavigator();

            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(nav.NameTable);
            AddNamespaces(namespaceManager, Namespaces);

            List<ITaskItem> taskItems = new List<ITaskItem>();
            // Any prefix used in XPath must be registered by AddNamespaces, otherwise the select
            // throws and Execute fails.
            var nodes = nav.Select(XPath, namespaceManager);
            while (nodes.MoveNext())
            {
                nav = nodes.Current;

                // Get the text of the node, which can either be a text node or an attribute
                string value = (nav.NodeType == XPathNodeType.Attribute || nav.NodeType == XPathNodeType.Text) ? nav.Value : nav.OuterXml;

                // Element matches yield OuterXml, so selecting an element gives its markup, tags
                // included, as the item spec.
                ITaskItem item = new TaskItem(value);
                taskItems.Add(item);
            }

            this.Values = taskItems.ToArray();
        }

        private static void AddNamespaces(XmlNamespaceManager namespaceManager, string namespaces)
        {
            // Namespaces holds Namespace elements. For example, <Namespace Prefix="x"
            // Uri="urn:a"/> maps prefix x to urn:a. A null or empty string becomes an empty root
            // and adds nothing.
            XPathDocument xpdNamespaces = new XPathDocument(new StringReader("<Namespaces>" + namespaces + "</Namespaces>"));
            XPathNavigator navNamespaces = xpdNamespaces.CreateNavigator();
            var nodesNamespace = navNamespaces.Select("/Namespaces/Namespace");
            while (nodesNamespace.MoveNext())
            {
                navNamespaces = nodesNamespace.Current;
                string prefix = navNamespaces.GetAttribute("Prefix", "");
                string uri = navNamespaces.GetAttribute("Uri", "");
                namespaceManager.AddNamespace(prefix, uri);
            }
        }
    }
}
