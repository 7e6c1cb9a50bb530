/*
 * Delegate types for internal callbacks that pass along a diagram update delta, a user interaction
 * event, a selection change as an id collection, or a package or diagram document.
 */
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.Diagram.Core
{
	// MODEL_CHANGED
	internal delegate void DiagramUpdateHandler(IDiagramUpdateDelta delta);

	// USER_INTERACTION
	internal delegate void DiagramEventHandler(IDiagramEvent diagEvent);
	
	internal delegate void SelectionEventHandler(int rcId, Elrevia.Together.OpenAPI3.Model.Enums.IIdCollection deltaElemIds);
	
	/// <summary>
	/// Here the parameter named diagramDocument carries a PackageDocument.
	/// </summary>
	internal delegate void InternalPackageDocumentEventHandler(PackageDocument diagramDocument);
	internal delegate void InternalDiagramDocumentEventHandler(DiagramDocument diagramDocument);
}
