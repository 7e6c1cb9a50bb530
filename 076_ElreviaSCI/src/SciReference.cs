/*
 * References and their visitor. Each reference exposes its target element and its text, both
 * settable with matching Can checks, and an owner.
 */
namespace Elrevia.SCI
{
	/// <summary>
	/// SciElement.VisitReferences and SciExpression.VisitReferences both take this callback.
	/// </summary>
	public delegate void SciReferenceVisitor( SciReference sciReference );

	public interface SciReference : SciObject
	{
		SciElement ReferencedElement { get; set; }
		bool CanSetReferencedElement( SciElement element );
		string ReferenceText { get; set; }
		bool CanSetReferenceText( string text );
		SciObject Owner { get; }
	}
}
