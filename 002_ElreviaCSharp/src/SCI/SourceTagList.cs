/*
 * Presents an element's documentation comment as an ordered list of XML tags. DocComment reads the
 * comment text from the file and wraps it in doc tags, and SafeXmlDocument parses that into a
 * cached XmlDocument and rebuilds m_Tags, one SourceTag per child node, when the text changes.
 * Paste changes the XML and m_Tags together, then synhronize serializes the document back through
 * the DocComment setter, which rewrites the comment in the file. m_oldText holds the last text
 * seen so an unchanged comment is not reparsed.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;

using Elrevia.Studio.ToolsAPI;

using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	internal partial class SourceTagList : SciTagList, SciContainer
	{

		#region class members
		private const string DOCSTART = "<doc>";
		private const string DOCEND = "</doc>";
		private const string DOCSINGLE = "<doc/>";
		
		private XmlDocument m_XmlDocument;
		/// <summary>
		/// Kept in the same order as the root's child nodes, and replaced whole on each reparse.
		/// </summary>
		private ArrayList m_Tags = new ArrayList();
		private string m_oldText = "";
		
		internal readonly SourceElement element;
		#endregion

		#region interface SciTagList
		
		#region members	
		private const string TG_PROPERTY_SECTION = "TgData";
		
		public SourceTagList(SourceElement _element)
		{
			element = _element;
		}
		
		string SciTagList.Text
		{
			get
			{
				return DocComment;
			}
		}
		
		System.Collections.IEnumerable SciTagList.Tags()
		{
			SafeXmlDocument();
			return m_Tags;
		}
		
		System.Collections.IEnumerable SciTagList.Tags(string name)
		{
			ArrayList res = new ArrayList();
			// Exact, case-sensitive name match; each call goes through Tags(), which may reparse
			// the comment first.
			foreach ( SciTag t in AsSciTagList.Tags() )
			{
				if (t.Name.Equals(name))
					res.Add(t);
			}
			
			return res;
		}
		
		SciTag SciTagList.GetTag(string name)
		{
			// Returns the first tag with that name, or null.
			foreach ( SciTag t in AsSciTagList.Tags() )
			{
				if (t.Name.Equals(name))
					return t;
			}
			
			return null;

		}
		
		string SciTagList.GetTagValue(string name)
		{
			SciTag tag = AsSciTagList.GetTag(name);
			if (tag != null)
				return tag.Value;
			else 
				return null;
		}
		
		void SciTagList.SetTagValue(string name, string value)
		{
			SciTag t = AsSciTagList.GetTag(name);
			if (t == null) {
				t = CreateNewTag();
				t = AsSciContainer.Paste(t, null, false) as SciTag;
			}
			t.Value = value;
		}
		
		bool SciTagList.CanSetTagValue(string name ,string value)
		{
			return true;
		}
		
		#endregion
		
		#endregion

		#region interface SciContainer
		
		#region members
		System.Collections.IEnumerable SciContainer.Objects
		{
			get
			{
				return AsSciTagList.Tags();
			}
		}
		
		/// <summary>
		/// Creates a child element named after t and a matching SourceTag at the same position in
		/// m_Tags: appended when anchor is null, otherwise placed before or after the anchor, which
		/// must belong to this list. The content comes from t.Value, and synhronize then rewrites
		/// the file.
		/// </summary>
		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			SciTag t = obj as SciTag;
			SourceTag sourceAnchor = anchor as SourceTag;
			XmlDocument doc = SafeXmlDocument();
			XmlNode root = doc.DocumentElement;
			XmlNode childNode = doc.CreateElement(t.Name);
			SciTag tag = null;
			if ( sourceAnchor == null ) {
					root.AppendChild(childNode);
					tag = new SourceTag(this, childNode);
					m_Tags.Add(tag);
				}
			else {
					if (!m_Tags.Contains(sourceAnchor))
						throw new System.NotSupportedException("Anchor do not belong taglist");
					tag = new SourceTag(this, childNode);
					if (before)
					{
						root.InsertBefore(childNode, sourceAnchor.Node);
						m_Tags.Insert(m_Tags.IndexOf(sourceAnchor), tag);
					}
					else 
					{
						root.InsertAfter(childNode, sourceAnchor.Node);
						m_Tags.Insert(m_Tags.IndexOf(sourceAnchor) + 1, tag);
					}
				}
			childNode.InnerXml = t.Value;
			synhronize();
			return tag;
		}
		
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			// Accepts only SourceTagStub objects, and only while the element is not read-only.
			if(obj is SourceTagStub && !element.ReadOnly)
				return true;
			else 
				return false;
		}
		#endregion
		
		#endregion
		
		internal bool ReadOnly
		{
			get
			{
				return element.File.ReadOnly;
			}
		}
		
		private static SourceTag CreateNewTag()
		{
			return null;
		}
		
		private SciTagList AsSciTagList
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Returns the parsed document, rebuilding it only when the comment text differs from
		/// m_oldText. Empty text and XML that fails to parse both give an empty doc root. Existing
		/// SourceTag objects are invalidated before m_Tags is rebuilt, so tags held from before a
		/// reparse are marked invalid.
		/// </summary>
		internal XmlDocument SafeXmlDocument()
		{
			string text = DocComment;
			if (text == null) text = String.Empty;
			if ( text.Equals(m_oldText) && m_XmlDocument != null )
				return m_XmlDocument;
			if ( text.Equals(String.Empty) ) {
				m_XmlDocument = new XmlDocument();
				m_XmlDocument.LoadXml(DOCSINGLE);
			}
			else 
			{
				// TgData wrapper tags are removed so their children become direct tags; the cache
				// check repeats because m_oldText stores the text after this removal.
				text = text.Replace("<" + TG_PROPERTY_SECTION + ">", String.Empty);
				text = text.Replace("</" + TG_PROPERTY_SECTION + ">", String.Empty);
				if ( text.Equals(m_oldText) && m_XmlDocument != null )
					return m_XmlDocument;
				
				m_XmlDocument = new XmlDocument();	
				// With no resolver, external references in the comment are not resolved while
				// loading.
				m_XmlDocument.XmlResolver = null;
				try {
					m_XmlDocument.LoadXml(text);
				}
				catch ( XmlException ) {
					m_XmlDocument.LoadXml(DOCSINGLE);
				}
			}
			invalidateAllTags();
			
			CreateTags();
			m_oldText = text;
			return m_XmlDocument;
		}

		private void invalidateAllTags()
		{
			foreach( SourceTag tag in m_Tags )
			{
				tag.invalidate();
			}
		}
		
		private void CreateTags()
		{
			XmlNodeList nl = m_XmlDocument.DocumentElement.ChildNodes;
			m_Tags = new ArrayList();
			foreach (XmlNode node in nl) {
				SourceTag tag = new SourceTag(this, node);
				m_Tags.Add(tag);
			}
		}
		
		internal void RemoveTag(SourceTag tag)
		{
			m_Tags.Remove(tag);
		}
		
		/// <summary>
		/// Writes the whole document back as indented XML, then sets m_oldText from a fresh read of
		/// the comment so the next SafeXmlDocument call sees no change and keeps the current tags.
		/// </summary>
		internal void synhronize()
		{
			StringWriter sw = new StringWriter();
			XmlTextWriter xtw = new XmlTextWriter(sw);
			xtw.Formatting = System.Xml.Formatting.Indented;
			m_XmlDocument.WriteTo(xtw);
			DocComment = sw.ToString();
			m_oldText = DocComment;
		}
		
		#region logics
		private string DocComment
		{
			get
			{
				// No comment position means there is no comment: reading gives empty text and
				// writing does nothing.
				SciTextPositions pos = CommentHelper.GetCommentPos(element);
				if (NoDefTextPositions.Instance.Equals(pos))
					return String.Empty;
				string comment = element.File.TextFor(pos.StartOffset, pos.EndOffset);
				
				return DOCSTART + CommentHelper.GetCommentInnerText(comment) + DOCEND;
			}
			set
			{
				SciTextPositions pos = CommentHelper.GetCommentPos(element);
				if (NoDefTextPositions.Instance.Equals(pos))
					return ;
				string text = String.Empty;
				// An empty doc element clears the comment. Otherwise the text between the first
				// doc start tag and the last end tag is trimmed and turned into raw comment text
				// at the element's indentation.
				if ( value.Equals(DOCSINGLE) )
				{
					value = String.Empty;
				}
				else
				{
					int cutStart = value.IndexOf(DOCSTART) + DOCSTART.Length;
					int cutEnd = value.LastIndexOf(DOCEND);
					value = value.Substring(cutStart, cutEnd - cutStart);
					value = value.Trim();
					string indent = SourceUtil.GetElementIndent(element);
					text = CommentHelper.GetCommentRawText(value,indent);
				}
				
				// Carriage returns are stripped first so the later \n to \r\n pass never doubles
				// them. A leading newline is added when the character before the comment start is
				// not a line terminator, so the comment begins on its own line.
				text = text.Replace("\r", String.Empty);
				string entireFile = element.File.GetText();
				
				if ( 0 < text.Length && 1 < pos.StartOffset && ! CSharp.IsLineTerminator(entireFile[pos.StartOffset - 1])) {
					text = "\n" + text;
				}
				text = text.Replace("\n","\r\n");
				element.File.ReplaceText(pos.StartOffset, pos.EndOffset - pos.StartOffset, text);
			}
		}
		#endregion
		
		private SciContainer AsSciContainer
		{
			get
			{
				return this;
			}
		}
	}
	}
