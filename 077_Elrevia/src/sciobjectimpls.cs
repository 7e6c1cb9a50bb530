/*
 * Wraps doc-comment tags, or stands in for them, so that each object serves both the Elrevia.SCI
 * interfaces and the openapi ones. Each class implements the Elrevia.SCI members explicitly, and
 * every openapi method (getName, setValue, paste and so on) casts the object to itself and
 * forwards to those members. XmlTag holds one XmlNode of the XmlDocument owned by a
 * DocCommentTagList. Its setters rewrite that node and then call the parent's SaveDocument, and
 * the Value and FullText setters also call NotifyElementChanged. StubTag is a fixed placeholder
 * that refuses most operations, and EmptyTagContainer is a tag list and container that holds
 * nothing.
 */
using System;
using System.Xml;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.VS;
using openapi = com.tormera.openapi;


/// <summary>
/// The node reference can change, because the Name and FullText setters swap a new element into the
/// tree and repoint the field. An XmlNode taken earlier from GetNode may therefore no longer be in
/// the document.
/// </summary>
internal class XmlTag: SciTag, SciObject, openapi.sci.SciTag, openapi.sci.SciObject
{
    /// <summary>
    /// The wrapped element. It is replaced by the Name and FullText setters and by SetNode.
    /// </summary>
    XmlNode node;
    /// <summary>
    /// Supplies the XmlDocument used to create nodes, persists edits through SaveDocument, raises
    /// NotifyElementChanged and decides CanDelete through IsReadOnly.
    /// </summary>
    DocCommentTagList parent;
    /// <summary>
    /// Starts true, and MarkDeleted clears it for good; after that, PreparedCheck makes every
    /// checked member throw.
    /// </summary>
    bool prepared = true;

    /// <summary>
    /// Casts the object to itself so that the openapi forwarders can reach the explicit SciTag
    /// members.
    /// </summary>
    SciTag Tag => this;

    public XmlTag(DocCommentTagList _parent, XmlNode node)
    {
        parent = _parent;
        this.node = node;
    }

    string SciTag.Name
    {
        get 
        {
            PreparedCheck();
            return node.Name;
        }
        set 
        {
            PreparedCheck();

            // An XmlNode can't be renamed, so the setter builds a fresh element and carries the
            // content and attributes across. The inner XML is captured before the swap and written
            // back into the new element once it sits in the tree.
            var innerXml = node.InnerXml;
            var nextSibling = node.NextSibling;
            var parentNode = node.ParentNode;
            // Creating the element from the parent's document keeps it owned by that document,
            // which ReplaceChild requires.
            var newNode = parent.GetDocument().CreateElement(value);
            if (node.Attributes != null)
                foreach (XmlAttribute attr in node.Attributes)
                    newNode.Attributes.Append((XmlAttribute)attr.Clone());
            // Replacing the node keeps the tag in its place among its siblings. For example,
            // renaming <para a="1">x</para> to remarks gives <remarks a="1">x</remarks> at the
            // same position.
            parentNode.ReplaceChild(newNode, node);
            node = newNode;
            node.InnerXml = innerXml;
            parent.SaveDocument();
        }
    }

    /// <summary>
    /// Accepts only letters and digits, so "see" and "para2" pass while "my-tag" and "a b" fail. An
    /// empty name passes because the loop never runs.
    /// </summary>
    bool SciTag.CanSetName(string name)
    {
        foreach(char c in name)
        {
            if (!char.IsLetterOrDigit(c))
                return false;
        }
        return true;
    }

    string SciTag.Value
    {
        get
        {
            PreparedCheck();
            // InnerXml returns markup as text, so a value holding <c>x</c> comes back with its
            // tags.
            return node.InnerXml;
        }
        set 
        {
            PreparedCheck();
            // Assigning InnerXml parses the value as XML content, so text with a bare '<' or '&'
            // throws XmlException before anything is saved.
            node.InnerXml = value;
            parent.SaveDocument();
            parent.NotifyElementChanged();
        }
    }

    /// <summary>
    /// Uses the same rule as CanSetName: "abc12" passes, while "two words" fails because of its
    /// space.
    /// </summary>
    bool SciTag.CanSetValue(string name)
    {
        foreach(char c in name)
        {
            if (!char.IsLetterOrDigit(c))
                return false;
        }
        return true;
    }
    
    /// <summary>
    /// The whole tag as it stands in the comment, e.g. <c>&lt;see cref="A"/&gt;</c>. Setting it
    /// puts the element that the text holds in the tag's place.
    /// </summary>
    string SciTag.FullText
    {
        get
        {
            PreparedCheck();
            return node.OuterXml;
        }
        set
        {
            PreparedCheck();
            // The fragment is created from the parent's document so that its child can be inserted
            // into the tree directly.
            var fragment = parent.GetDocument().CreateDocumentFragment();
            fragment.InnerXml = value;
            // Only the first parsed node is used, and any nodes after it are dropped along with
            // the fragment.
            var newNode = fragment.FirstChild;
            node.ParentNode.ReplaceChild(newNode, node);
            node = newNode;
            parent.SaveDocument();
            parent.NotifyElementChanged();
        }
    }

    /// <summary>
    /// The text must be one well-formed element.
    /// </summary>
    bool SciTag.CanSetFullText(string value)
    {
        try
        {
            // Parses the text as the setter would. For example, "<see cref="A"/>" gives true,
            // plain "text" yields one text node and so gives false, "<a/><b/>" has two children
            // and gives false, and the malformed "<a>" throws and gives false.
            var fragment = parent.GetDocument().CreateDocumentFragment();
            fragment.InnerXml = value;
            return fragment.ChildNodes.Count == 1 && fragment.FirstChild is XmlElement;
        }
        catch (XmlException)
        {
            return false;
        }
    }

    SciReference SciTag.ValueAsReference
    {
        // Always null, so getValueAsReference also returns null.
        get { return null; }
    }

    string SciObject.Language 
    {
        // Throws NotSupportedException, so getLanguage throws as well.
        get { throw new NotSupportedException(); }
    }
    
    SciProject SciObject.Project 
    {
        get { return null; }
    }
    
    SciFile SciObject.ContainingFile 
    {
        get { return null; }
    }
    
    SciScope SciObject.ContainingScope 
    {
        get { return null; }
    }

    SciTextPositions SciObject.Positions 
    {
        get { return default(SciTextPositions); }
    }

    string SciObject.GetText()
    {
        return null;
    }

    /// <summary>
    /// Always false, whatever the parent reports; CanDelete is the member that consults
    /// parent.IsReadOnly.
    /// </summary>
    bool SciObject.ReadOnly
    {
        get { return false; }
    }
    
    SciUserData SciObject.UserData 
    {
        get { return null; }
    }

    SciObject SciObject.Copy() 
    {
        return null;
    }

    SciObject SciObject.Cut() 
    {
        return null;
    }

    bool SciObject.CanCut() 
    {
        return false;
    }

    /// <summary>
    /// Detaches the node and saves. The field still points at the detached node, and later calls
    /// are refused only once MarkDeleted has been called.
    /// </summary>
    void SciObject.Delete()
    {
        PreparedCheck();

        // This local hides the parent field, so the owner list is reached through this.parent on
        // the next lines.
        XmlNode parent = node.ParentNode;
        parent.RemoveChild(node);
        this.parent.SaveDocument();
    }

    bool SciObject.CanDelete()
    {
        return !parent.IsReadOnly();
    }

    SciObject SciObject.Replace(SciObject newObj) 
    {
        return null;
    }
    
    bool SciObject.CanReplace(SciObject newObj) 
    {
        return false;
    }

    #region internal implementation
    /// <summary>
    /// Every checked member first calls GetDocument and discards its result, then throws a plain
    /// Exception if the tag was marked deleted.
    /// </summary>
    void PreparedCheck()
    {
        parent.GetDocument();
        if (!prepared)
            throw new Exception("operation performed on deleted SciTag");
    }

    /// <summary>
    /// One-way: nothing in this class sets prepared back to true.
    /// </summary>
    internal void MarkDeleted()
    {
        prepared = false;
    }

    internal XmlNode GetNode()
    {
        return node;
    }

    /// <summary>
    /// Repoints the wrapper without checking, saving or notifying.
    /// </summary>
    internal void SetNode(XmlNode node)
    {
        this.node = node;
    }
    
    #endregion

    /// <summary>
    /// Casts the object to itself so that the openapi SciObject forwarders reach the explicit
    /// members.
    /// </summary>
    SciObject _sci_SCI_SciObject_Object => this;

    #region SciTag implementation

    /// <summary>
    /// Because the openapi accessors route through the explicit implementations, the same
    /// PreparedCheck, SaveDocument and NotifyElementChanged calls apply through both APIs.
    /// </summary>
    string openapi.sci.SciTag.getName() => Tag.Name;

    	void openapi.sci.SciTag.setName(string name) => Tag.Name = name;
    	bool openapi.sci.SciTag.canSetName(string name) => Tag.CanSetName(name);

    string openapi.sci.SciTag.getValue() => Tag.Value;

    	void openapi.sci.SciTag.setValue(string value) => Tag.Value = value;
    	bool openapi.sci.SciTag.canSetValue(string value) => Tag.CanSetValue(value);

    openapi.sci.SciReference openapi.sci.SciTag.getValueAsReference() => (openapi.sci.SciReference)Tag.ValueAsReference;

    #endregion
    #region SciObject implementation

    bool openapi.sci.SciObject.isReadOnly() => _sci_SCI_SciObject_Object.ReadOnly;
    /// <summary>
    /// Project, ContainingFile and ContainingScope are null here, so these casts return null.
    /// </summary>
    openapi.sci.SciProject openapi.sci.SciObject.getProject() => (openapi.sci.SciProject)_sci_SCI_SciObject_Object.Project;
    openapi.sci.SciFile openapi.sci.SciObject.getContainingFile() => (openapi.sci.SciFile)_sci_SCI_SciObject_Object.ContainingFile;
    
    object openapi.sci.SciObject.getUserProperty(object key) => _sci_SCI_SciObject_Object.UserData[key];

    openapi.sci.SciObject openapi.sci.SciObject.replace(openapi.sci.SciObject newObject) => (openapi.sci.SciObject)_sci_SCI_SciObject_Object.Replace((SciObject)newObject);
    openapi.sci.SciScope openapi.sci.SciObject.getContainingScope() => (openapi.sci.SciScope)_sci_SCI_SciObject_Object.ContainingScope;
    bool openapi.sci.SciObject.canDelete() => _sci_SCI_SciObject_Object.CanDelete();
    void openapi.sci.SciObject.delete() => _sci_SCI_SciObject_Object.Delete();

    void openapi.sci.SciObject.setUserProperty(object key, object value) => _sci_SCI_SciObject_Object.UserData[key] = value;

    	  bool openapi.sci.SciObject.canReplace(openapi.sci.SciObject newObject) => _sci_SCI_SciObject_Object.CanReplace((SciObject)newObject);
    openapi.sci.SciObject openapi.sci.SciObject.copy() => (openapi.sci.SciObject)_sci_SCI_SciObject_Object.Copy();

    bool openapi.sci.SciObject.canCut() => _sci_SCI_SciObject_Object.CanCut();
    /// <summary>
    /// Wraps Positions, which is the default SciTextPositions here, in a new JTextPositions on each
    /// call.
    /// </summary>
    openapi.sci.SciTextPositions openapi.sci.SciObject.getPositions() => new JTextPositions(_sci_SCI_SciObject_Object.Positions);

    openapi.sci.SciObject openapi.sci.SciObject.cut() => (openapi.sci.SciObject)_sci_SCI_SciObject_Object.Cut();
    string openapi.sci.SciObject.getText() => _sci_SCI_SciObject_Object.GetText();

    string openapi.sci.SciObject.getLanguage() => _sci_SCI_SciObject_Object.Language;

    #endregion
}

/// <summary>
/// Reports the name "property" with an empty Value and FullText and is read-only. Every SciTag Can*
/// check returns false, and most other operations throw NotSupportedException with the same
/// message.
/// </summary>
internal class StubTag: SciTag, SciObject, openapi.sci.SciTag, openapi.sci.SciObject
{
    SciTag Tag => this;

    public StubTag()
    {
    }

    string SciTag.Name
    {
        get { return "property"; }
        // The Name, Value and FullText setters throw whatever the argument, matching the false
        // results of the Can* checks.
        set { throw new NotSupportedException("SciTag should be pasted");}
    }

    bool SciTag.CanSetName(string name)
    {
        return false;
    }

    string SciTag.Value
    {
        get { return ""; }
        set { throw new NotSupportedException("SciTag should be pasted");} 
    }

    bool SciTag.CanSetValue(string value)
    {
        return false;
    }
    
    string SciTag.FullText
    {
        get { return ""; }
        set { throw new NotSupportedException("SciTag should be pasted");}
    }

    bool SciTag.CanSetFullText(string value)
    {
        return false;
    }

    SciReference SciTag.ValueAsReference
    {
        get { throw new NotSupportedException("SciTag should be pasted");} 
    }

    /// <summary>
    /// Language and UserData return null instead of throwing, unlike the other SciObject members.
    /// </summary>
    string SciObject.Language 
    {
        get { return null; }
    }
    
    SciProject SciObject.Project 
    {
        get { throw new NotSupportedException("SciTag should be pasted");} 
    }
    
    SciFile SciObject.ContainingFile 
    {
        get { throw new NotSupportedException("SciTag should be pasted");} 
    }
    
    SciScope SciObject.ContainingScope 
    {
        get { throw new NotSupportedException("SciTag should be pasted");} 
    }

    SciTextPositions SciObject.Positions 
    {
        get { throw new NotSupportedException("SciTag should be pasted");} 
    }

    string SciObject.GetText()
    {
        throw new NotSupportedException("SciTag should be pasted");
    }

    bool SciObject.ReadOnly
    {
        get { return true; }
    }
    
    SciUserData SciObject.UserData 
    {
        get { return null; }
    }

    SciObject SciObject.Copy() 
    {
        throw new NotSupportedException("SciTag should be pasted");
    }

    SciObject SciObject.Cut() 
    {
        throw new NotSupportedException("SciTag should be pasted");
    }

    /// <summary>
    /// Unlike the SciTag Can* checks, the SciObject Can* queries throw, so canCut, canDelete and
    /// canReplace throw through the openapi API too.
    /// </summary>
    bool SciObject.CanCut() 
    {
        throw new NotSupportedException("SciTag should be pasted");
    }

    void SciObject.Delete()
    {
        throw new NotSupportedException("SciTag should be pasted");
    }

    bool SciObject.CanDelete()
    {
        throw new NotSupportedException("SciTag should be pasted");
    }

    SciObject SciObject.Replace(SciObject newObj) 
    {
        throw new NotSupportedException("SciTag should be pasted");
    }
    
    bool SciObject.CanReplace(SciObject newObj) 
    {
        throw new NotSupportedException("SciTag should be pasted");
    }

    /// <summary>
    /// Casts the object to itself so that the openapi SciObject forwarders reach the explicit
    /// members.
    /// </summary>
    SciObject _sci_SCI_SciObject_Object => this;

    #region SciTag implementation

    string openapi.sci.SciTag.getName() => Tag.Name;

    	void openapi.sci.SciTag.setName(string name) => Tag.Name = name;
    	bool openapi.sci.SciTag.canSetName(string name) => Tag.CanSetName(name);

    string openapi.sci.SciTag.getValue() => Tag.Value;

    	void openapi.sci.SciTag.setValue(string value) => Tag.Value = value;
    	bool openapi.sci.SciTag.canSetValue(string value) => Tag.CanSetValue(value);

    openapi.sci.SciReference openapi.sci.SciTag.getValueAsReference() => (openapi.sci.SciReference)Tag.ValueAsReference;

    #endregion
    #region SciObject implementation

    /// <summary>
    /// Returns true, because ReadOnly is hard-coded true.
    /// </summary>
    bool openapi.sci.SciObject.isReadOnly() => _sci_SCI_SciObject_Object.ReadOnly;
    openapi.sci.SciProject openapi.sci.SciObject.getProject() => (openapi.sci.SciProject)_sci_SCI_SciObject_Object.Project;
    openapi.sci.SciFile openapi.sci.SciObject.getContainingFile() => (openapi.sci.SciFile)_sci_SCI_SciObject_Object.ContainingFile;
    
    object openapi.sci.SciObject.getUserProperty(object key) => _sci_SCI_SciObject_Object.UserData[key];

    openapi.sci.SciObject openapi.sci.SciObject.replace(openapi.sci.SciObject newObject) => (openapi.sci.SciObject)_sci_SCI_SciObject_Object.Replace((SciObject)newObject);
    openapi.sci.SciScope openapi.sci.SciObject.getContainingScope() => (openapi.sci.SciScope)_sci_SCI_SciObject_Object.ContainingScope;
    bool openapi.sci.SciObject.canDelete() => _sci_SCI_SciObject_Object.CanDelete();
    void openapi.sci.SciObject.delete() => _sci_SCI_SciObject_Object.Delete();

    void openapi.sci.SciObject.setUserProperty(object key, object value) => _sci_SCI_SciObject_Object.UserData[key] = value;

    	  bool openapi.sci.SciObject.canReplace(openapi.sci.SciObject newObject) => _sci_SCI_SciObject_Object.CanReplace((SciObject)newObject);
    openapi.sci.SciObject openapi.sci.SciObject.copy() => (openapi.sci.SciObject)_sci_SCI_SciObject_Object.Copy();

    bool openapi.sci.SciObject.canCut() => _sci_SCI_SciObject_Object.CanCut();
    /// <summary>
    /// Throws before any JTextPositions is built, because Positions throws.
    /// </summary>
    openapi.sci.SciTextPositions openapi.sci.SciObject.getPositions() => new JTextPositions(_sci_SCI_SciObject_Object.Positions);

    openapi.sci.SciObject openapi.sci.SciObject.cut() => (openapi.sci.SciObject)_sci_SCI_SciObject_Object.Cut();
    string openapi.sci.SciObject.getText() => _sci_SCI_SciObject_Object.GetText();

    string openapi.sci.SciObject.getLanguage() => _sci_SCI_SciObject_Object.Language;

    #endregion
}

/// <summary>
/// Each enumeration comes from the shared StubEmptyEnumerable instance, lookups return null, and
/// edits are refused or ignored.
/// </summary>
internal class EmptyTagContainer: Elrevia.SCI.SciTagList, Elrevia.SCI.SciContainer, openapi.sci.SciTagList, openapi.sci.SciContainer
{
    System.Collections.IEnumerable SciTagList.Tags(string name)
    {
        return StubEmptyEnumerable.GetInstance; 
    }

    System.Collections.IEnumerable SciTagList.Tags()
    {
        return StubEmptyEnumerable.GetInstance; 
    }

    /// <summary>
    /// Always returns false, and SetTagValue below does nothing, so no value is ever stored.
    /// </summary>
    bool SciTagList.CanSetTagValue(string name, string value)
    {
        return false;
    }

    void SciTagList.SetTagValue(string name, string value)
    {
    }

    string SciTagList.GetTagValue(string name)
    {
        return null;
    }

    /// <summary>
    /// Returns an empty string, whereas GetTagValue and GetTag return null.
    /// </summary>
    string SciTagList.Text
    {
        get { return string.Empty; }
    }

    SciTag SciTagList.GetTag(string name)
    {
        return null;
    }

    bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
    {
        return false;
    }

    /// <summary>
    /// Returns null for any object, and CanPaste always reports false.
    /// </summary>
    SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
    {
        return null;
    }
    
    System.Collections.IEnumerable SciContainer.Objects 
    {
        get { return StubEmptyEnumerable.GetInstance; }
    }

    #region SciTagList implementation

    /// <summary>
    /// Casts the object to itself so that the openapi methods reach the explicit SciContainer and
    /// SciTagList members.
    /// </summary>
    SciContainer _sci_SCI_SciContainer_Container => this;

    Elrevia.SCI.SciTagList _sci_SCI_SciTagList_TagList => this;

    /// <summary>
    /// Each call builds a new adapter over the shared empty enumerable, with or without a name
    /// filter.
    /// </summary>
    openapi.sci.@enum.SciTagEnumeration openapi.sci.SciTagList.tags() => new SciTagEnumerationAdapter(_sci_SCI_SciTagList_TagList.Tags());
    openapi.sci.@enum.SciTagEnumeration openapi.sci.SciTagList.tags(string name) => new SciTagEnumerationAdapter(_sci_SCI_SciTagList_TagList.Tags(name));

    openapi.sci.SciTag openapi.sci.SciTagList.getTag(string name) => (openapi.sci.SciTag)_sci_SCI_SciTagList_TagList.GetTag(name);

    string openapi.sci.SciTagList.getTagValue(string name) => _sci_SCI_SciTagList_TagList.GetTagValue(name);

    void openapi.sci.SciTagList.setTagValue(string name, string value) => _sci_SCI_SciTagList_TagList.SetTagValue(name, value);

    bool openapi.sci.SciTagList.canSetTagValue(string name, string value) => _sci_SCI_SciTagList_TagList.CanSetTagValue(name, value);
    string openapi.sci.SciTagList.getText() => _sci_SCI_SciTagList_TagList.Text;

    #endregion
    #region SciContainer implementation

    	/// <summary>
    	/// The arguments are cast to the Elrevia.SCI interfaces before forwarding, and the result
    	/// is always null here.
    	/// </summary>
    	openapi.sci.SciObject openapi.sci.SciContainer.paste(openapi.sci.SciObject @object, openapi.sci.SciObject anchor, bool before) => (openapi.sci.SciObject)_sci_SCI_SciContainer_Container.Paste((SciObject)@object, (SciObject)anchor, before);
    bool openapi.sci.SciContainer.canPaste(openapi.sci.SciObject @object, openapi.sci.SciObject anchor, bool before) => _sci_SCI_SciContainer_Container.CanPaste((SciObject)@object, (SciObject)anchor, before);
    /// <summary>
    /// Wraps the empty Objects enumerable in a new SciObjectEnumerationAdapter on each call.
    /// </summary>
    openapi.sci.@enum.SciObjectEnumeration openapi.sci.SciContainer.objects() => new SciObjectEnumerationAdapter(_sci_SCI_SciContainer_Container.Objects);

    #endregion
}
