using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
	/// <summary>
	/// The changes of a diagram element's own content that its shape reports (updateEventCategory).
	/// Written from its caller, NoteShape: a new text is drawn again and may take another size.
	/// </summary>
	public enum ElementEventCategory
	{
		TEXT = EventCategory.VIEW | EventCategory.LAYOUT_REQUEST
	}
}
