/*
 * Presents an accessor's implicit parameter, named "value", as a read-only parameter element under
 * two interface families, Elrevia.SCI and com.tormera.openapi.sci. The Elrevia.SCI members hold
 * the behaviour. Identity answers are constants, and every edit request is refused or ignored.
 * Location, scope, file, project and language are read from the wrapped accessor. The com.tormera
 * methods hold no logic of their own: each reaches the matching Elrevia.SCI member through a
 * private helper that returns this typed as one interface.
 */
using Elrevia.SCI;
using Elrevia.SCI.VS;

using System;

/// <summary>
/// Every interface member is implemented explicitly, so none of them can be called on an
/// AccessorVariable reference without first casting to one of the interfaces.
/// </summary>
internal class
	AccessorVariable: Elrevia.SCI.SciParameter,
		com.tormera.openapi.sci.SciParameter

{
	/// <summary>
	/// Owning accessor. Owner, Positions, ContainingScope, ContainingFile, Project and Language all
	/// read it, and the constructor does not check it, so a null accessor makes each of those throw
	/// when read.
	/// </summary>
	private ClsAccessor accessor;
	private ClsUserData userData;
	internal AccessorVariable(Elrevia.SCI.VS.ClsAccessor accessor)
	{
		this.accessor = accessor;
	}

#region Elrevia.SCI.SciParameter properties

	/// <summary>
	/// Returns this typed as the Elrevia.SCI parameter interface, because its explicitly
	/// implemented members cannot be called through the class type; getOwner uses it.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	private SciParameter AsParameter()
	{
		return this;
	}

	/// <summary>
	/// The owner is the wrapped accessor itself, not the member that contains the accessor.
	/// </summary>
	SciObject Elrevia.SCI.SciParameter.Owner
	{
		get
		{
			return this.accessor;
		}
	}

#endregion

#region Elrevia.SCI.SciVariable properties

	[System.Runtime.CompilerServices.SpecialName]
	private SciVariable AsVariable()
	{
		return this;
	}

	bool Elrevia.SCI.SciVariable.CanSetInitialValue(Elrevia.SCI.SciExpression expression)
	{
		return false;
	}

	bool Elrevia.SCI.SciVariable.CanSetType(Elrevia.SCI.SciType type)
	{
		return false;
	}

	/// <summary>
	/// The setter discards its argument and the getter always returns null, so setInitialValue has
	/// no visible effect.
	/// </summary>
	Elrevia.SCI.SciExpression Elrevia.SCI.SciVariable.InitialValue
	{
		set
		{
		}
		get
		{
			return null;
		}
	}

	Elrevia.SCI.SciType Elrevia.SCI.SciVariable.Type
	{
		set
		{
		}
		get
		{
			// Language comes from the accessor. For a "vbnet" accessor, each read builds a new
			// TypeAsClauseReference over this object, so two reads never return the same instance.
			// For any other language, the type is the one declared on the accessor's containing
			// member.
			if ("vbnet".Equals(this.AsObject().Language))
			{
				return new global::TypeAsClauseReference(this);
			}
			return ((SciAccessor) accessor).ContainingMember.Type;
		}
	}

#endregion

#region Elrevia.SCI.SciElement properties

	[System.Runtime.CompilerServices.SpecialName]
	private SciElement AsElement()
	{
		return this;
	}

	Elrevia.SCI.SciElementKind Elrevia.SCI.SciElement.Kind
	{
		get
		{
			return SciElementKind.Parameter;
		}
	}

	Elrevia.SCI.SciTagList Elrevia.SCI.SciElement.TagList
	{
		get
		{
			return null;
		}
	}

	Elrevia.SCI.SciProperties Elrevia.SCI.SciElement.SciProperties
	{
		get
		{
			return null;
		}
	}

	long Elrevia.SCI.SciElement.TimeStamp
	{
		get
		{
			return 0;
		}
	}

	/// <summary>
	/// The name is fixed at "value": the setter drops its argument, and CanSetName and
	/// canChangeName both return false.
	/// </summary>
	string Elrevia.SCI.SciElement.Name
	{
		set
		{
		}
		get
		{
			return "value";
		}
	}

	/// <summary>
	/// The accessor's implicit value parameter is not kept in the model's store.
	/// </summary>
	bool Elrevia.SCI.SciElement.IsPersistent
	{
		get { return false; }
	}
	bool Elrevia.SCI.SciElement.Deleted
	{
		get
		{
			return false;
		}
	}

	string Elrevia.SCI.SciElement.DeclarationText
	{
		get
		{
			return null;
		}
	}

	string Elrevia.SCI.SciElement.QualifiedName
	{
		get
		{
			return null;
		}
	}

#endregion

#region Elrevia.SCI.SciElement methods

	bool Elrevia.SCI.SciElement.CanSetName(string name)
	{
		return false;
	}

	/// <summary>
	/// The three VisitReferences overloads do nothing, so any visitor passed here, or through the
	/// com.tormera visitReferences methods, receives no callbacks from this object.
	/// </summary>
	void Elrevia.SCI.SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
	{
	}

	void Elrevia.SCI.SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
	{
	}

	void Elrevia.SCI.SciElement.VisitReferences(SciReferenceVisitor visitor)
	{
	}

	bool Elrevia.SCI.SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
	{
		return false;
	}

	SciElement Elrevia.SCI.SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
	{
		return null;
	}

#endregion

#region Elrevia.SCI.SciObject properties

	[System.Runtime.CompilerServices.SpecialName]
	private SciObject AsObject()
	{
		return this;
	}

	/// <summary>
	/// Always true, which matches the false answer from every Can* query in this class.
	/// </summary>
	bool Elrevia.SCI.SciObject.ReadOnly
	{
		get
		{
			return true;
		}
	}

	Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions
	{
		get
		{
			// The parameter has no text of its own (GetText returns null), so it reports the
			// accessor's text positions, read through the accessor's ClsObject view.
			return ((ClsObject) this.accessor).AsObject().Positions;
		}
	}

#endregion

#region Elrevia.SCI.SciObject methods

	/// <summary>
	/// Copy, Cut, Replace and MoveTo return null and Delete does nothing, so structural edits leave
	/// this object unchanged; a null result means nothing was done.
	/// </summary>
	Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Copy()
	{
		return null;
	}

	Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope
	{
		get
		{
			return ((Elrevia.SCI.SciObject) this.accessor).ContainingScope;
		}
	}

	Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile
	{
		get
		{
			return ((Elrevia.SCI.SciObject) this.accessor).ContainingFile;
		}
	}

	bool Elrevia.SCI.SciObject.CanReplace(Elrevia.SCI.SciObject newObj)
	{
		return false;
	}

	bool Elrevia.SCI.SciObject.CanDelete()
	{
		return false;
	}

	Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Replace(Elrevia.SCI.SciObject newObj)
	{
		return null;
	}

	Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Cut()
	{
		return null;
	}

	void Elrevia.SCI.SciObject.Delete()
	{
	}

	bool Elrevia.SCI.SciObject.CanCut()
	{
		return false;
	}

	/// <summary>
	/// UserData is created on first access, so getUserProperty and setUserProperty can index it.
	/// </summary>
	Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData
	{
		get
		{
			if (userData == null)
				userData = new ClsUserData();
			return userData;
		}
	}

	Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project
	{
		get
		{
			return ((Elrevia.SCI.SciObject) this.accessor).Project;
		}
	}

	string Elrevia.SCI.SciObject.GetText()
	{
		return null;
	}

	string Elrevia.SCI.SciObject.Language
	{
		get
		{
			return ((Elrevia.SCI.SciObject) this.accessor).Language;
		}
	}

#endregion

	/// <summary>
	/// Each method from here to the end forwards to the Elrevia.SCI member of the same meaning and
	/// casts arguments and results between the two families. A cast of null yields null, and a
	/// non-null object lacking the target interface makes the cast throw InvalidCastException.
	/// </summary>
	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciParameter.getOwner()
	{
		return (com.tormera.openapi.sci.SciObject) this.AsParameter().Owner;
	}

	bool com.tormera.openapi.sci.SciElement.isDeleted()
	{
		return this.AsElement().Deleted;
	}

	void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value)
	{
	}

	string com.tormera.openapi.sci.SciElement.getName()
	{
		return this.AsElement().Name;
	}

	long com.tormera.openapi.sci.SciElement.getTimeStamp()
	{
		return this.AsElement().TimeStamp;
	}

	bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property)
	{
		return false;
	}

	bool com.tormera.openapi.sci.SciElement.hasProperty(int property)
	{
		return false;
	}

	/// <summary>
	/// Forwards to the Name setter, which discards the value, so getName still returns "value"
	/// afterwards.
	/// </summary>
	void com.tormera.openapi.sci.SciElement.setName(string name)
	{
		this.AsElement().Name = name;
	}

	bool com.tormera.openapi.sci.SciElement.canSetName(string name)
	{
		return this.AsElement().CanSetName(name);
	}

	bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property)
	{
		return false;
	}

	/// <summary>
	/// Casts the enum to int, giving the numeric code of SciElementKind.Parameter.
	/// </summary>
	int com.tormera.openapi.sci.SciElement.getKind()
	{
		return (int) this.AsElement().Kind;
	}

	com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList()
	{
		return (com.tormera.openapi.sci.SciTagList) this.AsElement().TagList;
	}

	string com.tormera.openapi.sci.SciElement.getQualifiedName()
	{
		return this.AsElement().QualifiedName;
	}

	string com.tormera.openapi.sci.SciElement.getDeclarationText()
	{
		return this.AsElement().DeclarationText;
	}

	bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value)
	{
		return false;
	}

	void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
	{
		// Each overload wraps the com.tormera visitor in a ReferenceVisitorProxy and passes the
		// proxy's ReferenceVisitor to the Elrevia.SCI overload of the same shape.
		ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
		AsElement().VisitReferences(proxy.ReferenceVisitor, inDeclarationsOnly);
	}

	void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
	{
		ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
		AsElement().VisitReferences(proxy.ReferenceVisitor, (SciElement) referencedElement);
	}

	void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
	{
		ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
		AsElement().VisitReferences(proxy.ReferenceVisitor);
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

	/// <summary>
	/// Returns whatever Type yields, cast to the com.tormera type. setType goes through the Type
	/// setter, which ignores it, and canSetType is false.
	/// </summary>
	com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciVariable.getType()
	{
		return (com.tormera.openapi.sci.SciType) this.AsVariable().Type;
	}

	void com.tormera.openapi.sci.SciVariable.setType(com.tormera.openapi.sci.SciType type)
	{
		this.AsVariable().Type = (SciType) type;
	}

	bool com.tormera.openapi.sci.SciVariable.canSetType(com.tormera.openapi.sci.SciType type)
	{
		return this.AsVariable().CanSetType((SciType) type);
	}

	com.tormera.openapi.sci.SciExpression com.tormera.openapi.sci.SciVariable.getInitialValue()
	{
		return (com.tormera.openapi.sci.SciExpression) this.AsVariable().InitialValue;
	}

	void com.tormera.openapi.sci.SciVariable.setInitialValue(com.tormera.openapi.sci.SciExpression expr)
	{
		this.AsVariable().InitialValue = (SciExpression) expr;
	}

	bool com.tormera.openapi.sci.SciVariable.canSetInitialValue(com.tormera.openapi.sci.SciExpression expr)
	{
		return AsVariable().CanSetInitialValue((SciExpression) expr);
	}

	bool com.tormera.openapi.sci.SciObject.isReadOnly()
	{
		return this.AsObject().ReadOnly;
	}

	com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
	{
		return (com.tormera.openapi.sci.SciProject) this.AsObject().Project;
	}

	com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
	{
		return (com.tormera.openapi.sci.SciFile) this.AsObject().ContainingFile;
	}

	object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
	{
		return this.AsObject().UserData[key];
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
	{
		return (com.tormera.openapi.sci.SciObject) this.AsObject().Replace((SciObject) newObject);
	}

	com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
	{
		return (com.tormera.openapi.sci.SciScope) this.AsObject().ContainingScope;
	}

	bool com.tormera.openapi.sci.SciObject.canDelete()
	{
		return this.AsObject().CanDelete();
	}

	void com.tormera.openapi.sci.SciObject.delete()
	{
		this.AsObject().Delete();
	}

	void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
	{
		this.AsObject().UserData[key] = value;
	}

	bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
	{
		return this.AsObject().CanReplace((SciObject) newObject);
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
	{
		return (com.tormera.openapi.sci.SciObject) this.AsObject().Copy();
	}

	bool com.tormera.openapi.sci.SciObject.canCut()
	{
		return this.AsObject().CanCut();
	}

	com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
	{
		// Unlike the other getters, this result is not a cast. The accessor's Elrevia positions
		// are wrapped in a new JTextPositions on each call.
		return new JTextPositions(this.AsObject().Positions);
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
	{
		return (com.tormera.openapi.sci.SciObject) this.AsObject().Cut();
	}

	string com.tormera.openapi.sci.SciObject.getText()
	{
		return this.AsObject().GetText();
	}

	string com.tormera.openapi.sci.SciObject.getLanguage()
	{
		return this.AsObject().Language;
	}
}
