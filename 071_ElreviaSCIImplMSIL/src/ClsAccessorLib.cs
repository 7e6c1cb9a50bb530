/*
 * Models one accessor method of a property or event (get, set, add or remove) as a read-only SCI
 * routine. The accessor kind, the owning compound member and the names are fixed at construction.
 * Scope, type and the like are read through the owning member. Setters and event accessors expose
 * a synthetic "value" parameter built on demand. A second set of Java-style interface methods
 * wraps the .NET-style members: each casts its arguments and results between the two interface
 * families and calls through self-typed helper properties.
 */
namespace Elrevia.SCI.Impl.MSIL
{
using System;
using System.Reflection;
using Elrevia.SCI;

[Serializable]
internal class ClsAccessorLib : ClsElementLib, Elrevia.SCI.SciAccessor, com.elrevia.tg.sci.SciAccessor
{
	private SciElementKind _kind;
	private SciCompoundMember _containingMember;
	private readonly string qualifiedName;
	private readonly string name;

	/// <summary>
	/// The kind is supplied by the caller, such as the event member, which passes Event_Add or
	/// Event_Remove. It is not worked out from the MethodInfo.
	/// </summary>
	public ClsAccessorLib(ClsObjectLibSite site, SciCompoundMember containingMember, SciElementKind kind, MethodInfo mi)
		: base(site)
	{
		_containingMember = containingMember;
		_kind = kind;
        // The display name has '+' replaced by '.'. The qualified name below appends the raw
        // mi.Name instead.
        name = mi.Name.Replace("+", ".");
		// Requires containingMember to implement SciElement; otherwise the cast throws
		// InvalidCastException.
		qualifiedName = ((SciElement) _containingMember).QualifiedName + "." + mi.Name;
	}
    
    /// <summary>
    /// Returns this typed as the interface, so that explicitly implemented members can be called
    /// from inside the class and from FakeParameter.
    /// </summary>
    protected SciAccessor AsSciAccessor
    {
        get
        {
            return this;
        }
    }

    protected SciRoutine AsSciRoutine
    {
        get
        {
            return this;
        }
    }

    #region SciAccessor Members

    /// <summary>
    /// Only Property_Set, Event_Add and Event_Remove have a parameter. Getters and any other kind
    /// get null. A new FakeParameter is created on every read, so two reads never return the same
    /// instance.
    /// </summary>
    SciParameter SciAccessor.Parameter
    {
        get
        {
            switch (Kind)
            {
                case SciElementKind.Property_Set:
                case SciElementKind.Event_Add:
                case SciElementKind.Event_Remove:
                    return new FakeParameter(this);
                default:
                    return null;
            }
        }
    }

    SciCompoundMember SciAccessor.ContainingMember
    {
        get
        {
            return _containingMember;
        }
    }

    #endregion

    #region SciRoutine Members

    bool SciRoutine.CanSetBody(SciCodeBlock value)
    {
        return false;
    }

    /// <summary>
    /// No body is exposed and assignments are ignored, matching CanSetBody's constant false.
    /// </summary>
    SciCodeBlock SciRoutine.Body
    {
        get
        {
            return null;
        }
        set
        {
        }
    }

    #endregion

    SciScope SciObject.ContainingScope
    {
        get
        {
            // Scope comes from the containing member; without one, the accessor has no scope.
            if (_containingMember == null)
                return null;
            return ((SciObject) _containingMember).ContainingScope;
        }
    }

    public override string Name
    {
        get
        {
            return name;
        }
        // Renaming is ignored; the name set in the constructor always stands.
        set
        {
        }
    }

    public override SciElementKind Kind
    {
        get
        {
            return _kind;
        }
    }

    public override string GetQualifiedName()
    {
        return qualifiedName;
    }

    SciProperties SciElement.SciProperties
    {
        get
        {
            // A new empty properties object is returned on each read.
            return new SourcePropertiesEmpty();
        }
    }

#region SciAccessor Members
/// <summary>
/// The Java-style calls below cast the .NET results to the com.elrevia.tg.sci types. This only
/// works if the returned objects implement both families; otherwise the cast throws
/// InvalidCastException.
/// </summary>
com.elrevia.tg.sci.SciCompoundMember com.elrevia.tg.sci.SciAccessor.getContainingMember()
{
	return (com.elrevia.tg.sci.SciCompoundMember)AsSciAccessor.ContainingMember;
}
com.elrevia.tg.sci.SciParameter com.elrevia.tg.sci.SciAccessor.getParameter()
{
	return (com.elrevia.tg.sci.SciParameter)AsSciAccessor.Parameter;
}
#endregion
#region SciRoutine Members
com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody()
{
	return (com.elrevia.tg.sci.SciCodeBlock)AsSciRoutine.Body;
}
void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body)
{
	// Goes through the .NET Body setter, which ignores the value.
	AsSciRoutine.Body = (Elrevia.SCI.SciCodeBlock)body;
}
bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock block)
{
	return AsSciRoutine.CanSetBody((Elrevia.SCI.SciCodeBlock)block);
}
#endregion

    /// <summary>
    /// Stands in for the implicit "value" parameter of a setter or an event add/remove accessor. It
    /// has a fixed name, no source text or position, and refuses every edit. Its type, scope, file,
    /// project and language are all taken from the owning accessor or its member.
    /// </summary>
    private class FakeParameter : SciParameter, com.elrevia.tg.sci.SciParameter
    {
        private readonly ClsAccessorLib owner;

        internal FakeParameter(ClsAccessorLib owner)
        {
            this.owner = owner;
        }

        SciObject SciParameter.Owner
        {
            get { return owner; }
        }

        #region SciVariable Members

        bool SciVariable.CanSetInitialValue(SciExpression expression)
        {
            return false;
        }

        bool SciVariable.CanSetType(SciType type)
        {
            return false;
        }

        SciExpression SciVariable.InitialValue
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        SciType SciVariable.Type
        {
            get
            {
                // The parameter's type is the containing member's type, for example the property
                // type, or the event's handler type as built by the event member.
                return owner.AsSciAccessor.ContainingMember.Type;
            }
            set
            {
            }
        }

        #endregion

        #region SciElement Members

        SciElementKind Elrevia.SCI.SciElement.Kind
        {
            get
            {
                return SciElementKind.Parameter;
            }
        }

        SciElement Elrevia.SCI.SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
        {
            return null;
        }

        SciTagList SciElement.TagList
        {
            get 
            {
                return null;
            }
        }

        SciProperties SciElement.SciProperties
        {
            get
            {
                return null;
            }
        }

        long SciElement.TimeStamp
        {
            get
            {
                return 0;
            }
        }

        string SciElement.Name
        {
            get 
            {
                // Both Name and QualifiedName return the bare "value", with no owner prefix.
                return "value";
            }
            set 
            {
            }
        }

        bool SciElement.Deleted
        {
            get
            {
                return false;
            }
        }

        string SciElement.DeclarationText
        {
            get 
            {
                return null;
            }
        }

        bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
        {
            return false;
        }

        string SciElement.QualifiedName
        {
            get 
            {
                return "value";
            }
        }

        bool SciElement.CanSetName(string name)
        {
            return false;
        }

        void SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, bool inDelarationsOnly)
        {
            // nothing to do
        }

        void SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement)
        {
            // no references
        }

        void SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
        {
            // no references
        }

        bool SciElement.IsPersistent
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region SciObject Members

        bool SciObject.ReadOnly
        {
            get
            {
                return true;
            }
        }

        Elrevia.SCI.SciTextPositions SciObject.Positions
        {
            get 
            {
                // A new empty positions object on each read, since the parameter has no source
                // text.
                Elrevia.SCI.SciTextPositions sciTextPositions = new Elrevia.SCI.SciTextPositions();
                return sciTextPositions;
            }
        }

        SciObject SciObject.Copy()
        {
            return null;
        }

        SciScope SciObject.ContainingScope
        {
            get 
            {
                // Scope and file are those of the owning accessor, which in turn reads its scope
                // from the containing member.
                return owner.AsSciAccessor.ContainingScope;
            }
        }

        SciFile SciObject.ContainingFile
        {
            get 
            {
                return owner.AsSciAccessor.ContainingFile;
            }
        }

        bool SciObject.CanReplace(SciObject newObj)
        {
            return false;
        }

        bool SciObject.CanDelete()
        {
            return false;
        }

        SciObject SciObject.Replace(SciObject newObj)
        {
            return null;
        }

        SciObject SciObject.Cut()
        {
            return null;
        }

        void SciObject.Delete()
        {}

        bool SciObject.CanCut()
        {
            return false;
        }

        SciUserData SciObject.UserData
        {
            get 
            {
                // A new UserData is built on each read; nothing is stored in the parameter itself.
                return new UserData();
            }
        }

        SciProject SciObject.Project
        {
            get
            {
                return owner.AsSciAccessor.Project;
            }
        }

        string SciObject.GetText()
        {
            return null;
        }

        string SciObject.Language
        {
            get
            {
                return owner.AsSciAccessor.Language;
            }
        }

        #endregion

#region SciParameter Members
/// <summary>
/// Self-typed helpers that let the Java-style methods reach this class's explicit .NET members.
/// </summary>
private Elrevia.SCI.SciParameter AsSciParameter
{
	get
	{
		return this;
	}
}
private Elrevia.SCI.SciVariable AsSciVariable
{
	get
	{
		return this;
	}
}
private Elrevia.SCI.SciElement AsSciElement
{
	get
	{
		return this;
	}
}
private Elrevia.SCI.SciObject AsSciObject
{
	get
	{
		return this;
	}
}
bool com.elrevia.tg.sci.SciObject.isReadOnly()
{
	return AsSciObject.ReadOnly;
}
com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
{
	return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
}
com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
{
	return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
}
object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
{
	return AsSciObject.UserData[key];
}
com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
{
	return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((Elrevia.SCI.SciObject)newObject);
}
com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
{
	return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
}
bool com.elrevia.tg.sci.SciObject.canDelete()
{
	return AsSciObject.CanDelete();
}
void com.elrevia.tg.sci.SciObject.delete()
{
	AsSciObject.Delete();
}
void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
{
	// Writes into the UserData returned by the property, which here is a new instance on each
	// read.
	AsSciObject.UserData[key] = value;
}
bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
{
	return AsSciObject.CanReplace((Elrevia.SCI.SciObject)newObject);
}
com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
{
	return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
}
bool com.elrevia.tg.sci.SciObject.canCut()
{
	return AsSciObject.CanCut();
}
com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
{
	// Positions are wrapped in a JTextPositions rather than cast, because the .NET positions
	// object is created here directly.
	return new JTextPositions(AsSciObject.Positions);
}
com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
{
	return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
}
string com.elrevia.tg.sci.SciObject.getText()
{
	return AsSciObject.GetText();
}
string com.elrevia.tg.sci.SciObject.getLanguage()
{
	return AsSciObject.Language;
}
bool com.elrevia.tg.sci.SciElement.isDeleted()
{
	return AsSciElement.Deleted;
}
/// <summary>
/// SciProperties is null for this parameter, so this indexer assignment has no object to write to.
/// </summary>
void com.elrevia.tg.sci.SciElement.setProperty(int property, bool value)
{
	AsSciElement.SciProperties[(Elrevia.SCI.SciProperty) property] = value;
}
string com.elrevia.tg.sci.SciElement.getName()
{
	return AsSciElement.Name;
}
long  com.elrevia.tg.sci.SciElement.getTimeStamp()
{
	return AsSciElement.TimeStamp;
}
bool com.elrevia.tg.sci.SciElement.isPropertyWritable(int property)
{
	// This parameter's SciProperties is null, so the null guard makes isPropertyWritable,
	// hasProperty, isPropertyReadable and canSetProperty all return false.
	return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Writable((Elrevia.SCI.SciProperty) property);
}
bool com.elrevia.tg.sci.SciElement.hasProperty(int property)
{
	return AsSciElement.SciProperties != null && AsSciElement.SciProperties[(Elrevia.SCI.SciProperty) property];
}
void com.elrevia.tg.sci.SciElement.setName(string name)
{
	AsSciElement.Name = name;
}
bool com.elrevia.tg.sci.SciElement.canSetName(string name)
{
	return AsSciElement.CanSetName(name);
}
bool com.elrevia.tg.sci.SciElement.isPropertyReadable(int property)
{
	return AsSciElement.SciProperties != null && AsSciElement.SciProperties.Readable((Elrevia.SCI.SciProperty) property);
}
int com.elrevia.tg.sci.SciElement.getKind()
{
	// The enum is cast to int, which assumes the Java-side kind codes share SciElementKind's
	// numeric values.
	return (int) AsSciElement.Kind;
}
com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList()
{
	return (com.elrevia.tg.sci.SciTagList)AsSciElement.TagList;
}
string com.elrevia.tg.sci.SciElement.getQualifiedName()
{
	return AsSciElement.QualifiedName;
}
string com.elrevia.tg.sci.SciElement.getDeclarationText()
{
	return AsSciElement.DeclarationText;
}
bool com.elrevia.tg.sci.SciElement.canSetProperty(int property, bool value)
{
	return AsSciElement.SciProperties != null && AsSciElement.SciProperties.CanSet((Elrevia.SCI.SciProperty) property, value);
}
void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
{
	// The Java visitor is adapted through ReferenceVisitorProxy so that the .NET VisitReferences
	// overloads can take it. All three overloads do nothing for this parameter.
	Elrevia.SCI.SciReferenceVisitor newVisitor = new ReferenceVisitorProxy(visitor).ReferenceVisitor;

	AsSciElement.VisitReferences(newVisitor, inDeclarationsOnly);
}
void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
{
	Elrevia.SCI.SciReferenceVisitor newVisitor = new ReferenceVisitorProxy(visitor).ReferenceVisitor;

	AsSciElement.VisitReferences(newVisitor, (Elrevia.SCI.SciElement)referencedElement);
}
void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
{
	Elrevia.SCI.SciReferenceVisitor newVisitor = new ReferenceVisitorProxy(visitor).ReferenceVisitor;

	AsSciElement.VisitReferences(newVisitor);
}
/// <summary>
/// No modifiers, no renaming and no visitor dispatch are offered for the synthetic parameter.
/// </summary>
int[] com.elrevia.tg.sci.SciElement.getModifiers(bool declaredOnly)
{
	return null;
}
bool com.elrevia.tg.sci.SciElement.canChangeName()
{
	return false;
}
object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor)
{
	return null;
}
bool com.elrevia.tg.sci.SciElement.isPersistent()
{
	return AsSciElement.IsPersistent;
}
com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParameter.getOwner()
{
	return (com.elrevia.tg.sci.SciObject)AsSciParameter.Owner;
}

#endregion
#region SciVariable Members
/// <summary>
/// Returns the containing member's type, via the SciVariable.Type getter above.
/// </summary>
com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType()
{
	return (com.elrevia.tg.sci.SciType)AsSciVariable.Type;
}
void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type)
{
	AsSciVariable.Type = (Elrevia.SCI.SciType)type;
}
bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type)
{
	return AsSciVariable.CanSetType((Elrevia.SCI.SciType)type);
}
com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue()
{
	return (com.elrevia.tg.sci.SciExpression)AsSciVariable.InitialValue;
}
void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr)
{
	AsSciVariable.InitialValue = (Elrevia.SCI.SciExpression)expr;
}
bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr)
{
	return AsSciVariable.CanSetInitialValue((Elrevia.SCI.SciExpression)expr);
}
#endregion
    }
}
}
