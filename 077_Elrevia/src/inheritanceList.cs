/*
 * Exposes a CLR type's inheritance, read through reflection, as editor-model objects that each
 * implement both a managed interface set and a parallel COM-facing set. InheritanceList takes a
 * class element and, once in its constructor, builds either one link to the base class or one link
 * per implemented interface. Each InheritanceLink keeps its owning list and a reflection type. It
 * takes its inheritor, implementation flag, project, language, file, scope and read-only state
 * from that owner chain, and it finds its referenced element by qualified name through the
 * project's library lookup. Every COM-facing member forwards to the matching managed member
 * through a property that returns this as the managed interface. StubLanguageHelper answers nearly
 * every language query with null, false or a default; it does real work only in short class names
 * and presentable names.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.VS;
using Elrevia.SCI.VS.LIB;

/// <summary>
/// Read-only inheritance list for one class element: editing members report that they cannot act,
/// and the stored links are never changed after construction.
/// </summary>
class InheritanceList : SciInheritanceList, SciContainer, com.tormera.openapi.sci.SciInheritanceList, com.tormera.openapi.sci.SciContainer
{
	/// <summary>
	/// Source of the CLR type that CollectInheritances reflects over; each link also hands it back
	/// as its Inheritor.
	/// </summary>
	SciClassElement inheritor;

	/// <summary>
	/// Chooses between listing interfaces (true) and listing the base class (false); links read it
	/// back through IsImplementation.
	/// </summary>
	bool implementation;

	/// <summary>
	/// Assigned only in the constructor, so every later read sees the links collected at that
	/// moment.
	/// </summary>
	ArrayList inheritances = null;

	public InheritanceList(SciClassElement inheritor, bool isImplementation)
	{
		this.inheritor = inheritor;

		this.implementation = isImplementation;

		// Must run after both fields above are set, because CollectInheritances reads inheritor
		// and implementation.
		this.inheritances = CollectInheritances();
	}

	public SciClassElement GetInheritor()
	{
		return inheritor;
	}

	/// <summary>
	/// Builds the link list from reflection. Example: for class Foo : Bar, IDisposable with
	/// implementation false, the list holds one link to Bar; with implementation true it holds one
	/// link per interface that Type.GetInterfaces reports, which includes interfaces inherited
	/// through Bar.
	/// </summary>
	ArrayList CollectInheritances()
	{
		ArrayList ar = new ArrayList();
		System.Type type = inheritor.GetClrType();
		// An interface element always takes the interface branch, whatever the flag, so its links
		// are the interfaces it extends.
		if (implementation || SciElementKind.Interface == inheritor.Kind)
		{
			//get all interface types.
			System.Type[] interfaces = type.GetInterfaces();
			for (int i = 0; i < interfaces.Length; i++)
			{
				ar.Add(new InheritanceLink(this, interfaces[i]));
			}
		}
		else if (type.BaseType != null)
		{
			ar.Add(new InheritanceLink(this, type.BaseType));
		}

		return ar;
	}

	internal bool IsImplementation()
	{
		return implementation;
	}

	#region JScopeInheritanceAnnotation impl
	/// <summary>
	/// Returns a new ArrayList filled from the stored one, so a caller that adds to or removes from
	/// the result leaves this list's links unchanged.
	/// </summary>
	System.Collections.IEnumerable SciInheritanceList.Inheritences
	{
		get
		{
			ArrayList ar = new ArrayList(inheritances);
			return ar;
		}
	}

	/// <summary>
	/// The getter passes the NotImplemented state and the ReturnNull action to ContractChecks, then
	/// returns null itself.
	/// </summary>
	string SciInheritanceList.Text
	{
		get
		{
			ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnNull);
			return null;
		}

		set
		{
			// The setter asks CanSetText first and leaves as soon as it refuses.
			if (!((SciInheritanceList)this).CanSetText(value))
				return;

			ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.DoNothing);
		}
	}

	/// <summary>
	/// Refuses every text, null included.
	/// </summary>
	bool SciInheritanceList.CanSetText(string text)
	{
		return false;
	}
	#endregion

	#region SciContainer impl
	/// <summary>
	/// Reports NotImplemented to ContractChecks and hands back the shared empty stub enumerable
	/// rather than the links.
	/// </summary>
	System.Collections.IEnumerable SciContainer.Objects
	{
		get
		{
			ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnEmptyStubEnumerable);
			return StubEmptyEnumerable.GetInstance;
		}
	}

	SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
	{
		// Paste follows the same guard pattern as the Text setter: it checks CanPaste and returns
		// null when that refuses.
		if (!((SciContainer)this).CanPaste(obj, anchor, before))
			return null;

		ContractChecks.HandleImplState(ImplState.NotImplemented, ImplAction.ReturnNull);

		return null;
	}

	bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
	{
		// Refuses every object, anchor and position.
		return false;
	}
	#endregion

	#region COM classes casting
	/// <summary>
	/// Explicit interface members can only be called through a reference of that interface type;
	/// these properties supply that reference so the COM methods below can reach the managed
	/// implementations.
	/// </summary>
	SciInheritanceList toCom_SciInheritance_internal
	{
		get
		{
			return this;
		}
	}

	SciContainer toCom_SciContainer_internal
	{
		get
		{
			return this;
		}
	}
	#endregion

	#region JScopeInheritanceAnnotation com impl
	com.tormera.openapi.sci.@enum.SciInheritanceEnumeration com.tormera.openapi.sci.SciInheritanceList.inheritances()
	{
		// Wraps the copied list from Inheritences in an enumeration adapter for COM callers.
		return new SciInheritanceEnumerationAdapter(toCom_SciInheritance_internal.Inheritences);
	}

	string com.tormera.openapi.sci.SciInheritanceList.getText()
	{
		// The text members below forward to the managed Text and CanSetText, so they share their
		// results.
		return toCom_SciInheritance_internal.Text;
	}

	void com.tormera.openapi.sci.SciInheritanceList.setText(string text)
	{
		toCom_SciInheritance_internal.Text = text;
	}

	bool com.tormera.openapi.sci.SciInheritanceList.canSetText(string text)
	{
		return toCom_SciInheritance_internal.CanSetText(text);
	}
	#endregion

	#region SciContainer com impl
	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
	{
		// The casts turn COM objects into managed SciObject references and back; an argument that
		// is not null and does not implement the managed interface raises InvalidCastException.
		return (com.tormera.openapi.sci.SciObject)toCom_SciContainer_internal.Paste((SciObject)obj, (SciObject)anchor, before);
	}

	bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
	{
		return toCom_SciContainer_internal.CanPaste((SciObject)obj, (SciObject)anchor, before);
	}

	com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
	{
		// Wraps the empty stub enumerable from Objects for COM callers.
		return new SciObjectEnumerationAdapter(toCom_SciContainer_internal.Objects);
	}
	#endregion
}


/// <summary>
/// One inheritance edge: the class that owns the list on one side and a reflection type on the
/// other. Most editing operations refuse or return null.
/// </summary>
class InheritanceLink : SciInheritance, SciElement, SciReference, SciObject, com.tormera.openapi.sci.SciInheritance, com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciReference, com.tormera.openapi.sci.SciObject
{
	/// <summary>
	/// Gives the link its inheritor and implementation flag; the link stores neither of them
	/// itself.
	/// </summary>
	InheritanceList owner;

	/// <summary>
	/// Used only to compute the qualified name that ReferencedElement looks up.
	/// </summary>
	System.Type type; //reflection

	/// <summary>
	/// Created on first access through UserData.
	/// </summary>
	ClsUserData userData = null;

	/// <param name="t">the reflection type.</param>
	public InheritanceLink(InheritanceList owner, System.Type t)
	{
		// Arguments are stored as given, with no checks.
		this.owner = owner;
		this.type = t;
	}

	#region SciInternal
	SciInheritance toCom_SciInheritance_internal
	{
		get
		{
			return this;
		}
	}

	SciObject toCom_SciObject_internal
	{
		get
		{
			return this;
		}
	}
	#endregion

	#region impl SciInheritance
	SciClass SciInheritance.Inheritor
	{
		get
		{
			// Reads through the owner, so all links of one list share the same inheritor.
			return owner.GetInheritor();
		}
	}

	bool SciInheritance.Implementation
	{
		get
		{
			return owner.IsImplementation();
		}
	}
	#endregion

	#region impl SciReference
	SciElement SciReference.ReferencedElement
	{
		get
		{
			// Resolution path: Owner (the inheritor), then its Project cast to ILibraryLookup,
			// then the qualified name of the stored type, then FindLibClass. The lookup runs on
			// every access and nothing is cached, so the result follows the project's current
			// library state.
			ILibraryLookup proj = (ILibraryLookup)((SciReference)this.toCom_SciReference_internal).Owner.Project;
			return proj.FindLibClass(proj.QuailifiedNameOf(this.type));
		}

		// Ignores the assignment; CanSetReferencedElement refuses every element to match.
		set
		{
		}
	}

	bool SciReference.CanSetReferencedElement(SciElement element)
	{
		return false;
	}

	string SciReference.ReferenceText
	{
		get
		{
			// A link has no reference text of its own.
			return null;
		}

		set
		{
		}
	}

	bool SciReference.CanSetReferenceText(string text)
	{
		return false;
	}

	SciObject SciReference.Owner
	{
		get
		{
			// The owner here is the inheritor class, not the InheritanceList, which is why
			// Project, Language, ContainingFile and ContainingScope below are all taken from the
			// inheritor.
			return this.toCom_SciInheritance_internal.Inheritor;
		}
	}
	#endregion

	#region SciObject
	SciProject SciObject.Project
	{
		get
		{
			// Goes through Owner, so this is the inheritor's project.
			return ((SciReference)this.toCom_SciReference_internal).Owner.Project;
		}
	}

	string SciObject.Language
	{
		get
		{
			return ((SciObject)this.toCom_SciInheritance_internal.Inheritor).Language;
		}
	}

	SciFile SciObject.ContainingFile
	{
		get
		{
			return ((SciObject)this.toCom_SciInheritance_internal.Inheritor).ContainingFile;
		}
	}

	SciScope SciObject.ContainingScope
	{
		get
		{
			return ((SciObject)this.toCom_SciInheritance_internal.Inheritor).ContainingScope;
		}
	}

	SciTextPositions SciObject.Positions
	{
		get
		{
			// Returns a newly constructed SciTextPositions instead of one tied to source text.
			return new SciTextPositions();
		}
	}

	string SciObject.GetText()
	{
		// DeclarationText and the COM getText both forward here, so they also yield null.
		return null;
	}

	bool SciObject.ReadOnly
	{
		get
		{
			// A link counts as read-only exactly when its inheritor does.
			return ((SciObject)this.toCom_SciInheritance_internal.Inheritor).ReadOnly;
		}
	}

	SciUserData SciObject.UserData
	{
		get
		{
			// Lazy creation: the first access builds the store and later accesses reuse it, so
			// values written through setUserProperty remain for the life of this link.
			if (userData == null)
				userData = new ClsUserData();

			return userData;
		}
	}

	SciObject SciObject.Copy()
	{
		// Copy, Cut, Delete and Replace do nothing and their Can- checks return false, so callers
		// that check first never act on a link.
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

	void SciObject.Delete()
	{
	}

	bool SciObject.CanDelete()
	{
		return false;
	}

	SciObject SciObject.Replace(SciObject newObj)
	{
		return null;
	}

	bool SciObject.CanReplace(SciObject newObj)
	{
		return false;
	}
	#endregion

	//SciElement
	#region impl SciElement
	SciElementKind SciElement.Kind
	{
		get
		{
			// Every link reports the Inheritance kind; getKind hands this value to COM callers as
			// an int.
			return SciElementKind.Inheritance;
		}
	}

	string SciElement.QualifiedName
	{
		get
		{
			// Joins two qualified names with a colon. Example: inheritor A.Foo whose link resolves
			// to A.Bar gives "A.Foo:A.Bar". The right half is resolved again on each call through
			// ReferencedElement.
			return ((SciElement)owner.GetInheritor()).QualifiedName + ":" + ((SciReference)this.toCom_SciReference_internal).ReferencedElement.QualifiedName;
		}
	}

	SciTagList SciElement.TagList
	{
		get
		{
			// With TagList and SciProperties null, the COM property queries below short-circuit to
			// false.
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

	string SciElement.DeclarationText
	{
		get
		{
			return this.toCom_SciObject_internal.GetText();
		}
	}

	bool SciElement.IsPersistent
	{
		// The link reports itself as persistent and never deleted, with a timestamp of zero.
		get { return true; }
	}
	bool SciElement.Deleted
	{
		get
		{
			return false;
		}
	}

	long SciElement.TimeStamp
	{
		get
		{
			return 0;
		}
	}

	/// <summary>
	/// The three VisitReferences overloads return without calling the visitor.
	/// </summary>
	void SciElement.VisitReferences(SciReferenceVisitor visitor)
	{
	}

	void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
	{
	}

	void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
	{
	}

	string SciElement.Name
	{
		get
		{
			// The name is always null and CanSetName refuses any name, so setName has no effect.
			return null;
		}

		set
		{
		}
	}

	bool SciElement.CanSetName(string name)
	{
		return false;
	}

	bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
	{
		// Moving is refused and MoveTo returns null without moving anything.
		return false;
	}

	SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
	{
		return null;
	}
	#endregion

	#region SciInternal
	/// <summary>
	/// Same role as the casting properties above: gives the COM members an interface-typed
	/// reference to reach the explicit managed members.
	/// </summary>
	SciReference toCom_SciReference_internal
	{
		get
		{
			return this;
		}
	}

	SciElement toCom_SciElement_internal
	{
		get
		{
			return this;
		}
	}
	#endregion

	#region com impl SciInheritance
	com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciInheritance.getInheritor()
	{
		// Casts the managed inheritor to the COM class interface for COM callers.
		return (com.tormera.openapi.sci.SciClass)toCom_SciInheritance_internal.Inheritor;
	}

	bool com.tormera.openapi.sci.SciInheritance.isImplementation()
	{
		return toCom_SciInheritance_internal.Implementation;
	}
	#endregion

	#region com impl SciElement
	bool com.tormera.openapi.sci.SciElement.isDeleted()
	{
		return toCom_SciElement_internal.Deleted;
	}

	void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value)
	{
		// Casts the COM int to a SciProperty and writes through the managed SciProperties indexer.
		toCom_SciElement_internal.SciProperties[(SciProperty)property] = value;
	}

	string com.tormera.openapi.sci.SciElement.getName()
	{
		return toCom_SciElement_internal.Name;
	}

	long com.tormera.openapi.sci.SciElement.getTimeStamp()
	{
		return toCom_SciElement_internal.TimeStamp;
	}

	bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property)
	{
		// These property queries check for a null SciProperties before indexing it; with this
		// class's null value each returns false.
		return toCom_SciElement_internal.SciProperties != null && toCom_SciElement_internal.SciProperties.Writable((SciProperty)property);
	}

	bool com.tormera.openapi.sci.SciElement.hasProperty(int property)
	{
		return toCom_SciElement_internal.SciProperties != null && toCom_SciElement_internal.SciProperties[(SciProperty)property];
	}

	void com.tormera.openapi.sci.SciElement.setName(string name)
	{
		toCom_SciElement_internal.Name = name;
	}

	bool com.tormera.openapi.sci.SciElement.canSetName(string name)
	{
		return toCom_SciElement_internal.CanSetName(name);
	}

	bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property)
	{
		return toCom_SciElement_internal.SciProperties != null && toCom_SciElement_internal.SciProperties.Readable((SciProperty)property);
	}

	int com.tormera.openapi.sci.SciElement.getKind()
	{
		// Converts the managed kind enum to its underlying int for COM.
		return (int)toCom_SciElement_internal.Kind;
	}

	com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList()
	{
		return (com.tormera.openapi.sci.SciTagList)toCom_SciElement_internal.TagList;
	}

	string com.tormera.openapi.sci.SciElement.getQualifiedName()
	{
		return toCom_SciElement_internal.QualifiedName;
	}

	string com.tormera.openapi.sci.SciElement.getDeclarationText()
	{
		return toCom_SciElement_internal.DeclarationText;
	}

	bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value)
	{
		return toCom_SciElement_internal.SciProperties != null && toCom_SciElement_internal.SciProperties.CanSet((SciProperty)property, value);
	}

	void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly)
	{
		// The proxy adapts the COM visitor to a managed one; since the managed overloads here are
		// empty, the visitor is never called.
		ReferenceVisitorProxy vProxy = new ReferenceVisitorProxy(visitor);

		toCom_SciElement_internal.VisitReferences(vProxy.ReferenceVisitor, inDeclarationsOnly);
	}

	void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
	{
		ReferenceVisitorProxy vProxy = new ReferenceVisitorProxy(visitor);

		toCom_SciElement_internal.VisitReferences(vProxy.ReferenceVisitor, (SciElement)referencedElement);
	}

	void com.tormera.openapi.sci.SciElement.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
	{
		ReferenceVisitorProxy vProxy = new ReferenceVisitorProxy(visitor);

		toCom_SciElement_internal.VisitReferences(vProxy.ReferenceVisitor);
	}

	int[] com.tormera.openapi.sci.SciElement.getModifiers(bool declaredOnly)
	{
		// No modifiers are reported, the name cannot change, and accept returns null without
		// calling the visitor.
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
	#endregion

	#region com impl SciObject
	bool com.tormera.openapi.sci.SciObject.isReadOnly()
	{
		return toCom_SciObject_internal.ReadOnly;
	}

	com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
	{
		return (com.tormera.openapi.sci.SciProject)toCom_SciObject_internal.Project;
	}

	com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
	{
		return (com.tormera.openapi.sci.SciFile)toCom_SciObject_internal.ContainingFile;
	}

	object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
	{
		// Reads from the lazily created user data, so a first read builds an empty store.
		return toCom_SciObject_internal.UserData[key];
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
	{
		return (com.tormera.openapi.sci.SciObject)toCom_SciObject_internal.Replace((SciObject)newObject);
	}

	com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
	{
		return (com.tormera.openapi.sci.SciScope)toCom_SciObject_internal.ContainingScope;
	}

	bool com.tormera.openapi.sci.SciObject.canDelete()
	{
		return toCom_SciObject_internal.CanDelete();
	}

	void com.tormera.openapi.sci.SciObject.delete()
	{
		toCom_SciObject_internal.Delete();
	}

	void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
	{
		toCom_SciObject_internal.UserData[key] = value;
	}

	bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
	{
		return toCom_SciObject_internal.CanReplace((SciObject)newObject);
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
	{
		return (com.tormera.openapi.sci.SciObject)toCom_SciObject_internal.Copy();
	}

	bool com.tormera.openapi.sci.SciObject.canCut()
	{
		return toCom_SciObject_internal.CanCut();
	}

	com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
	{
		// Wraps the newly constructed managed positions in JTextPositions for COM callers.
		return (com.tormera.openapi.sci.SciTextPositions)new JTextPositions(toCom_SciObject_internal.Positions);
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
	{
		return (com.tormera.openapi.sci.SciObject)toCom_SciObject_internal.Cut();
	}

	string com.tormera.openapi.sci.SciObject.getText()
	{
		return toCom_SciObject_internal.GetText();
	}

	string com.tormera.openapi.sci.SciObject.getLanguage()
	{
		return (toCom_SciObject_internal.Language);
	}
	#endregion

	#region com impl SciReference
	com.tormera.openapi.sci.SciElement com.tormera.openapi.sci.SciReference.getReferencedElement()
	{
		return (com.tormera.openapi.sci.SciElement)toCom_SciReference_internal.ReferencedElement;
	}

	void com.tormera.openapi.sci.SciReference.setReferencedElement(com.tormera.openapi.sci.SciElement element)
	{
		// Reaches the empty ReferencedElement setter, so the assignment has no effect.
		toCom_SciReference_internal.ReferencedElement = (SciElement)element;
	}

	bool com.tormera.openapi.sci.SciReference.canSetReferencedElement(com.tormera.openapi.sci.SciElement element)
	{
		return toCom_SciReference_internal.CanSetReferencedElement((SciElement)element);
	}

	string com.tormera.openapi.sci.SciReference.getReferenceText()
	{
		return toCom_SciReference_internal.ReferenceText;
	}

	void com.tormera.openapi.sci.SciReference.setReferenceText(string text)
	{
		toCom_SciReference_internal.ReferenceText = text;
	}

	bool com.tormera.openapi.sci.SciReference.canSetReferenceText(string text)
	{
		return toCom_SciReference_internal.CanSetReferenceText(text);
	}

	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciReference.getOwner()
	{
		return (com.tormera.openapi.sci.SciObject)toCom_SciReference_internal.Owner;
	}
	#endregion
}


/// <summary>
/// Language helper that does no language-specific work: most queries return null, false or a fixed
/// default.
/// </summary>
class StubLanguageHelper : SciLanguageHelper, com.tormera.openapi.sci.SciLanguageHelper
{
	SciLanguageHelper toCom_SciLanguageHelper_internal
	{
		get
		{
			return this;
		}
	}

	string SciLanguageHelper.GetProperty(SciElement element, string key)
	{
		// Lookups, type builders, comments and attribute members in this class return null or
		// false and do not read their arguments.
		return null;
	}

	SciType SciLanguageHelper.MakePointerType(SciType type)
	{
		return null;
	}

	SciExpressionList SciLanguageHelper.GetConstructorInitializerList(SciMethod constructor)
	{
		return null;
	}

	void SciLanguageHelper.PackageContextChanged(SciNamespace Package, string oldName)
	{
	}

	bool SciLanguageHelper.IsPrimitiveType(string type)
	{
		return false;
	}

	bool SciLanguageHelper.IsPrimitiveType(SciType type)
	{
		return false;
	}

	string SciLanguageHelper.ConvertMemberQualifiedNameToPresentableForm(string qualifiedName)
	{
		// Returns the name unchanged, so presentable form equals qualified form.
		return qualifiedName;
	}

	SciAttributeSection SciLanguageHelper.GetAttributeSection(SciObject anchor, bool before)
	{
		return null;
	}

	void SciLanguageHelper.ProcessPackageRename(SciNamespace Package, string oldName)
	{
	}

	string SciLanguageHelper.InqurePasteName(SciClass sciClass, SciMember sciMember)
	{
		return null;
	}

	System.Collections.IEnumerable SciLanguageHelper.GetDirectiveList(SciScope scope)
	{
		return null;
	}

	/// <summary>
	/// Keeps the text after the last dot. Example: "System.Collections.ArrayList" has its last dot
	/// at index 18, so Substring(19) gives "ArrayList". A name with no dot comes back whole and
	/// null gives null. Only dots split the name, so "Outer+Inner" stays as it is.
	/// </summary>
	string SciLanguageHelper.GetShortClassName(string qualifiedName)
	{
		if (qualifiedName == null)
			return null;

		int lastIndex = qualifiedName.LastIndexOf(".");
		if (-1 == lastIndex)
			return qualifiedName;

		return qualifiedName.Substring(lastIndex + 1);
	}

	SciComment SciLanguageHelper.GetComment(SciObject obj, bool before)
	{
		return null;
	}

	SciType SciLanguageHelper.MakeReferenceType(SciType type)
	{
		return null;
	}

	string SciLanguageHelper.GetDefaultConstantOfType(string type)
	{
		return null;
	}

	bool SciLanguageHelper.IsVoidType(string type)
	{
		return false;
	}

	string SciLanguageHelper.ConvertMemberSignatureToPresentableForm(string signature, SciClass containingClass)
	{
		return null;
	}

	bool SciLanguageHelper.CanAddAttributeSection(SciObject anchor, bool before)
	{
		return false;
	}

	string SciLanguageHelper.GetDefaultObjectText(string key)
	{
		return null;
	}

	string SciLanguageHelper.SetProperty(SciElement element, string key, string value)
	{
		return null;
	}


	SciAttributeSection SciLanguageHelper.AddAttributeSection(SciObject anchor, bool before)
	{
		return null;
	}

	bool SciLanguageHelper.IsValidIdentifier(string name)
	{
		return false;
	}

	System.Collections.IEnumerable SciLanguageHelper.AllFiles(SciMember sciMember)
	{
		return null;
	}

	System.Collections.IEnumerable SciLanguageHelper.AllFiles(SciClass sciClass)
	{
		return null;
	}

	string SciLanguageHelper.GetPresentableLangaugeName()
	{
		return null;
	}

	SciParameterPassingMode SciLanguageHelper.GetParameterPassingMode(SciExpression argument)
	{
		// Every argument is reported as passed by value, whatever the expression is.
		return SciParameterPassingMode.ByValue;
	}

	SciType SciLanguageHelper.MakeArrayType(SciType type, int rank)
	{
		return null;
	}

	SciType SciLanguageHelper.GetDefaultType(SciProject project)
	{
		return null;
	}

	SciComment SciLanguageHelper.GetLineComment(SciObject obj)
	{
		return null;
	}

	System.Collections.IEnumerable SciLanguageHelper.GetAllComent(SciFile file)
	{
		return null;
	}

	SciTextPositions SciLanguageHelper.GetAllAttributeSectionsPositions(SciObject element)
	{
		return default(SciTextPositions);
	}

	void SciLanguageHelper.SetAllAttributeSectionsText(SciObject element, string newText)
	{
	}

	SciMethod SciLanguageHelper.GetImplicitConstructor(SciClass clazz)
	{
		return null;
	}

	string SciLanguageHelper.GetNamespaceDeclPostfix(SciNamespaceDeclaration nsd)
	{
		return null;
	}

	System.Collections.IEnumerable SciLanguageHelper.GetParametrizedReferenceParamets(SciReference type)
	{
		return null;
	}

	SciReference SciLanguageHelper.GetParametrizedReferenceName(SciReference reference)
	{
		return null;
	}

	SciReference SciLanguageHelper.GetReferenceLeftPartOfMemeberAccess(SciReference sciReference)
	{
		return null;
	}

	string SciLanguageHelper.GetReferenceNamespaceAliaseQualifier(SciReference sciReference)
	{
		return null;
	}

	System.Collections.IEnumerable SciLanguageHelper.GetInheritances(SciClassPart cp)
	{
		return null;
	}

	string SciLanguageHelper.GetQNByAlias(string alias)
	{
		return null;
	}

	string SciLanguageHelper.GetAliasByQN(string qn)
	{
		return null;
	}

	SciInterfaceMemberList SciLanguageHelper.GetInterfaceMemberList(SciMember method)
	{
		return null;
	}

	string SciLanguageHelper.ConvertToLanguageForm(SciType type, SciScope scope)
	{
		return null;
	}

	string SciLanguageHelper.ConvertToLanguageForm(SciElement element, SciScope scope)
	{
		return null;
	}

	SciMember SciLanguageHelper.PasteNewMember(SciElementKind kind, SciClass dest, System.Collections.Hashtable options)
	{
		return null;
	}

	SciClass SciLanguageHelper.PasteNewClass(SciElementKind kind, SciContainer dest, System.Collections.Hashtable options)
	{
		return null;
	}

	System.Collections.IEnumerable SciLanguageHelper.EnumerateRealObjects(SciElement virtualElement)
	{
		return null;
	}

	System.Collections.IEnumerable SciLanguageHelper.GetClassPartConstraints(SciClassPart classPart)
	{
		return null;
	}

	/// <summary>
	/// Reports that classes here are not split into parts.
	/// </summary>
	bool SciLanguageHelper.hasClassParts
	{
		get { return false; }
	}

	#region COM impl
	bool com.tormera.openapi.sci.SciLanguageHelper.isValidIdentifier(string name)
	{
		// The COM members below forward to the managed explicit implementations through the
		// casting property and cast arguments and results between the two interface sets.
		return toCom_SciLanguageHelper_internal.IsValidIdentifier(name);
	}

	string com.tormera.openapi.sci.SciLanguageHelper.getShortClassName(string qualifiedName)
	{
		return toCom_SciLanguageHelper_internal.GetShortClassName(qualifiedName);
	}

	string com.tormera.openapi.sci.SciLanguageHelper.convertMemberQualifiedNameToPresentableForm(string qName)
	{
		return toCom_SciLanguageHelper_internal.ConvertMemberQualifiedNameToPresentableForm(qName);
	}

	string com.tormera.openapi.sci.SciLanguageHelper.convertMemberSignatureToPresentableForm(string signature, com.tormera.openapi.sci.SciClass containingClass)
	{
		return toCom_SciLanguageHelper_internal.ConvertMemberSignatureToPresentableForm(signature, (SciClass)containingClass);
	}

	string com.tormera.openapi.sci.SciLanguageHelper.getProperty(com.tormera.openapi.sci.SciElement element, string key)
	{
		return toCom_SciLanguageHelper_internal.GetProperty((SciElement)element, key);
	}

	string com.tormera.openapi.sci.SciLanguageHelper.setProperty(com.tormera.openapi.sci.SciElement element, string key, string value)
	{
		return toCom_SciLanguageHelper_internal.SetProperty((SciElement)element, key, value);
	}

	string com.tormera.openapi.sci.SciLanguageHelper.getPresentableLanguageName()
	{
		return toCom_SciLanguageHelper_internal.GetPresentableLangaugeName();
	}

	bool com.tormera.openapi.sci.SciLanguageHelper.isPrimitiveType(com.tormera.openapi.sci.SciType type)
	{
		return toCom_SciLanguageHelper_internal.IsPrimitiveType((SciType)type);
	}

	bool com.tormera.openapi.sci.SciLanguageHelper.isPrimitiveType(string type)
	{
		return toCom_SciLanguageHelper_internal.IsPrimitiveType(type);
	}

	string com.tormera.openapi.sci.SciLanguageHelper.getDefaultConstantOfType(string type)
	{
		return toCom_SciLanguageHelper_internal.GetDefaultConstantOfType(type);
	}

	string com.tormera.openapi.sci.SciLanguageHelper.inquirePasteName(com.tormera.openapi.sci.SciClass sciClass, com.tormera.openapi.sci.SciMember sciMember)
	{
		return toCom_SciLanguageHelper_internal.InqurePasteName((SciClass)sciClass, (SciMember)sciMember);
	}

	com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciLanguageHelper.makePointerType(com.tormera.openapi.sci.SciType type)
	{
		return (com.tormera.openapi.sci.SciType)toCom_SciLanguageHelper_internal.MakePointerType((SciType)type);
	}

	com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciLanguageHelper.makeReferenceType(com.tormera.openapi.sci.SciType type)
	{
		return (com.tormera.openapi.sci.SciType)toCom_SciLanguageHelper_internal.MakeReferenceType((SciType)type);
	}

	com.tormera.openapi.sci.@enum.SciFileEnumeration com.tormera.openapi.sci.SciLanguageHelper.allFiles(com.tormera.openapi.sci.SciClass sciClass)
	{
		// The adapter wraps whatever AllFiles returns, which in this class is null.
		return new SciFileEnumerationAdapter(toCom_SciLanguageHelper_internal.AllFiles((SciClass)sciClass));
	}

	com.tormera.openapi.sci.@enum.SciFileEnumeration com.tormera.openapi.sci.SciLanguageHelper.allFiles(com.tormera.openapi.sci.SciMember sciMember)
	{
		return new SciFileEnumerationAdapter(toCom_SciLanguageHelper_internal.AllFiles((SciMember)sciMember));
	}

	string com.tormera.openapi.sci.SciLanguageHelper.getDefaultObjectText(string key)
	{
		return toCom_SciLanguageHelper_internal.GetDefaultObjectText(key);
	}

	com.tormera.openapi.sci.SciComment com.tormera.openapi.sci.SciLanguageHelper.getComment(com.tormera.openapi.sci.SciObject obj, bool before)
	{
		return (com.tormera.openapi.sci.SciComment)toCom_SciLanguageHelper_internal.GetComment((SciObject)obj, before);
	}

	bool com.tormera.openapi.sci.SciLanguageHelper.isVoidType(string type)
	{
		return toCom_SciLanguageHelper_internal.IsVoidType(type);
	}

	com.tormera.openapi.sci.SciExpressionList com.tormera.openapi.sci.SciLanguageHelper.getConstructorInitializerList(com.tormera.openapi.sci.SciOperation constructor)
	{
		// The COM side passes a SciOperation; it is cast to the managed SciMethod that
		// GetConstructorInitializerList expects.
		return (com.tormera.openapi.sci.SciExpressionList)toCom_SciLanguageHelper_internal.GetConstructorInitializerList((SciMethod)constructor);
	}
	#endregion
}
