/*
 * Turns the text a user types on a transition into separate model properties. When an edit
 * finishes, TransitionInplace calls parseDisplayString if the old text was empty or differs from
 * the new text. parseDisplayString uses InplaceUtils.findEntry to pull out each part of the text
 * by its marker character and writes each part into its own property.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes
{
	class TransitionTranslator
	{
		/**
		* Parse the specified display string and insert its parts
		* into the relevant properties.
		*
		* @param display  the new display string
		* @param reference  the element reference to update
		*/

		public static void parseDisplayString( String display, Reference reference)
		{
			// Each part is found by its marker: '\0' for the event name, '(' for arguments, '['
			// for the guard, '/' for the action and '^' for the send clause.
			String evntName  = InplaceUtils.findEntry(display, '\0');
			String evntArgs  = InplaceUtils.findEntry(display, '(');
			String grdCndt   = InplaceUtils.findEntry(display, '[');
			String actnExpr  = InplaceUtils.findEntry(display, '/');
			String sndClause = InplaceUtils.findEntry(display, '^');
		  
			// A VetoException from any setPropertyValue call is caught and ignored, and the
			// properties after that call in this block are left unset.
			try {
				InplaceUtils.setPropertyValue( reference, "$event_name",       evntName  );
				InplaceUtils.setPropertyValue( reference, "$event_arguments",  evntArgs  );
				InplaceUtils.setPropertyValue( reference, "$guard_condition",  grdCndt   );
				InplaceUtils.setPropertyValue( reference, "$action_expression",actnExpr  );
				InplaceUtils.setPropertyValue( reference, "$send_clause",      sndClause );
			} catch (VetoException) {
			}
		  }
	}

	class TransitionInplace : PropertyShapeInplace
	{
	  public TransitionInplace( IDiagramElement diagel ) : base( diagel, null, null )
	  {
	  }
	  public override void OnEditFinished(String newValue)
	  {
			String oldValue = Text;
			// Reparses when there was no previous text or the new text differs; an unchanged edit
			// writes nothing.
			if (oldValue == null || oldValue.Length==0 || !oldValue.Equals(newValue)) {  
				TransitionTranslator.parseDisplayString( newValue, Reference );
			}
		}
		
		public override String Text
		{
			// Reads the current text from the edited shape, which must be a TextShape for the cast
			// to succeed.
			get { return ((TextShape) Shape).Text;}
		}
	}
}
