/*
 * Draws a delegate as a node made of a localized mark, its stereotype and an editable name label.
 * The constructor assembles these child shapes and registers an inplace editor for the name label,
 * which BaseShapeInplace exposes. When an edit finishes, that editor hands the typed text to the
 * viewmap's parseDisplayString together with the edited reference and its options.
 */
using System;
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.ModelBasics.Model;
using Elrevia.Together.OpenAPI3.Assertion.AssertionAccess;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Language.ClassDisplayParser;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Shapes {

public class DelegateShape : NamedStereoTopShape
{
	private IShapeInplace shp;
	public DelegateShape(DiagramBasics.Viewmap.InplaceViewmap viewMap) : base(false){
		TextShape textShape = new TextShape();
		textShape.Alignment = TextShape.CENTER_ALIGNMENT;
		// The mark is centered and uses a font size difference of -2 relative to the default
		// style.
		textShape.Style.FontSizeDiffPT = -2;
		textShape.Text = ResManager.CallerResourceProvider().GetString("DelegateShape.DelegateMark");
		add(textShape);
		// Children are added in this order: the mark, then the stereotype, then the name label.
		add(StereotypeShape);
		shp = new DelegateShapeInplace(NameLabelShape, viewMap);
		addShapeInplace(shp);
		add(NameLabelShape);
	}
	
	public override IShapeInplace BaseShapeInplace{
		get{
			return shp;
		}
	}
	
	/// <summary>Inplace editor for the name label of a delegate shape.</summary>
   protected class DelegateShapeInplace : PropertyShapeInplace
   {
      /// <summary>
      /// Stored so that finished edits go through the same viewmap the shape was created with.
      /// </summary>
      private DiagramBasics.Viewmap.InplaceViewmap viewMap;
   	public DelegateShapeInplace(TextShape shape, DiagramBasics.Viewmap.InplaceViewmap viewMap) : base(shape, null)
      {
      	this.viewMap = viewMap;
      }
      
      public override void OnEditFinished(String newValue)
      {
         String currentValue = this.Text;
         // Parsing is skipped only when the current text is non-empty and equal to the new value.
         // A null or empty current text always triggers a parse, even if the new value is also
         // empty.
         if (currentValue == null || currentValue.Length == 0 || !currentValue.Equals(newValue)) {
            this.viewMap.parseDisplayString(newValue, Reference, getOptions());
         }
      }

		public override string Text
		{
			// Reads the text directly from the wrapped TextShape, which is the name label passed
			// in by DelegateShape.
			get { return ((TextShape)Shape).Text; }
		}
   }
	}
}
