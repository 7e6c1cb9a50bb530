/*
 * Presents an element's documentation comment as an ordered list of tags. The comment text is read
 * through the language field writer and parsed into an XmlDocument, and each child of its root
 * becomes an XmlTag in m_tags. After a paste, the document is written back. GetDocument is the
 * single refresh point that every tag lookup passes through; it reparses only when the comment
 * text differs from the text last parsed or saved, or when no document exists yet. Paste and
 * FixTagsList keep m_tags in the same order as the root's children, so a position found in one
 * applies to the other. The lowercase com.tormera interface members only forward to the Sci
 * members, wrapping enumerables in adapters.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Elrevia.SCI;
using Elrevia.SCI.VS;

internal class DocCommentTagList: SciTagList, SciContainer, com.tormera.openapi.sci.SciTagList, com.tormera.openapi.sci.SciContainer 
{ 
	/// <summary>
	/// Holds one XmlTag per child node of the parsed root and is rebuilt from scratch on each
	/// reparse; wrappers from an earlier parse are marked deleted, not reused.
	/// </summary>
	private ArrayList m_tags = new ArrayList(); 
	private ClsElement m_element; 
	/// <summary>
	/// Stays null until the first GetDocument call, and SaveDocument relies on it having been
	/// built.
	/// </summary>
	private System.Xml.XmlDocument m_currentDocument = null; 
	/// <summary>
	/// Holds the unwrapped text that m_currentDocument was parsed from or saved as. An element with
	/// no comment still parses once, because the document is null at the start.
	/// </summary>
	private string m_cachedXMLText = ""; 
	 
	public DocCommentTagList(ClsElement element) 
	{ 
		this.m_element = element; 
	} 
	 
	/// <summary>
	/// Returns the raw comment text on every call, without parsing it or consulting the cache.
	/// </summary>
	string SciTagList.Text { 
      get { 
        return TagsText;
      } 
    } 
  
    /// <summary>
    /// GetDocument is called for its side effect: if the comment text has changed, m_tags is
    /// rebuilt before it is returned.
    /// </summary>
    IEnumerable SciTagList.Tags() { 
      this.GetDocument();
      return this.m_tags;
    } 
  
    /// <summary>
    /// Uses case-sensitive string equality and keeps document order; no match yields an empty list,
    /// not null.
    /// </summary>
    IEnumerable SciTagList.Tags(string name) {
      ArrayList tagsByName = new ArrayList(); 
      foreach (SciTag tag in ((SciTagList) this).Tags()) 
      { 
        if (tag.Name.Equals(name)) 
          tagsByName.Add(tag); 
      }  
      return tagsByName; 
    } 
  
    /// <summary>
    /// Returns the first tag in document order with that exact name, or null, so later duplicates
    /// are not reachable here.
    /// </summary>
    SciTag SciTagList.GetTag(string name) {
      foreach(SciTag tag in ((SciTagList)this).Tags())
		if (tag.Name.Equals(name))
			return tag;
      return null;
    } 
  
    string SciTagList.GetTagValue(string name) {  
      SciTag tag = ((SciTagList) this).GetTag(name);
      if (tag != null) 
        return tag.Value; 
      else 
        return null; 
    } 
  
    /// <summary>
    /// A missing tag is created by the project's factory and appended through Paste with a null
    /// anchor, which also saves and reports the change; the value is then assigned through the tag.
    /// </summary>
    void SciTagList.SetTagValue(string name, string value) {  
      SciTag tag = ((SciTagList) this).GetTag(name);
      if (tag == null) 
      { 
        SciTag sciTag = ((SciObject) this.m_element.SavePreviousQualifiedName()).Project.GetFactory().NewTag();  
        tag = ((SciContainer) this.GetTags()).Paste(sciTag, null, false) as SciTag; 
      } 
      tag.Value = value; 
    } 
	 
	/// <summary>
	/// Always true, whatever the name, value or read-only state of the element.
	/// </summary>
	bool SciTagList.CanSetTagValue (string name, string value) 
	{ 
      return true; 
    } 
	 
    IEnumerable SciContainer.Objects {
      get { 
        return ((SciTagList) this).Tags();
      } 
    } 
  
    /// <summary>
    /// Inserts a new element named after obj into both the XML root and m_tags at the same
    /// position, then writes the whole document back. Example: with tags [a, b] and anchor b,
    /// before=true gives [a, new, b] and before=false gives [a, b, new]; a null anchor appends.
    /// </summary>
    SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {  
      SciTag sTag= obj as SciTag; 
      XmlTag tAnchor = anchor as XmlTag; 
      XmlDocument doc = this.GetDocument(); 
      XmlNode root = doc.DocumentElement; 
       
      XmlNode ele = doc.CreateElement(sTag.Name); 
      SciTag result = null; 
      if (tAnchor == null) 
      { 
        root.AppendChild(ele); 
        result = (SciTag) new XmlTag(this, ele); 
        m_tags.Add(result); 
      } 
      else
      { 
        // A wrapper kept from before a reparse is no longer in m_tags, so it is refused as an
        // anchor.
        if (!m_tags.Contains(tAnchor)) 
          throw new NotSupportedException("Anchor do not belong taglist"); 
        result = (SciTag) new XmlTag(this, ele); 
        if (before) 
        { 
          root.InsertBefore(ele, tAnchor.GetNode()); 
          m_tags.Insert(m_tags.IndexOf(tAnchor), result); 
        } 
        else 
        { 
          root.InsertAfter(ele, tAnchor.GetNode());
          m_tags.Insert(m_tags.IndexOf(tAnchor) + 1, result); 
        } 
	  } 
      // The value is assigned as InnerXml and is therefore parsed as markup: "a < b" throws
      // XmlException, while "<see/>" becomes a child element.
      ele.InnerXml = sTag.Value; 
      // Saving first means the element already carries the new comment when the change is
      // reported.
      SaveDocument(); 
      NotifyElementChanged();
      return result; 
    } 
  
    bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) 
    { 
	  // The anchor and position are not checked here, although Paste refuses an anchor from
	  // outside m_tags.
	  if(obj is StubTag && !((SciObject) (this.m_element)).ReadOnly) 
		return true;
	  else 
		return false;
    }

    /// <summary>
    /// Reads ReadOnly through AsObject(), a different path from the SciObject cast used in
    /// CanPaste.
    /// </summary>
    internal bool IsReadOnly() 
    { 
      return ((ClsObject) this.m_element).AsObject().ReadOnly; 
    } 
  
    private SciTagList GetTags() 
    { 
      return (SciTagList) this ; 
    } 
  
    internal void NotifyElementChanged() 
    { 
       ((ClsObject) m_element).GetElementSite().FixElementChange(m_element);
    } 
	  
    /// <summary>
    /// Example: the comment "&lt;TgData&gt;&lt;doc&gt;&lt;a/&gt;&lt;/doc&gt;&lt;/TgData&gt;" is
    /// stripped to "&lt;doc&gt;&lt;a/&gt;&lt;/doc&gt;", and that stripped text is what gets cached.
    /// On the next call the first comparison fails on the wrapped text, but the second one matches
    /// and the cached document is returned.
    /// </summary>
    internal XmlDocument GetDocument() 
    { 
		string xml = TagsText;
		// A null comment is treated the same as an empty one.
		if( xml == null )
		{
			xml = String.Empty;
		}
		if( xml.Equals(m_cachedXMLText) && m_currentDocument != null )
		{
			return m_currentDocument;
		}
		else
		{
			if (xml.Equals(String.Empty)) 
			{ 
				m_currentDocument = new System.Xml.XmlDocument(); 
				// An empty comment gets a bare "<doc/>" root, so Paste always has a
				// DocumentElement to insert into.
				m_currentDocument.LoadXml("<doc/>"); 
			} 
			else 
			{ 
				// Every occurrence of the wrapper tags is removed, not just an outer pair.
				xml = xml.Replace("<TgData>", String.Empty); 
				xml = xml.Replace("</TgData>", String.Empty); 
				if (xml.Equals(this.m_cachedXMLText) && this.m_currentDocument != null) 
					return m_currentDocument; 
				m_currentDocument = new System.Xml.XmlDocument();
				// With a null XmlResolver, external entities or DTDs referenced in the comment
				// text are not resolved.
				m_currentDocument.XmlResolver = null;
				try 
				{ 
					m_currentDocument.LoadXml(xml); 
				} 
				catch (XmlException) 
				{
					// Unparsable text falls back to an empty root. Because the bad text is still
					// cached below, later calls return this empty document without reparsing until
					// the comment changes.
					m_currentDocument.LoadXml("<doc/>"); 
				} 
			} 
			// The old wrappers are marked deleted before the list is replaced, because FixTagsList
			// drops this class's only reference to them.
			FixTagsPath(); 
			FixTagsList(); 
			this.m_cachedXMLText = xml; 
			return m_currentDocument;
		}
    } 
	 
    private void FixTagsPath() 
    { 
      foreach(XmlTag tag in m_tags) 
        tag.MarkDeleted();
    } 
  
    private void FixTagsList() 
    { 
      // ChildNodes includes every node type, so text or comment nodes directly under the root also
      // become XmlTag entries.
      XmlNodeList list = m_currentDocument.DocumentElement.ChildNodes; 
      m_tags = new ArrayList(); 
      foreach(XmlNode node in list)  
      { 
        XmlTag newtag = new XmlTag(this, node); 
        m_tags.Add(newtag);
      } 
    } 
	 
    /// <summary>
    /// Only the list entry is removed; the XML node and the saved comment text stay unchanged.
    /// </summary>
    internal void RemoveTag(XmlTag tag) 
    { 
      m_tags.Remove(tag); 
    } 
	 
    /// <summary>
    /// Needs m_currentDocument to have been built by GetDocument. The cache is set from the text
    /// read back after writing, so an unchanged comment hits the cache on the next lookup.
    /// </summary>
    internal void SaveDocument() 
    { 
      System.IO.StringWriter writer = new System.IO.StringWriter(); 
      XmlTextWriter xmlWriter = new XmlTextWriter(writer); 
      xmlWriter.Formatting = System.Xml.Formatting.Indented; 
      m_currentDocument.WriteTo(xmlWriter);
      TagsText = writer.ToString();
      m_cachedXMLText = this.TagsText; 
    } 

	/// <summary>
	/// Each access creates a field writer for the element's language and goes straight to the code
	/// element; nothing is cached at this level.
	/// </summary>
	private string TagsText
	{
		get
		{
			return LanguageFactory.CreateFieldWriter(((ClsObject) m_element).AsObject().Language)
				.GetDocComent(((ClsObject) m_element).GetCodeElement());
		}
		set
		{
			LanguageFactory.CreateFieldWriter(((ClsObject) m_element).AsObject().Language)
				.SetDocComent(((ClsObject) m_element).GetCodeElement(), value);
		}
	}

	/// <summary>
	/// Casting to the interface lets this class call its own explicit interface implementations.
	/// </summary>
	private SciContainer GetContainer() 
    { 
      return (SciContainer) this ; 
    } 
	 
    com.tormera.openapi.sci.@enum.SciTagEnumeration 
		com.tormera.openapi.sci.SciTagList.tags() { 
		return new SciTagEnumerationAdapter( ((SciTagList) this).Tags()); 
    } 
 
    com.tormera.openapi.sci.@enum.SciTagEnumeration 
	com.tormera.openapi.sci.SciTagList.tags(string name) { 
		return new SciTagEnumerationAdapter( ((SciTagList) this).Tags(name)); 
    } 

    com.tormera.openapi.sci.SciTag com.tormera.openapi.sci.SciTagList.getTag(string name) { 
      return (com.tormera.openapi.sci.SciTag) ((SciTagList) this).GetTag(name); 
    } 
 
    string com.tormera.openapi.sci.SciTagList.getTagValue(string name) { 
      return ((SciTagList) this).GetTagValue(name); 
    } 
 
    void com.tormera.openapi.sci.SciTagList.setTagValue(string name, string value) { 
      ((SciTagList) this).SetTagValue(name, value); 
    } 
 
	bool com.tormera.openapi.sci.SciTagList.canSetTagValue(string name , string value) 
	{ 
		return ((SciTagList) this).CanSetTagValue(name, value);
	}
  
    string com.tormera.openapi.sci.SciTagList.getText() { 
      return ((SciTagList) this).Text; 
    } 
  
    /// <summary>
    /// Both arguments are cast to SciObject, so an object that does not implement it throws
    /// InvalidCastException.
    /// </summary>
    com.tormera.openapi.sci.SciObject 
		com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject 
																			 @object, com.tormera.openapi.sci.SciObject anchor, 
																			 bool before) { 
      return (com.tormera.openapi.sci.SciObject) this.GetContainer().Paste((SciObject) @object, (SciObject) anchor, before); 
    } 
 
bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject 
																		@object, 
																		com.tormera.openapi.sci.SciObject anchor, 
																		bool before) { 
		
	  	return this.GetContainer().CanPaste((SciObject) @object, (SciObject) anchor, before);
 
    } 
 
    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects() { 
      return new SciObjectEnumerationAdapter(this.GetContainer().Objects); 
    } 
}
