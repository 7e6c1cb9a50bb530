/*
 * Builds the node for a delegate: a spacer, a localized <<...>> mark, the stereotype and the name
 * are stacked in the default container, and a generic-parameters label sits on its own perimeter
 * container as in ClassShape. The name label reads the element's "$inplace_string" property and is
 * edited through DelegateShapeInplace, which commits changes as undoable commands.
 * doSpecificUpdate keeps the generic-parameter text and the spacer's visibility in step with the
 * element.
 */
using System;
using System.Drawing;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Utils;

using Elrevia.Together.Diagram.Basics.Diagram;
using IShapeInplace = Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;

using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;


namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
public class DelegateShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.CompartmentContainerTopShape {

    /// <summary>
    /// Name editor that writes the whole edited string back through SetInplaceStringCommand on the
    /// command processor, so the change can be undone.
    /// </summary>
    protected class DelegateShapeInplace : PropertyShapeInplace 
    {
        public DelegateShapeInplace (IDiagramElement diagel, TextShape shape)
        : base (diagel, shape, null) { }

        /// <summary>
        /// A command runs when the current text is null or empty, or differs from newValue. An
        /// unchanged non-empty name issues none: "Foo" edited to "Foo" does nothing, while ""
        /// edited to "" still runs a command.
        /// </summary>
        override public void OnEditFinished (String newValue)
        {
            String text = Text;

            if ((text == null) || text.Length == 0 || !text.Equals(newValue))
            {
                CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(
                    new SetInplaceStringCommand(Reference, newValue));
            }
        }

        /// <summary>
        /// Returns the bound TextShape's current text, so the comparison above uses what the label
        /// shows now.
        /// </summary>
        override public String Text
        {
            get { return ((TextShape)Shape).Text; }
        }
    }
	
    private TextShape tParameters = new TextShape();
    private NodeShape blank_shape;
    private IShapeInplace tparameters_editbox;

	/// <summary>
	/// The spacer is added before the mark, ahead of all other parts, and the default name editor
	/// is later replaced by DelegateShapeInplace.
	/// </summary>
	public DelegateShape(Reference reference, IDiagramElement parent) : base(reference, parent, "$property.common.class_stereotype_editor", false) {

		//MARK SHAPE
		TextShape markShape = new TextShape();

        blank_shape = new BlankShape(tParameters);
        blank_shape.Style = StyleFactory.Instance.createInnerNodeStyle();
        this.DefaultContainer.add(blank_shape);

		markShape.UsePreferredHeightAsMinimum = true;
		markShape.Alignment = TextShape.CENTER_ALIGNMENT;
		markShape.Style = new SpecificMarkStyle();
		markShape.Text = "<<" + ResourcesAccess.ResManager.CallerResourceProvider().GetString("DelegateShape.DelegateMark") + ">>";
		this.DefaultContainer.add(markShape);

		//NAME SHAPE
		this.DefaultContainer.add(this.StereotypeShape);

		this.DefaultContainer.add(this.NameLabelShape);

        this.NameInplace = new DelegateShapeInplace (this, this.NameLabelShape);
        ILayoutableShapeContainer topcell = new SimpleLayoutableShapeContainer(this, new FixedPerimeterLayout(), true, false);
        addShapeContainer(topcell, true);

        this.tParameters.Style = new TemplateParameterStyle();
        this.tparameters_editbox = new PropertyShapeInplace(this, tParameters, "TextField", "$generic_parameters_text");

        addExternalShape(tParameters);
        topcell.add(this.tParameters, new PerimeterConstraints(16, 10, 10, -10, null, null));
    }

    /// <summary>
    /// The label shows the element's "$inplace_string" property exactly as returned.
    /// </summary>
    protected override String resolveNameLabelText()
    {
        return ElementReference.getPropertyValue("$inplace_string");
    }

    /// <summary>
    /// Same order as ClassShape: an editor from the base wins, and the generic-parameters editor is
    /// only a fallback for points within tParameters.
    /// </summary>
    public override IShapeInplace getShapeInplace(Point p) 
    {
        IShapeInplace result = base.getShapeInplace(p);

        if ((result == null) && tParameters.containsPoint(p.X, p.Y, 8))
        {
            result = tparameters_editbox;
        }
        return result;
    }

	/// <summary>
	/// After the base update, a null "$generic_parameters_text" becomes an empty string and hides
	/// the spacer, while any non-empty text makes the spacer visible.
	/// </summary>
	protected override void doSpecificUpdate() {
    //GENERICS
        base.doSpecificUpdate();
        String sGeneric = this.ElementEntity.getPropertyValue( "$generic_parameters_text" );
        this.tParameters.Text = sGeneric != null ? sGeneric : "";
        this.blank_shape.Visible = ("" != tParameters.Text);
	}
  }
}
