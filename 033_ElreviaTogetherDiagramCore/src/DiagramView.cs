using System.Resources;
using System.Runtime.CompilerServices;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Drawing;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.Diagram.Core
{
	/// <summary>
	/// Represents the diagram view.
	/// </summary>
	internal class DiagramView : ComplexDrawingView, IDiagramView
	{
		internal DiagramView() : base()
		{
			// The caption is looked up by the "Overview" key so it follows the active culture.
			base.OverviewControl.Caption = ResourcesAccess.ResManager.CallerResourceProvider().GetString(
			                                                                              "Overview");
		}

		/// <summary>
		/// Gets/Sets the current diagram of the complex view.
		/// </summary>
		public IDiagramDrawing Diagram
		{
			// Stores the diagram as the base view's current drawing.
			set { base.CurrentDrawing = value; }
			// Returns null when the current drawing is not an IDiagramDrawing, so callers must
			// check before use.
			get { return base.CurrentDrawing as IDiagramDrawing; }
		}
	}
}
