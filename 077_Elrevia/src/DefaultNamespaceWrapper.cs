/*
 * Presents a project's default namespace as the only child of an unnamed, parentless namespace
 * node. The wrapper keeps one ProjectDefaultNamespace and returns it as its only namespace and its
 * only object, and it has no classes. Reference visits go straight to the child. Delete, paste and
 * rename are all refused or do nothing, so the node cannot be edited.
 */
using System.Collections;

using Elrevia.SCI;
using Elrevia.SCI.VS;

#pragma warning disable 612


class DefaultNamespaceWrapper: ClsNamespace
{
	private ProjectDefaultNamespace child;

	/// <summary>
	/// The element site is set before UpdateQualifiedName runs, so the name is computed with the
	/// site already in place.
	/// </summary>
	internal DefaultNamespaceWrapper(IDependencyProject site, ProjectDefaultNamespace child)
	{
		this.child = child;
		((ClsObject)this).SetElementSite(site);
		UpdateQualifiedName();		
	}


	internal override bool IsArrival
	{
		get { return false; }
	}

	internal override void TryToSwitchInArivalState()
	{
	
	}

	internal override bool CanDelete()
	{ 	return false; 	}

	public override bool CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{ 	return false; 	}

	public override bool CanSetName(string name)
	{ 	return false; 	}

	internal override void Delete()
	{ 	}

	protected override string GetName()
	{ 	return string.Empty; 	}

	protected internal override string getQualifiedName()
	{ 	return string.Empty; 	}

	public override SciElementKind Kind
	{
		get { return SciElementKind.Namespace; }
	}

	internal override SciObject ParentSciObject
	{
		get { return null; 	}
	}

	internal override void visitReferences(SciReferenceVisitor visitor, bool inDeclarationsOnly)
	{ child.visitReferences(visitor, inDeclarationsOnly); }

	/// <summary>
	/// Builds a new one-item list on each call, so callers cannot change the wrapper's contents
	/// through it.
	/// </summary>
	public override IEnumerable Namespaces
	{
		get
		{ 	 
			ArrayList list = new ArrayList(1); 		
			list.Add(child);
			return list; 	
		}
	}

	public override IEnumerable Classes
	{
		get { return StubEmptyEnumerable.GetInstance; }
	}

	public Elrevia.SCI.SciNamespace GetElementSite()
	{
		return null;
	}

	public Elrevia.SCI.SciObject PasteObject(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{
		return null;
	}

	/// <summary>
	/// Objects and Namespaces give the same single child.
	/// </summary>
	public override IEnumerable Objects
	{
		get
		{ 	return this.Namespaces; 	}
	} 
}
