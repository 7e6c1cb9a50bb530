/*
 * Ties the in-place editor of an operation row to OperationTranslator. The current text is read
 * straight from the shape's TextShape. When editing ends, the new text is parsed back into the
 * model entity the shape refers to, using the diagram's options.
 */
namespace Elrevia.Together.DiagramClass.Viewmap
{
	using System;

	using Elrevia.Together.DiagramBasics.InplaceEditor;
	using Elrevia.Together.DiagramBasics.Viewmap;
	using Elrevia.Together.DiagramBasics.Shapes.Node;
	using Elrevia.Together.OpenAPI3.Diagram;
	using Elrevia.Together.OpenAPI3.Diagram.Element;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;

	using Elrevia.Together.DiagramClass.CommonFacilities;
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Enums;

	////shape

	internal class OperationInplace : PropertyShapeInplace
	{
		public OperationInplace(InnerMemberShape shape) : 
			base(shape, null )
		{
		}

		public override void OnEditFinished(String newValue)
		{
			String
				oldValue = this.Text;
			// An empty old text always reparses; otherwise identical text leaves the entity
			// untouched.
			if ( oldValue == null || oldValue.Length == 0  || !oldValue.Equals(newValue))
			{
				OperationTranslator.parseDisplayString(newValue, 
					this.Reference.getEntity(), this.getOptions());
			}
		}

		public override String Text
		{
			get
			{
				return ((TextShape)Shape).Text;
			}
		}
	}
}
