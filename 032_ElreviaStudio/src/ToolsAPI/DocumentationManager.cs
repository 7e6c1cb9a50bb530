/*
 * Pulls one member's entry out of a compiler-generated XML documentation file and turns it into
 * HTML with an optional XSLT stylesheet. GetDocumentation streams the file to the member whose
 * name attribute matches an id string and returns that element's XML. TransformXMLToHTML loads
 * that XML, adds DisplayName attributes holding readable names built from documentation ids such
 * as "M:N.C.Foo(System.Int32)", and runs the stylesheet. Failures are turned into returned strings
 * rather than thrown: a failed read returns a formatted message, and a failed transform returns
 * the input XML unchanged.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.Text;

namespace Elrevia.Studio.ToolsAPI
{
	// DocumentationManager
	///<summary>
	/// Provides methods to read the XML Documentation file and translate the XML to HTML.
	///</summary>
	public class DocumentationManager
	{
		/// <summary>
		/// Path of the XSLT stylesheet; set to null once loading fails and the file is gone, which
		/// switches off transforming for the rest of this instance's life.
		/// </summary>
		string xslTransFormFile;

		public DocumentationManager(string xslTransFormFile)
		{
			this.xslTransFormFile = xslTransFormFile;
		}
		//
		#region Internal XML Functions
		XmlNode FindChildNode(XmlNode parentNode, string name)
		{
			foreach (XmlNode node in parentNode.ChildNodes) 
				if (node.Name == name)
					return node;
			// Only direct children are searched, and the first node with the name wins.
			throw new Exception(string.Format(GlobalResources.GetString("strFailedToFindNode"), name));
		}
		//
		// Get Documentation for identifierName from xml file 
		public string GetDocumentation(string xmlFilename, string idString)
		{
			try
			{
				// Streams with XmlTextReader instead of loading the whole file, so only the part
				// up to the matching member is read.
				XmlTextReader xmlReader = new XmlTextReader(xmlFilename);
				try
				{
					// A null resolver stops the reader from fetching any external DTD or entity
					// the file refers to.
					xmlReader.XmlResolver = null;
					xmlReader.WhitespaceHandling = WhitespaceHandling.None;
					xmlReader.MoveToContent();

					// get to first node
					while (xmlReader.Name != "doc" && !xmlReader.EOF)
					{
						if (xmlReader.NodeType != XmlNodeType.Element)
							xmlReader.MoveToContent();
						else
							xmlReader.Skip();
					}
					// Steps inside the doc element before looking for members among its children.
					xmlReader.Read();

					// get Name open node
					while (xmlReader.Name != "members" && !xmlReader.EOF)
					{
						if (xmlReader.NodeType != XmlNodeType.Element)
							xmlReader.Read();
						else
							xmlReader.Skip();
					}
					xmlReader.Read();

					// Skip moves over a whole member element with its content, so each pass tests
					// the next sibling rather than descending into child elements.
					while (!xmlReader.EOF)
					{
						if (xmlReader.Name == "member" && xmlReader.HasAttributes)
						{
							string theName = xmlReader["name"];
							// The match ignores case, so "m:n.c.foo" finds "M:N.C.Foo".
							if (string.Compare(theName, idString, true) == 0)
							{
								xmlReader.MoveToElement();
								string test = xmlReader.ReadOuterXml();
								return test;
							}
						}
						xmlReader.Skip();
					}
				}
				finally
				{
					xmlReader.Close();
				}
			}
			catch(Exception ex)
			{
				string filename = Path.GetFileName(xmlFilename);
                if (filename == null || filename == "")
                    filename = GlobalResources.GetString("strUnknownFileName");
				return string.Format(GlobalResources.GetString("strFailedSummary"), filename, ex.Message);
			}
			// Reached only when no member matches, so callers must tell null (not found) from a
			// failure message.
			return null;
		}

		/// <summary>
		/// Builds a new transform on every call, so stylesheet changes on disk take effect on the
		/// next transform.
		/// </summary>
		XslTransform LoadXsltTransform()
		{
			if (xslTransFormFile != null)
				try
				{
					XslTransform transform = new XslTransform();
					transform.Load(xslTransFormFile);
					return transform;
				}
				catch 
				{
					// A stylesheet that exists but fails to load keeps its path and is retried on
					// the next call; only a missing file is given up for good.
					if (!File.Exists(xslTransFormFile))
						xslTransFormFile = null;
				}
			return null;
		}
		#endregion
		//
		#region Routines to match generated XML
		public string GetEndOfName(string name)
		{
			// get last name of identifier
			int dotPos = name.LastIndexOf(".");
			// The check is dotPos > 0, so a name with no dot, or whose only dot is its first
			// character, comes back unchanged; "A.B.C" gives "C".
			if (dotPos > 0)
				name = name.Substring(dotPos + 1, name.Length - dotPos - 1);
			return name;
		}

		public string GetStartOfName(string name)
		{
			// get identifier without its last name
			int dotPos = name.LastIndexOf(".");
			if (dotPos > 0)
				name = name.Substring(0, dotPos);
			return name;
		}

		/// <summary>
		/// Keeps the last two parts: "N.C.Foo" gives "C.Foo".
		/// </summary>
		public string GetEndOfMethodName(string name)
		{
			string startClassName = GetEndOfName(GetStartOfName(name));
			string methodName = GetEndOfName(name);
			return startClassName + "." + methodName;
		}

		public string GetDisplayName(string identifierName)
		{
			return DisplayName(GetDisplayNameInternal(identifierName));
		}

		string GetDisplayNameInternal(string identifierName)
		{
			// Expects exactly one colon separating the kind letter from the name; any other shape
			// is returned as given.
			string[] nameArray = identifierName.Split(':');
			if (nameArray.Length == 2)
			{
				char id = nameArray[0][0];
				string name = nameArray[1];
				switch (id)
				{
					case 'C': return GetEndOfName(name) + " " + GlobalResources.GetString("strConstant");
					case 'E': return GetEndOfName(name) + " " + GlobalResources.GetString("strEvent");
					case 'F': return GetEndOfName(name) + " " + GlobalResources.GetString("strField");
					case 'M':
						// The index is compared with > 0 because the "M:" prefix always comes
						// before the constructor marker.
						if (identifierName.IndexOf("#cctor") > 0)
							return GetFriendlyTypeName(identifierName) + " " + GlobalResources.GetString("strClassConstructor");
						if (identifierName.IndexOf("#ctor") > 0)
							return GetFriendlyTypeName(identifierName) + " " + GlobalResources.GetString("strConstructor");
						return GetFriendlyTypeName(identifierName) + " " + GlobalResources.GetString("strMethod");
					case 'N': return name + " " + GlobalResources.GetString("strNamespace");
					case 'P': return GetEndOfName(name) + " " + GlobalResources.GetString("strProperty");
					case 'R': return GetEndOfName(name) + " " + GlobalResources.GetString("strResourceString");
					case 'T': return GetEndOfName(name) + " " + GlobalResources.GetString("strType");
					case 'V': return name + " " + GlobalResources.GetString("strOnVariable");
					case 'W': return name + " " + GlobalResources.GetString("strConstParameter");
					case 'X': return name + " " + GlobalResources.GetString("strOutParameter");
					case 'Y': return name + " " + GlobalResources.GetString("strVarParameter");
					case 'Z': return name + " " + GlobalResources.GetString("strParameter");
				}
			}
			return identifierName;
		}

		/// <summary>
		/// Traced example: "M:N.C.Foo(System.Int32,System.String)" splits into prefix "M" and
		/// "N.C.Foo(System.Int32,System.String)"; each parameter is cut to its last part, giving
		/// "(Int32,String)"; the parentheses are removed, leaving "N.C.Foo", which becomes "C.Foo";
		/// the result is "C.Foo(Int32,String)". "M:N.C.#ctor" becomes "C.#ctor" and then "C".
		/// Prefixes other than "M" just lose the prefix.
		/// </summary>
		string GetFriendlyTypeName(string name)
		{
			// format for method = type:namespace.class.method([paramType[,paramType[...]])
			Int32 i = name.LastIndexOf(":");
			if (i > 0)
			{
				string prefix = name.Substring(0, i);
				name = name.Substring(i + 1, name.Length - i - 1);
				if (prefix == "M")
				{
					int lparen = name.IndexOf("(");
					int rparen = name.IndexOf(")");
					if (lparen > 0 && rparen > lparen)
					{
						string newParam = "(";
						string strparams = name.Substring(lparen + 1, rparen-lparen-1);
						string[] parms = strparams.Split(',');
						for (int j=0; j < parms.Length; j++)
						{
							if (j > 0)
								newParam += ",";
							string subparam = parms[j];
							subparam = GetEndOfName(subparam);
							newParam +=  subparam;
						}
						newParam += ")";

						name = name.Remove(lparen, rparen-lparen+1);
						name = GetEndOfMethodName(name);
						name = name + newParam;
					}
					else
						name = GetEndOfMethodName(name);
					name = name.Replace(".#cctor", "");
					name = name.Replace(".#ctor", "");
				}
			}
			return DisplayName(name);
		}

        /// <summary>
        /// Decodes XML name escapes, then cuts everything from the first backtick and appends
        /// "&lt;&gt;", so "List`1" becomes "List&lt;&gt;".
        /// </summary>
        internal static string DisplayName(string str)
        {
            str = XmlConvert.DecodeName(str);
            int index = str.IndexOf('`', 0, str.Length);
            if (index >= 0)
            {
                string s = str;
                StringBuilder builder = new StringBuilder();
                builder.Append(s);
                builder = builder.Remove(index, s.Length - index);
                builder.Append("<>");
                return builder.ToString();                    
            }
            return str;
        }
		//Add a nice looking name for each type reference
		void ReplaceTypeRefs(XmlDocument doc, XmlNode node) {
			if (node.Attributes != null) {
				XmlAttribute attribute = node.Attributes["cref"];
				if (attribute != null && node.Attributes["DisplayName"] == null) {
					XmlAttribute disName = doc.CreateAttribute("DisplayName");
					disName.Value = GetFriendlyTypeName(attribute.Value);
					node.Attributes.Append(disName);
				}
			}

			if (node.ChildNodes != null) {
				foreach (XmlNode child in node.ChildNodes)
					ReplaceTypeRefs(doc, child);
			}
		}

		public string TransformXMLToHTML(string xmlString)
		{
			XslTransform transform = LoadXsltTransform();
			if (transform != null)
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(xmlString);
					
					// Missing nodes or attributes are ignored here
					try
					{
						XmlNode node = doc.ChildNodes[0];
						XmlAttribute dispName = doc.CreateAttribute("DisplayName");
						dispName.Value = GetDisplayName(node.Attributes["name"].Value);
						node.Attributes.Append(dispName);
						ReplaceTypeRefs(doc, node);
					}
					catch {};

					StringWriter writer = new StringWriter();
					transform.Transform(doc, null, writer);
					transform = null;
                    
					return writer.ToString();
				}
				catch
				{
					return xmlString;
				}
			return xmlString;
		}
		#endregion
	}
}
