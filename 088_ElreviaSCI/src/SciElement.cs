/*
 * Named model element with a qualified name, kind, tag list, property flags, declaration text,
 * deleted flag and timestamp; it can be renamed, moved into another container beside an anchor,
 * and walked for references, with CanSetName and CanMoveTo as the matching queries.
 */
namespace Elrevia.SCI
{
	public interface SciElement : SciObject
	{
		
		// Readonly Properties
		string QualifiedName { get; }
		SciElementKind Kind { get; }
		
		// Properties
		string Name { get; set; }

		SciTagList TagList { get; }
		SciProperties SciProperties { get; }

		string DeclarationText { get; }
		bool Deleted { get; }
		long TimeStamp { get; }

		// Methods 
		void VisitReferences (SciReferenceVisitor visitor);
		void VisitReferences (SciReferenceVisitor visitor, SciElement referencedElement);
		void VisitReferences (SciReferenceVisitor visitor, bool inDelarationsOnly);
		bool CanSetName (string name);
		bool CanMoveTo (SciContainer targetContainer, SciObject anchor, bool before);
		SciElement  MoveTo (SciContainer targetContainer, SciObject anchor, bool before);

	}
}
