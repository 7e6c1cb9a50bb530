/*
 * Keeps the XML stored in a source element's documentation comment as an ordered list of tags.
 * Adjust and SetTextExternal read the comment into m_oldText and build one SourceTag per element
 * child of the document root. Each edit, by a tag or by Paste, parses m_oldText into a fresh
 * XmlDocument, changes it and passes it to synhronize. synhronize writes it into the source and
 * reads m_oldText back.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.SCI.Impl.Common;


namespace Elrevia.SCI.Impl.Common.Source
{
	[Serializable]
	internal class SourceTagList : SciTagList, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciTagList
	{

		const string TG_PROPERTY_SECTION = "TgData";

		bool readOnly = false;

		/// <summary>
		/// Same order as the element children of the document root; SourceTag.GetNode relies on
		/// this to find each tag's element.
		/// </summary>
		ArrayList m_Tags = new ArrayList();

		/// <summary>
		/// Last comment text read from or written to the source, and the text GetXmlDocument
		/// parses.
		/// </summary>
		string m_oldText;

		internal readonly SourceObject element;

		public SourceTagList (SourceObject _element)
		{
			element = _element;
		}

		internal IEnumerable Tags
		{
			get {
				return m_Tags;
			}
		}

		#region SciTagList implementation

		string SciTagList.Text
		{
			get {
				return m_oldText;
			}
		}

		IEnumerable SciTagList.Tags ()
		{
			return m_Tags;
		}

		/// <summary>
		/// Uses an exact, case-sensitive match; all matches come back in list order, or an empty
		/// list when none match.
		/// </summary>
		IEnumerable SciTagList.Tags (string name)
		{
			ArrayList answer = new ArrayList();

			foreach ( SciTag tag in AsSciTagList.Tags() ) {
				if ( tag.Name.Equals(name) )
					answer.Add(tag);
			}

			return answer;
		}

		SciTag SciTagList.GetTag (string name)
		{
			foreach ( SciTag tag in AsSciTagList.Tags() ) {
				if ( tag.Name.Equals(name) )
					return tag;
			}

			return null;
		}

		string SciTagList.GetTagValue (string name)
		{
			SciTag tag = AsSciTagList.GetTag(name);
			return (tag != null) ? tag.Value : null;
		}

		void SciTagList.SetTagValue (string name, string value)
		{
			// Only the first tag with this name is updated.
			SciTag tag = AsSciTagList.GetTag(name);
			if ( tag == null ) {
				SciTag stub = new SourceTagStub();
				stub.Name = name;
				tag = AsSciTagList.Paste(stub, null, false) as SciTag;
			}

			tag.Value = value;
		}

		bool SciTagList.CanSetTagValue (string name, string value)
		{
			if ( ReadOnly )
				return false;

			return true;
		}

		#endregion

		#region SciContainer implementation

		IEnumerable SciContainer.Objects
		{
			get {
				return AsSciTagList.Tags();
			}
		}

		/// <summary>
		/// A null anchor appends the new element at the end. Otherwise the anchor must belong to
		/// this list, and the element goes directly before or after it, at the same position in
		/// m_Tags. Name and text come from the pasted tag, so a fresh SourceTagStub yields an
		/// element named "property" with empty text.
		/// </summary>
		SciObject SciContainer.Paste (SciObject obj, SciObject anchor, bool before)
		{
			SciTag tag = obj as SciTag;
			SourceTag sourceAnchor = anchor as SourceTag;
			XmlDocument xmlDocument = GetXmlDocument ();
			XmlNode node = xmlDocument.DocumentElement;

			XmlNode nn = xmlDocument.CreateElement (tag.Name);
			SciTag t = null;

			if ( sourceAnchor == null ) {
				node.AppendChild (nn);
				t = new SourceTag (this, nn);
				m_Tags.Add (t);
			}
			else if (!m_Tags.Contains (sourceAnchor))
				throw new NotSupportedException ("Anchor do not belong taglist");
			else {
				t = new SourceTag (this, nn);
				if (before) {
					node.InsertBefore (nn, sourceAnchor.GetNode(xmlDocument));
					m_Tags.Insert (m_Tags.IndexOf (sourceAnchor), t);
				}
				else {
					node.InsertAfter (nn, sourceAnchor.GetNode(xmlDocument));
					m_Tags.Insert (m_Tags.IndexOf (sourceAnchor)+1, t);
				}
			}
			nn.InnerText = tag.Value;

			synhronize (xmlDocument);

			return t;
		}

		/// <summary>
		/// Only SourceTagStub objects can be pasted, and never into a read-only list; the anchor
		/// and before are not checked.
		/// </summary>
		bool SciContainer.CanPaste (SciObject obj, SciObject anchor, bool before)
		{
			if (obj is SourceTagStub)
			{
				if (ReadOnly)
					return false;
				return true;
			}
			return false;
		}

		#endregion

		/// <summary>
		/// True after the stored text failed to parse as XML, or when the owning file is read-only.
		/// </summary>
		internal bool ReadOnly
		{
			get {
				if ( readOnly )
					return true;

				return element.file.IsReadonly;
			}
		}

		SciTagList AsSciTagList
		{
			get {
				return this;
			}
		}

		/// <summary>
		/// Tags are rebuilt only when the comment text changed. A missing comment becomes
		/// "&lt;doc&gt;&lt;/doc&gt;". Otherwise the TgData wrapper tags are stripped, so
		/// "&lt;TgData&gt;&lt;a&gt;1&lt;/a&gt;&lt;/TgData&gt;" becomes "&lt;a&gt;1&lt;/a&gt;", and
		/// the result is compared again. Old tags are invalidated first, so held references throw
		/// instead of editing the wrong element.
		/// </summary>
		internal void Adjust (INode n)
		{
			string newText = GetDocComentText (n);
			if ( newText == null )
				newText = String.Empty;
			if ( newText.Equals(m_oldText) )
				return;
			if ( newText.Equals(String.Empty) )
				newText = "<doc></doc>";
			else {
				newText = newText.Replace("<TgData>", String.Empty);
				newText = newText.Replace("</TgData>", String.Empty);
				if(newText.Equals(m_oldText))
					return;
			}
			readOnly = false;
			m_oldText = newText;
			invalidateAllTags();
			CreateTags();
		}

		/// <summary>
		/// A new document is built on each call, so changes last only once it goes through
		/// synhronize. On a parse failure the document stays empty and the list turns read-only
		/// until the next Adjust.
		/// </summary>
		internal XmlDocument GetXmlDocument ()
		{
			XmlDocument xmlDocument = new XmlDocument ();
			try {
				xmlDocument.LoadXml (m_oldText);
			}
			catch {
				// this prevents editing if we have
				// row tags section 
				readOnly = true;
			}
			return xmlDocument;
		}

		void invalidateAllTags ()
		{
			foreach ( SourceTag p in m_Tags ) {
				p.invalidate ();
			}
		}

		/// <summary>
		/// Non-element children are skipped, and an empty or unparsable document gives an empty
		/// list.
		/// </summary>
		void CreateTags ()
		{
			m_Tags = new ArrayList ();
			XmlDocument xmlDocument = GetXmlDocument ();
			if (xmlDocument.DocumentElement == null)
				return;
			XmlNodeList nl = xmlDocument.DocumentElement.ChildNodes;

			foreach ( XmlNode n in nl ) {
				XmlNodeType nt = n.NodeType;
				if ( nt == XmlNodeType.Element ) {
					SourceTag tag = new SourceTag(this, n);
					m_Tags.Add(tag);
				}
			}
		}

		internal void RemoveTag (SourceTag tag)
		{
			m_Tags.Remove (tag);
		}

		/// <summary>
		/// Writes the document with indentation into the comment, then reads m_oldText back from
		/// the source so it matches what was actually stored. A null document is written as an
		/// empty string.
		/// </summary>
		internal void synhronize (XmlDocument xmlDocument)
		{
			StringWriter sw = new StringWriter ();
			XmlTextWriter xtw = new XmlTextWriter (sw);
			xtw.Formatting = Formatting.Indented;

			if(xmlDocument != null)
				xmlDocument.WriteTo (xtw);

			DocComment = sw.ToString();
			using(IFileUpdater fu = element.file.GetUpdater())
				m_oldText = GetDocComentText( fu.Get(element) );
		}

		string GetDocComentText (INode n)
		{
			using(IFileUpdater fu = element.file.GetUpdater())
				return SourceUtil.GetDocComentText (n, fu, element.file.Helper);
		}

		internal void AdjustData (string p)
		{
			m_oldText = p;
		}

		internal string GetText()
		{
			return DocComment;
		}

		/// <summary>
		/// Writes text straight into the comment, reads it back, rebuilds the tags and queues the
		/// element on the updater's adjust list.
		/// </summary>
		internal void SetTextExternal (string text)
		{
			DocComment = text;
			using(IFileUpdater fu = element.file.GetUpdater()){
				INode n = fu.Get(element);
				m_oldText = GetDocComentText(n);
				invalidateAllTags();
				CreateTags();
				fu.AddToAdjustList(element);
			}
		}

		string DocComment
		{
			get {
				return m_oldText;
			}
			// Only the part between the first "<doc>" and the last "</doc>" is kept and trimmed,
			// so "<doc> <a/> </doc>" gives "<a/>". The language's Characteristics turn that into
			// raw comment text. "<doc/>", text without those markers, or an empty inner part leave
			// rawTxt empty, and the comment span is replaced with nothing. A null from
			// GetComentRawText leaves the source unchanged.
			set {
				using(IFileUpdater fu = element.file.GetUpdater()){
					string rawTxt = "";
					if(!value.Equals("<doc/>")){
						int start = value.IndexOf("<doc>");
						int end = -1;
						if(start >= 0){
							start += "<doc>".Length;
							end = value.LastIndexOf("</doc>");
						}
						if((start >= 0) && (end >= start)){
							value = value.Substring(start, end - start);
							value = value.Trim();
							if(value.Length != 0)
								rawTxt = element.file.Helper.Characteristics.GetComentRawText(value);
						}
					}
					if(rawTxt != null){
						Tuples.T<int, int> coms = element.file.Helper.Characteristics.GetComentPos(fu.Get(element), fu);
						fu.Replace(coms.t1, coms.t2, rawTxt);
					}
				}
				// After the edit the owning element is marked changed; for a class part, its class
				// is marked instead.
				if(element is SourceElement)
					((SourceElement)element).FixChanged();
				else if(element is SourceClassPart){
					SourceClass cl = ((SourceClassPart)element).GetCorrespondingClass();
					if(cl != null)
						cl.FixChanged();
				}

			}
		}

		internal int Find (SourceTag t)
		{
			return m_Tags.IndexOf (t);
		}

		#region jsci implementation

		/// <summary>
		/// The bridge members below forward to the SciTagList and SciContainer implementations
		/// above, wrapping enumerations in adapters.
		/// </summary>
		SciContainer AsSciContainer
		{
			get {
				return this;
			}
		}

		com.elrevia.tg.sci.enums.SciTagEnumeration com.elrevia.tg.sci.SciTagList.tags ()
		{
			return new SciTagEnumerationAdapter(
				AsSciTagList.Tags()
			);
		}

		com.elrevia.tg.sci.enums.SciTagEnumeration com.elrevia.tg.sci.SciTagList.tags (string name)
		{
			return new SciTagEnumerationAdapter(
				AsSciTagList.Tags(name)
			);
		}

		com.elrevia.tg.sci.SciTag com.elrevia.tg.sci.SciTagList.getTag (string name)
		{
			return (com.elrevia.tg.sci.SciTag) AsSciTagList.GetTag (name);
		}

		string com.elrevia.tg.sci.SciTagList.getTagValue (string name)
		{
			return AsSciTagList.GetTagValue (name);
		}

		void com.elrevia.tg.sci.SciTagList.setTagValue (string name, string value)
		{
			AsSciTagList.SetTagValue (name, value);
		}

		bool com.elrevia.tg.sci.SciTagList.canSetTagValue (string name, string value)
		{
			return AsSciTagList.CanSetTagValue (name, value);
		}

		string com.elrevia.tg.sci.SciTagList.getText ()
		{
			return AsSciTagList.Text;
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste (com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject) AsSciContainer.Paste (obj as SciObject, anchor as SciObject, before);

		}

		bool com.elrevia.tg.sci.SciContainer.canPaste (com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste (obj as SciObject, anchor as SciObject, before);
		}
		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects ()
		{
			return new SciObjectEnumerationAdapter(
				AsSciContainer.Objects
			);
		}
		#endregion
	}
}
