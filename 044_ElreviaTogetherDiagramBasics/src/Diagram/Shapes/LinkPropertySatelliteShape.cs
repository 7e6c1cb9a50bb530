/*
 * Draws one property of a link as a floating label at an absolute position, with a transparent,
 * borderless and shadowless label style whose other defaults come from the link's style. Selecting
 * the label highlights the link's diagram element and its other property labels, and clearing the
 * selection removes that highlight. The link's diagram element is found through the parent of this
 * shape's own element reference.
 */
using System;
using System.Collections;
using System.Drawing;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary>
	/// Summary description for LinkPropertySatelliteShape.
	/// </summary>
	public class LinkPropertySatelliteShape : PropertySatelliteShape
	{
		/// <summary>
		/// Position prescription handed in by the viewmap; stored unchanged and only read back
		/// through PositionPrescription.
		/// </summary>
		private int fld_placementPrescription;

		public LinkPropertySatelliteShape( Reference reference, IDiagramElement parent, String propName, ISatellitePropertyProvider valueConverter, int positionPrescription, bool readOnly )
			:base(reference, parent, propName, valueConverter, readOnly)
		{
			//remember prescription
			fld_placementPrescription		= positionPrescription;
			// Replaces the name style set by the base constructor, then fills the remaining
			// defaults from the reference parent's style; reading ReferenceParentElement here also
			// resolves that parent and subscribes to its changes.
			LabelShape.Style = new LabelStyle();
			LabelShape.Style.setDefaultStyle(ReferenceParentElement.Style, true);
			IDiagramElement parentEl = GetParentDiagramElement();
			if(parentEl != null)
			{
				// A label created while its link is selected or highlighted starts highlighted
				// with the label selection pen, so it matches the rest of the selection.
				if(parentEl.Selected || parentEl.Highlighted)
				{
					Highlighted = true;
					HighlightPen = DiagramLinkShape.LABEL_SELECTION_PEN;
				}
			}
		}

		private class LabelStyle : DynamicShapeStyle
		{

			/// <summary>
			/// getInitialState returns this same static table on every call, so all LabelStyle
			/// instances start from one shared table.
			/// </summary>
			static Hashtable defaultState;
			
			static LabelStyle()
			{
				defaultState = new Hashtable(4, 1.0f);
				defaultState[ShapeStyleProperties.BackColor] = Color.Transparent;
				defaultState[ShapeStyleProperties.DrawBorder] = false;
				defaultState[ShapeStyleProperties.DrawShadow] = false;
			}

			protected override Hashtable getInitialState()
			{
				return defaultState;
			}
		}

		public override string ShapePosition
		{
			get
			{
				return "Absolute";
			}
		}

		public override bool Selected
		{
			get
			{
				return base.Selected;
			}
			set
			{
				bool oldSelected = Selected;
				base.Selected = value;
				// Only a real change is passed on: setting Selected to its current value leaves
				// the parent and the other labels untouched.
				if(oldSelected != value)
				{
					//update parent's selection
					IDiagramElement parentDiagramElement = GetParentDiagramElement();
					if(parentDiagramElement != null)
					{
						parentDiagramElement.Highlighted = value;
						//also update brother label's
						System.Collections.ICollection brothers = DEUtil.GetReferencedPropertyElements(parentDiagramElement);
						// Each other label gets the selection pen when selecting and a null pen
						// when deselecting, so it mirrors this label's state.
						foreach(IDiagramElement brotherLabelEl in brothers)
						{
							if(brotherLabelEl != this)
							{
								brotherLabelEl.HighlightPen = value ? DiagramLinkShape.LABEL_SELECTION_PEN : null;
								brotherLabelEl.Highlighted = value;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the diagram element whose ID matches the unique name of this element reference's
		/// parent, or null when there is no parent reference.
		/// </summary>
		private IDiagramElement GetParentDiagramElement()
		{
			Reference parent = ElementReference.getParentReference();
			if(parent != null)
				return Diagram.getDiagramElement(parent.getUniqueName().getID());
			return null;
		}

		public int PositionPrescription
		{
			get
			{
                return fld_placementPrescription;
			}
		}
	}
}
