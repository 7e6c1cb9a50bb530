/*
 * Draws a UML state as a rounded rectangle whose container holds the stereotype, the name, a
 * collapsible explanation block, two registered compartments, a separator line and the content
 * area. The constructor builds and wires these parts once. On each update, doSpecificUpdate reads
 * the model's "$explanation" property and shows the explanation block only when that text is
 * non-empty. For in-place editing, hit-testing asks the base shape first and offers the
 * explanation editor only when the base finds nothing. Selection and the label list both pass
 * through to the explanation parts.
 */
using System.Collections.Specialized;
using System.Drawing;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Link;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;

using Elrevia.Together.DrawingSurface.ShapeLayout;
using static Elrevia.Together.DrawingSurface.ShapeLayout.StackLayout;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes
{
	public class StateShape : CombinedContainerTopShape
	{
		/// <summary>
		/// Text shape holding the explanation; its Text is set only by updateExplanation and is
		/// read by getLabelCollection.
		/// </summary>
		private	    MultiTextShape                     explanation;
		/// <summary>
		/// Collapsible wrapper around explanation; it starts hidden and is shown or hidden by
		/// updateExplanation.
		/// </summary>
		private ExpandableShape                        explanationExp;
		/// <summary>
		/// Editor bound to the "$explanation" property, returned by getShapeInplace when a point
		/// falls on explanationExp.
		/// </summary>
		private                                        IShapeInplace inplaceExplanation;
		
		public StateShape( Reference reference, IDiagramElement parent ) : base( reference, parent )
		{
			explanation          = new MultiTextShape();
			explanation.Style    = StyleFactory.Instance.createMultiTextStyle();
			LineSeparatorShape mySeparator   = new LineSeparatorShape();
			
			explanationExp       = new ExpandableShape( true, true );
			// With AutoExpand off and Visible false, the block stays hidden until
			// updateExplanation finds explanation text.
			explanationExp.AutoExpand        = false;
			explanationExp.Visible           = false;
			explanationExp.LabelShape.Style  = StyleFactory.Instance.createExplanationStyle();
			explanationExp.LabelShape.Text   = ResourcesAccess.ResManager.CallerResourceProvider().GetString( "StateShape.Explanation" );
			explanationExp.ContentContainer.add( explanation  );
			
			CompartmentShape         InternalTransitions   = new CompartmentShape( this, "Internal Transition", true );
			( (ExpandableShape) InternalTransitions ).LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString( "StateShape.InternalTransitions" );
			InternalTransitions.Visible      = false;
			( (ExpandableShape) InternalTransitions ).AutoVisible     = true;
			
			CompartmentShape         DeferredEvents        = new CompartmentShape( this, "Deferred Event", true );
			( (ExpandableShape) DeferredEvents ).LabelShape.Text      = ResourcesAccess.ResManager.CallerResourceProvider().GetString( "StateShape.DeferredEvents" );
			DeferredEvents.Visible           = false;
			( (ExpandableShape) DeferredEvents ).AutoVisible          = true;
			
			
			// The names passed here match the ones given to the CompartmentShape constructors
			// above.
			registerCompartment( InternalTransitions, "Internal Transition" );
			registerCompartment( DeferredEvents,      "Deferred Event" );
			
			
			DefaultContainer.add( StereotypeShape  );
			DefaultContainer.add( NameLabelShape   );
			DefaultContainer.add( explanationExp   );
			DefaultContainer.add( InternalTransitions   );
			DefaultContainer.add( DeferredEvents   );
			DefaultContainer.add( mySeparator      );
			// ContentShape is added last and is the only part given USEEXTRASPACE, so spare space
			// in the stack layout goes to it.
			DefaultContainer.add( ContentShape, new Constraints( StackLayout.Constraints.USEEXTRASPACE ) );

			inplaceExplanation     = new PropertyShapeInplace( this, explanationExp, "TextArea", "$explanation" );
		}
		
		public override IShapeInplace  getShapeInplace( Point p )
		{
			IShapeInplace i = base.getShapeInplace( p );
			// Only reached when the base shape offers no editor, so the base shape's editors take
			// precedence over the explanation editor.
			if( i == null )
			{
				if( explanationExp.containsPoint( p.X, p.Y, 8 ) )
				{
					i = inplaceExplanation;
				}
			}
			return i;
		}
		
		protected override AbstractFigure createFigure()
		{
			return new RoundRectFigure();
		}
		
		protected override void doSpecificUpdate()
		{
			updateExplanation();
		}

		private void updateExplanation()
		{
			// Reads the explanation from the model entity on every update, so edits made elsewhere
			// show up here.
			string expl = ((PropertyMap) (ElementReference.getEntity())).getPropertyValue( "$explanation" );
			if( expl != null && expl.Length > 0 )
			{
				explanationExp.Visible = true;
				explanation.Text       = expl;
			}
			else
			{
				// The hidden case leaves explanation.Text unchanged, so it keeps the last
				// non-empty text.
				explanationExp.Visible = false;
			}
		}
		
		public override  StringCollection getLabelCollection()
		{
			StringCollection coll = base.getLabelCollection();
			// The explanation text is appended after the base shape's labels, even while the
			// explanation block is hidden.
			coll.Add( explanation.Text );
			return coll;
		}
		
		public override bool Selected
		{
			get {return base.Selected;}
			set
			{
				base.Selected     = value;
				
				// Passes selection on to the explanation block, so its selected state follows the
				// whole shape's.
				explanationExp.Selected         = value;
			}
		}
	}
}
