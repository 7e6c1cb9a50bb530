using Elrevia.SCI;
using Elrevia.SCI.VS;
using Elrevia.SCI.VS.LIB;
using System.Reflection;
using System.Collections;

using System;


/// <summary>
/// base implementation class for SciClass
/// </summary>
internal partial class SciClassElement: SciElementBase,SciClass,SciScope,SciContainer,SciElement,SciObject,com.tormera.openapi.sci.SciClass,com.tormera.openapi.sci.SciScope,com.tormera.openapi.sci.SciContainer,com.tormera.openapi.sci.SciElement,com.tormera.openapi.sci.SciObject
{
	/// <summary>
    /// MSIL type
    /// </summary>
    Type _mReflectedType;
    /// <summary>
    /// Container of class children.
    /// </summary>
    ArrayList _mContainedObjects = null;
    /// <summary>
    /// Container of implemented interfaces.
    /// </summary>
    InheritanceList _mImplements=null;
    /// <summary>
    /// Container of super class.
    /// </summary>
    InheritanceList _mExtends=null;
    /// <summary>
    /// This class may be a child of other class.
    /// </summary>
    SciClassElement _mParent = null;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="site">MSIL reflection site</param>
    /// <param name="t">Type of reflected MSIL class</param>
    /// <param name="outerClass">Parent class. It may be NULL.</param>
    internal SciClassElement(ILibraryLookup site, Type t, SciClassElement outerClass)
        : base(site)
    {
        this._mReflectedType = t;
        this._mParent = outerClass;
    }

    /// <summary>
    /// get children of the class
    /// </summary>
    /// <returns>list of children</returns>
    private ArrayList GetMemberList()
    {
        // Temporary array.
        ArrayList lMSILMemebers = new ArrayList();
        // Container of MSIL members (class children)
        ArrayList objects_source = new ArrayList();
        // DeclaredOnly together with both static and instance, public and non-public, lists every
        // method declared on this type itself, not inherited ones.
        BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly | BindingFlags.Static;
        
        try
        {
            // Each reflection query is guarded on its own, so a type that fails to load one kind
            // of member still shows the other kinds.
            MemberInfo[] methods = _mReflectedType.GetMethods(flags);
            for (int i = 0; i < methods.Length; i++)
            {
                objects_source.Add(methods[i]);
            }
        }
        catch (System.Exception)
        {
        }
        // Constructors are never inherited, so DeclaredOnly is left out for this query only.
        flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
        
        try
        {
            ConstructorInfo[] constructors = _mReflectedType.GetConstructors(flags);
            for (int i = 0; i < constructors.Length; i++)
            {    
                objects_source.Add(constructors[i]);
            }
        }
        catch
        {
        }
        // DeclaredOnly is put back so properties, events, fields and nested types are also limited
        // to this type.
        flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly | BindingFlags.Static;
        try
        {
            MemberInfo[] properties = _mReflectedType.GetProperties(flags);
            for (int i = 0; i < properties.Length; i++)
            {
                objects_source.Add(properties[i]);
            }
        }
        catch
        {
        }
        try
        {
            MemberInfo[] events = _mReflectedType.GetEvents(flags);
            for (int i = 0; i < events.Length; i++)
            {
                objects_source.Add(events[i]);
            }
        }
        catch
        {
        }
        try
        {
            MemberInfo[] fields = _mReflectedType.GetFields(flags);
            for (int i = 0; i < fields.Length; i++)
            {
                objects_source.Add(fields[i]);
            }
        }
        catch
        {
        }
        // wrap MSIL members in SciMembers
        foreach (MemberInfo mi in objects_source)
        {
            // This guards against members that still report another declaring type and would
            // otherwise appear twice or under the wrong class.
            if (mi.DeclaringType != this._mReflectedType)
            {
                continue;
            }
            SciElement member = WrapMember(mi);
            if (member != null)
            {
                lMSILMemebers.Add(member);
            }
        }
        // get nested classes of the class
        Type[] nested;
        try
        {
            nested = this._mReflectedType.GetNestedTypes(flags);
            for (int i = 0; i < nested.Length; i++)
            {
                // The element is created with this class as its parent, so ContainingClass
                // resolves without another lookup.
                SciElement el = LibraryProjectBase.CreateElement(((SciObjectBase)this).GetSite(), nested[i], this);
                lMSILMemebers.Add(el);
            }
        }
        catch
        {
        }
        return lMSILMemebers;
    }

    /// <summary>
    /// Wrap MSIL member in the SciMember.
    /// </summary>
    /// <param name="a">MSIL member</param>
    /// <returns>SciMember</returns>
    private SciElement WrapMember(MemberInfo a)
    {
        SciElement member = null;
        try
        {
            switch (a.MemberType)
            {
                case MemberTypes.Method:
                    MethodInfo ami = (MethodInfo)a;
                    // Property accessors and event add/remove methods have IsSpecialName set; they
                    // are left out because their properties and events are wrapped on their own.
                    // Operator overloads are marked special as well and are dropped too.
                    if (!ami.IsSpecialName)
                    {
                        member = new ReflectedMethod(((SciObjectBase)this).GetSite(), this, ami);
                    }
                    // ignore special name (property setter & getter) methods 
                    // using special name attribute
                    break;
                case MemberTypes.Constructor:
                    ConstructorInfo ci = (ConstructorInfo)a;
                    member = new ReflectedMethod(((SciObjectBase)this).GetSite(), this, ci);
                    break;
                case MemberTypes.Field:
                    FieldInfo afi = (FieldInfo)a;
                    member = new FieldMember(((SciObjectBase)this).GetSite(), this, afi);
                    break;
                case MemberTypes.Property:
                    PropertyInfo api = (PropertyInfo)a;
                    // Properties that take parameters are treated as indexers and wrapped
                    // separately from plain properties.
                    if (PropertyMember.HasIndexParameters(api))
                        member = new IndexerMember(((SciObjectBase)this).GetSite(), this, api);
                    else
                    member = new PropertyMember(((SciObjectBase)this).GetSite(), this, api);
                    break;
                case MemberTypes.Event:
                    EventInfo ei = (EventInfo)a;
                    member = new EventMember(((SciObjectBase)this).GetSite(), this, ei);
                    break;
                // Members of other kinds, such as nested types or custom members, are not wrapped;
                // the caller drops the null.
                default:
                    member = null;
                    break;
            }
        }
        catch (System.Exception)
        {
        }
        return member;
    }

    /// <summary>
    /// Find member of the class by member's Qualified Name.
    /// </summary>
    /// <param name="name">Qualified name of the member.</param>
    /// <returns>SciMEmber by Qualified Name. It may be "null" if member does not exist.</returns>
    internal SciMember FindMemberByName(string name)
    {
        foreach (SciMember member in ((SciClass)this).Members)
        {
            // The search is a linear, exact, case-sensitive match against the qualified names of
            // members; the member list is rebuilt on each call.
            if (member.QualifiedName.Equals(name))
            {
                return member;
            }
        }
        return null;
    }

    /// <summary>
    /// get MSIL type.
    /// </summary>
    /// <returns>MSIL type</returns>
    public System.Type GetClrType()
    {
        return _mReflectedType;
    }

    /// <summary>
    /// wrap <see cref="Elrevia.SCI.VS.LIB.TypeKind">TypeKind</see> type to <see cref="Elrevia.SCI.SciElementKind">SciElementKind</see> type
    /// </summary>
    /// <param name="kind"><see cref="Elrevia.SCI.VS.LIB.TypeKind">TypeKind</see> type</param>
    /// <returns><see cref="Elrevia.SCI.SciElementKind">SciElementKind</see> type</returns>
    protected static SciElementKind ToElementKind(TypeKind kind)
    {
        // TypeKind values not covered below fall back to class.
        SciElementKind lKind = SciElementKind.Class;
        TypeKind jd_temp = kind; 
        if (jd_temp == TypeKind.Interface)
        {
            lKind = SciElementKind.Interface;
        }
        else
        if (jd_temp == TypeKind.Enum)
        {
            lKind = SciElementKind.Enum;
        }
        else
        if (jd_temp == TypeKind.Struct)
        {
            lKind = SciElementKind.Struct;
        }
        else
        if (jd_temp == TypeKind.Class)
        {
            lKind = SciElementKind.Class;
        }
        else
        if (jd_temp == TypeKind.Delegate)
        {
            lKind = SciElementKind.Delegate;
        }

        return lKind;
    }

    /// <summary>
    /// Qualified name.
    /// </summary>
    public override string QualifiedName
    {
        get
        {
            // Reflection separates nested types with '+', for example "Ns.Outer+Inner"; this turns
            // it into "Ns.Outer.Inner" to match the dotted qualified names used elsewhere.
            return this._mReflectedType.FullName.Replace('+', '.');
        }
    }
    /// <summary>
    /// Name.
    /// </summary>
    public override string Name
    {
        get
        {
            return this._mReflectedType.Name;
        }
        set
        {
            ContractChecks.HandleImplState(ImplState.NotSupported, ImplAction.DoNothing);
        }
    }
    /// <summary>
    /// Kind.
    /// </summary>
    public override SciElementKind Kind
    {
        get
        {
            // The site decides the kind on every call; nothing is cached, so a site change shows
            // up at once.
            TypeKind lKind = ((SciObjectBase)this).GetSite().ClassifyType(this._mReflectedType);
            return ToElementKind(lKind);
        }
    }

    /// <summary>
    /// Returns additional document element's properties.
    /// </summary>
    /// <value>The read-only props description.</value>
    SciProperties SciElement.SciProperties
    {
        get
        {
            // A new property bag is created on each access, which makes the null checks in
            // SciElementBase pass for classes.
            return new PropertyBag(this);
        }
    }

    /// <summary>
    /// "Move to" not supported.
    /// </summary>
    bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
    {
        return false;
    }

    /// <summary>
    /// "Move to" not supported.
    /// </summary>
    SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
    {
        return null;
    }

    /// <summary>
	/// Namespace containing this element.
	/// </summary>
    SciNamespace SciClass.ContainingNamespace
    {
        get
        {
            // Global-namespace types pass "" here, since Namespace never returns null.
            return ((SciObjectBase)this).GetSite().FindLibNamespace(((SciClass)this).Namespace);
        }
    }

    /// <summary>
    /// Containing class.
    /// </summary>
    /// <value>The containing class or null if it is not a nested class.</value>
    SciClass SciClass.ContainingClass
    {
        get
        {
            try 
            {
                // A parent given at construction is used directly; otherwise the declaring type is
                // looked up once through the site and the result is cached.
                if (_mParent == null)
                {
                    Type outer = this._mReflectedType.DeclaringType;
                    if (outer != null)
                    {
                        QualifiedNamePair qualifiedName = ((SciObjectBase)this).GetSite().QuailifiedNameOf(outer);
                        if (qualifiedName != null)
                        {
                            // The cast assumes the site returns a SciClassElement for library
                            // classes; a failing cast or lookup is caught below and gives null.
                            _mParent = (SciClassElement)((SciObjectBase)this).GetSite().FindLibClass(qualifiedName);
                        }
                    }
                }
                return _mParent;
            }
            catch
            {
                // A failed lookup gives null, which reads to callers as "not nested". The parent
                // stays uncached, so the next access tries again.
                return null;
            }
        }
    }

    /// <summary>
    /// Children of the class, collected on first use.
    /// </summary>
    private IEnumerable ContainedObjects
    {
        get
        {
            // Collected once and kept; later changes to the site or the loaded type are not picked
            // up.
            if (_mContainedObjects == null)
            {
                _mContainedObjects = GetMemberList();
            }
            return _mContainedObjects;
        }
    }

    /// <summary>
    /// Get all children of the class.
    /// </summary>
    IEnumerable SciContainer.Objects
    {
        get
        {
            return ContainedObjects;
        }
    }

    /// <summary>
    /// Get class children.
    /// </summary>
    IEnumerable  SciClass.Members
    {
	    get
	    {
		    ArrayList members = new ArrayList();
		    // Fields, Methods and FindMemberByName all build on this filtered list, so each call
		    // allocates a new list.
		    foreach(SciElement m in ContainedObjects)
		    {
			    if(m is SciMember)
				    members.Add(m);
		    }
		    return members;
	    }
    }
    
    /// <summary>
    /// Get fields of the class.
    /// </summary>
    IEnumerable  SciClass.Fields
    {
	    get
	    {
		    ArrayList fields = new ArrayList();
		    foreach(SciMember m in ((SciClass)this).Members)
		    {
			    if(m is SciField)
				    fields.Add(m);
		    }
		    return fields;
	    }
    }

    /// <summary>
    /// Get methods of the class.
    /// </summary>
    IEnumerable  SciClass.Methods
    {
	    get
	    {
		    ArrayList methods = new ArrayList();
		    foreach(SciMember m in ((SciClass)this).Members)
		    {
			    if(m is SciMethod)
				    methods.Add(m);
		    }
		    return methods;
	    }
    }
    
    /// <summary>
    /// Get children classes.
    /// </summary>
    IEnumerable  SciClass.Classes
    {
	    get
	    {
		    ArrayList members = new ArrayList();
		    foreach(SciObject m in ((SciContainer)this).Objects)
		    {
			    // Nested types are added to the contained objects as SciClass elements, so they
			    // pass this test while members do not.
			    if(m is SciClass)
				    members.Add(m);
		    }
		    return members;
	    }
    }

    /// <summary>
    /// Get super class and implements interfaces.
    /// </summary>
    IEnumerable  SciClass.Inheritances
    {
	    get
	    {
		    ArrayList list = new ArrayList();
		
            // The extends entries come first, then the implements entries; callers see the
            // superclass ahead of the interfaces.
            foreach(SciInheritance o in ((SciClass)this).ExtendsList.Inheritences)
		    {	
			    list.Add((SciInheritance)o);
            }
            foreach (SciInheritance o in ((SciClass)this).ImplementsList.Inheritences)
		    {	
		        list.Add((SciInheritance)o);
	        }
            return list;
        }
    }

    /// <summary>
    /// Interfaces implemented by this class.
    /// </summary>
    SciInheritanceList  SciClass.ImplementsList
    {
	    get
	    {
            // Created lazily and reused; the true flag selects implemented interfaces, false in
            // ExtendsList selects the superclass.
            if (_mImplements == null)
            {
                _mImplements = new InheritanceList(this, true);
            }
            return _mImplements;
        }
    }

    /// <summary>
    /// Super class of this class.
    /// </summary>
    SciInheritanceList  SciClass.ExtendsList
    {
	    get
	    {
            if (_mExtends == null)
            {
                _mExtends = new InheritanceList(this, false);
            }
            return _mExtends;
        }
    }

    /// <summary>
    /// name of the name space
    /// </summary>
    string  SciClass.Namespace
    {
	    get
	    {
            if (_mReflectedType.Namespace != null)
            {
                return _mReflectedType.Namespace;
            }
            // Types in the global namespace have a null Namespace; "" is returned so callers never
            // receive null.
            return "";
        }
    }

    bool SciClass.IsSingleParted
    {
        get { return true; }
    }

    /// <summary>
    /// A reflected class is single parted: callers check IsSingleParted first.
    /// </summary>
    System.Collections.Generic.List<SciClassPart> SciClass.Parts
    {
        get { throw new System.Exception("Class is single parted"); }
    }

    /// <summary>
    /// Enumeration of elements declared in certain containers. Not supported.
    /// </summary>
    IEnumerable  SciScope.DeclaredElements
    {
	    get
	    {
		    ContractChecks.HandleImplState(ImplState.NotImplemented,ImplAction.ReturnEmptyStubEnumerable);
		    return StubEmptyEnumerable.GetInstance;
        }
    }

    /// <summary>
    /// Is scope deleted? Not supported.
    /// </summary>
    /// <value>Returns always false.</value>
    bool SciScope.IsDeleted
    {
	    get
	    {
		    return false;
        }
    }
    
    /// <summary>
	/// Visit all references from the current object. Not supported.
	/// </summary>
	/// <param name="visitor">Search visitor.</param>
    void SciScope.VisitReferences(SciReferenceVisitor visitor)
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    /// <summary>
    /// Override "VisitReferences" - search for certain declarations. Not supported.
    /// </summary>
    /// <param name="vistior">Search visitor.</param>
    /// <param name="referencedElement">Declaration which is the target for reference search.</param>
    void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement)
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    /// <summary>
    /// Visit all expressions of any kind from the current object. Not supported.
    /// </summary>
    /// <param name="visitor">Expression visitor.</param>
    void SciScope.VisitExpressions(SciExpressionVisitor visitor)
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    /// <summary>
    /// Overloaded "visit expressions" - visit expressions of certain types. Not supported.
    /// </summary>
    /// <param name="visitor">Expression visitor.</param>
    /// <param name="expressionKind">Expression kind (like literal ,etc.)</param>
    void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    /// <summary>
    /// Visit all language constructions from current object. Not supported.
    /// </summary>
    /// <param name="visitor">Statement visitor.</param>
    void SciScope.VisitStatements(SciStatementVisitor visitor)
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    /// <summary>
    /// Overloaded "visit statements" - visit statements of certain types. Not supported.
    /// </summary>
    /// <param name="visitor">Statement visitor.</param>
    /// <param name="statementKind">Statement kind (inheritance, member, etc.)</param>
    void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
    {
        ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
    }

    private SciClass _This
    {
        get
        {
            return (SciClass)this;
        }
    }

    private SciScope _This_SciScope
    {
        get
        {
            return (SciScope)this;
        }
    }

    private SciContainer _This_SciContainer
    {
        get
        {
            return (SciContainer)this;
        }
    }

    com.tormera.openapi.sci.@enum.SciInheritanceEnumeration com.tormera.openapi.sci.SciClass.inheritances()
    {
        return new SciInheritanceEnumerationAdapter(_This.Inheritances);
    }
    
    com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciClass.getContainingNamespace()
    {
        return (com.tormera.openapi.sci.SciNamespace)_This.ContainingNamespace;
    }
    
    com.tormera.openapi.sci.@enum.SciAttributeEnumeration com.tormera.openapi.sci.SciClass.attributes()
    {
        // Attributes on the Java-style side are the fields of the class.
        return new SciAttributeEnumerationAdapter(_This.Fields);
    }
    
    com.tormera.openapi.sci.SciInheritanceList com.tormera.openapi.sci.SciClass.getImplementsList()
    {
        return (com.tormera.openapi.sci.SciInheritanceList)_This.ImplementsList;
    }
    
    com.tormera.openapi.sci.SciInheritanceList com.tormera.openapi.sci.SciClass.getExtendsList()
    {
        return (com.tormera.openapi.sci.SciInheritanceList)_This.ExtendsList;
    }
    
    com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciClass.getContainingClass()
    {
        return (com.tormera.openapi.sci.SciClass)_This.ContainingClass;
    }
    
    com.tormera.openapi.sci.@enum.SciClassEnumeration com.tormera.openapi.sci.SciClass.innerClasses()
    {
        return new SciClassEnumerationAdapter(_This.Classes);
    }
    
    com.tormera.openapi.sci.@enum.SciOperationEnumeration com.tormera.openapi.sci.SciClass.operations()
    {
        return new SciOperationEnumerationAdapter(_This.Methods);
    }
    
    com.tormera.openapi.sci.@enum.SciMemberEnumeration com.tormera.openapi.sci.SciClass.members()
    {
        return new SciMemberEnumerationAdapter(_This.Members);
    }
    
    bool com.tormera.openapi.sci.SciScope.isDeleted()
    {
        return _This_SciScope.IsDeleted;
    }

    com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements()
    {
        return new SciElementEnumerationAdapter(_This_SciScope.DeclaredElements);
    }
    
    void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor,com.tormera.openapi.sci.SciElement referencedElement)
    {
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        _This_SciScope.VisitReferences(proxy.ReferenceVisitor,(SciElement)referencedElement);
    }
    
    void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
    {
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        _This_SciScope.VisitReferences(proxy.ReferenceVisitor);
    }
    
    /// <summary>
    /// The .NET-side visitors only report not-implemented; the Java-style ones do nothing at all
    /// and never call through.
    /// </summary>
    void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor,int statementKind)
    {
    }
    
    void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
    {
    }
    
    void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor,int expressionKind)
    {
    }
    
    void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
    {
    }
    
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object,com.tormera.openapi.sci.SciObject anchor,bool before)
    {
        return (com.tormera.openapi.sci.SciObject)_This_SciContainer.Paste((SciObject)@object,(SciObject)anchor,before);
    }
    
    bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object,com.tormera.openapi.sci.SciObject anchor,bool before)
    {
        return _This_SciContainer.CanPaste((SciObject)@object,(SciObject)anchor,before);
    }
    
    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
    {
        return new SciObjectEnumerationAdapter(_This_SciContainer.Objects);
    }
}
