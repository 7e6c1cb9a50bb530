using Elrevia.SCI;
using Elrevia.SCI.VS;
using Elrevia.SCI.VS.LIB;
using System;
using System.Collections;
using System.Diagnostics;

/// <summary>
/// base implementation class for SciElement
/// </summary>
internal abstract class SciElementBase : SciObjectBase, SciElement, IDeletableQualified, com.tormera.openapi.sci.SciElement
{
    /// <summary>
    /// Qualified name of the element.
    /// </summary>
    public abstract string QualifiedName
    {
        get;
    }

    /// <summary>
    /// Kind of the element.
    /// </summary>
    public abstract SciElementKind Kind
    {
        get;
    }

    /// <summary>
    /// Name of the element.
    /// </summary>
    public abstract string Name
    {
        get;
        set;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="site"><see cref="ILibraryLookup">Site</see></param>
    internal SciElementBase(ILibraryLookup site):base(site)
    {
    }
    /// <summary>
    /// Wrapped library elements are never deleted, so marking one deleted has no effect.
    /// </summary>
    void IDeletableQualified.MarkDeleted()
    {
    }

    /// <summary>
    /// Return empty set.
    /// </summary>
    /// <returns>IEnumerable empty set</returns>
    public new IEnumerable GetSite()
    {
        // This hides SciObjectBase.GetSite() when called through this type or its subclasses; code
        // that needs the lookup casts to SciObjectBase first, as SciClassElement does.
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnEmptyStubEnumerable);
        return StubEmptyEnumerable.GetInstance;
    }

    /// <summary>
	/// Paste object. Not supported.
	/// </summary>
	/// <param name="obj">An object to paste.</param>
	/// <param name="anchor">An object, which will be replaced by "obj".</param>
	/// <param name="before">Paste before of the anchor or not?</param>
	/// <returns>Pasted object.</returns>
	public SciObject Paste(SciObject obj, SciObject anchor, bool before)
	{
        // CanPaste always returns false, so Paste always returns null here.
        if (!this.CanPaste(obj, anchor, before))
        {
            return null;
        }
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnNull);
        return null;
	}
	
    /// <summary>
    /// Checks the ability of the object to paste another object. Not supported.
    /// </summary>
    /// <param name="obj">The object to paste</param>
    /// <param name="anchor">The object to replaced by paste</param>
    /// <param name="before">Paste before or after the anchor object</param>
    /// <returns>Always false.</returns>
    public bool CanPaste(SciObject obj, SciObject anchor, bool before)
    {
        return false;
    }

    /// <summary>
    /// Qualified name of the element. 
    /// The Qualified Name is the name of the element, prefixed by the name spaces
    /// containing the element.
    /// </summary>
    /// <value>For instance, "javax.util.Vector" for class "Vector".</value>
    string SciElement.QualifiedName
    {
        get
        {
            return this.QualifiedName;
        }
    }

    /// <summary>
    /// Tags of an element.
    /// </summary>
    /// <value>Returns set of JavaDoc tags for this element.</value>
    SciTagList SciElement.TagList
    {
        get
        {
            // A new, separate tag list is built on every access; nothing written to it is kept
            // between calls.
            return new ClsTagListLib();
        }
    }

    /// <summary>
    /// Returns additional document element's properties. Not supported.
    /// </summary>
    SciProperties SciElement.SciProperties
    {
        get
        {
            // Subclasses that can describe properties reimplement this; SciClassElement returns a
            // PropertyBag.
            ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnNull);
            return null;
        }
    }

    /// <summary>
    /// Gets the text of the element including comments. Not supported.
    /// </summary>
    /// <value>Typically the part of the file that contains this element declaration. </value>
    string SciElement.DeclarationText
    {
        get
        {
            ContractChecks.HandleImplState(ImplState.NotSupported, ImplAction.ReturnNull);
            return null;
        }
    }

    bool SciElement.IsPersistent
    {
        get
        {
            return true;
        }
    }
    /// <summary>
    /// Is this element deleted? 
    /// </summary>
    /// <value>Is alway false.</value>
    bool SciElement.Deleted
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Get timestamp of the element
    /// </summary>
    /// <value>Always returns 0.</value>
    long SciElement.TimeStamp
    {
        get
        {
            ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnNull);
            return 0L;
        }
    }

    /// <summary>
    /// Visit all references to an element  including comments. Not supported.
    /// </summary>
    /// <param name="visitor">Visitor used to process results of the search.</param>
    void SciElement.VisitReferences(SciReferenceVisitor visitor)
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    /// <summary>
    /// Overload of method "VisitReferences". Not supported.
    /// </summary>
    /// <param name="visitor">Visitor used to process results of the search.</param>
    /// <param name="referencedElement"> An expected to be referenced declaration. </param>
    void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    /// <summary>
    /// Overload of method "GetReferences" for search in declarations only. Not supported. 
    /// </summary>
    /// <param name="visitor">Th visitor used to process the results of the search.</param>
    /// <param name="inDelarationsOnly">Whether to look for declarations only. 
    /// In this case, the method is not implemented.</param>
    void SciElement.VisitReferences(SciReferenceVisitor visitor,bool inDelarationsOnly)
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    /// <summary>
    /// Check if this element can be renamed to another name. 
    /// </summary>
    /// <param name="name">Name where it is necessary to rename.</param>
    /// <returns>Returns always false.</returns>
    bool SciElement.CanSetName(string name)
    {
        return false;
    }

    /// <summary>
    /// Check if this element can be moved to another container. 
    /// </summary>
    /// <param name="targetContainer">Target container.</param>
    /// <param name="anchor">Object-anchor.</param>
    /// <param name="before">Location before or after anchor.</param>
    /// <returns>Returns always false.</returns>
    bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
    {
        return false;
    }

    /// <summary>
    /// Move this element to another container. 
    /// </summary>
    /// <param name="targetContainer">Target container.</param>
    /// <param name="anchor">Object-anchor.</param>
    /// <param name="before">Location before or after anchor.</param>
    /// <returns>Returns null.</returns>
    SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
    {
        // Moving is refused, matching CanMoveTo, which always returns false.
        return null;
    }

    // implementation of com.tormera.openapi.sci.SciElement interface
    // this should be hide from JavaDoc documentation.
    
    private SciElement _This
    {
        // The cast reaches the explicitly implemented SciElement members, including any that a
        // subclass reimplements, such as SciProperties.
        get
        {
            return (SciElement)this;
        }
    }

    bool com.tormera.openapi.sci.SciElement.isDeleted()
    {
        return _This.Deleted;
    }
    
    void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value)
    {
        // SciProperties is null unless a subclass supplies a property bag, so each property
        // accessor must check for null before using it.
        if (_This.SciProperties == null)
        {
            return;
        }
        // The Java-style integer property code is cast straight to SciProperty, so both sides must
        // number their properties the same way.
        _This.SciProperties[(SciProperty)property] = value;
    }
    
    string com.tormera.openapi.sci.SciElement.getName()
    {
        return _This.Name;
    }
    
    long com.tormera.openapi.sci.SciElement.getTimeStamp()
    {
        return _This.TimeStamp;
    }
    
    bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property)
    {
        if (_This.SciProperties == null)
        {
            return false;
        }
        return _This.SciProperties.Writable((SciProperty)property);
    }

    bool com.tormera.openapi.sci.SciElement.hasProperty(int property)
    {
        if (_This.SciProperties == null)
        {
            return false;
        }
        return _This.SciProperties[(SciProperty)property];
    }

    void com.tormera.openapi.sci.SciElement.setName(string name)
    {
        // The setter is abstract; SciClassElement reports rename as unsupported and ignores the
        // value.
        _This.Name = name;
    }
    
    bool com.tormera.openapi.sci.SciElement.canSetName(string name)
    {
        return _This.CanSetName(name);
    }
    
    bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property)
    {
        if (_This.SciProperties == null)
        {
            return false;
        }
        return _This.SciProperties.Readable((SciProperty)property);
    }
    
    int com.tormera.openapi.sci.SciElement.getKind()
    {
        return (int)_This.Kind;
    }
    
    com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList()
    {
        return (com.tormera.openapi.sci.SciTagList)_This.TagList;
    }
    
    string com.tormera.openapi.sci.SciElement.getQualifiedName()
    {
        return _This.QualifiedName;
    }
    
    string com.tormera.openapi.sci.SciElement.getDeclarationText()
    {
        return _This.DeclarationText;
    }
    
    bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value)
    {
        if (_This.SciProperties == null)
        {
            return false;
        }
        return _This.SciProperties.CanSet((SciProperty)property,value);
    }
    
    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor,bool inDeclarationsOnly)
    {
        // The Java-style visitor is wrapped so the .NET VisitReferences overloads can take it;
        // those overloads do nothing here.
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        _This.VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
    }
    
    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor,com.tormera.openapi.sci.SciElement referencedElement)
    {
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        _This.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
    }
    
    void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
    {
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        _This.VisitReferences(proxy.ReferenceVisitor);
    }
    
    int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly)
    {
        return null;
    }
    
    bool com.tormera.openapi.sci.SciElement.canChangeName()
    {
        return false;
    }

    object com.tormera.openapi.sci.SciElement.accept(com.tormera.openapi.sci.visitor.SciElementVisitor visitor)
    {
        return null;
    }
}
