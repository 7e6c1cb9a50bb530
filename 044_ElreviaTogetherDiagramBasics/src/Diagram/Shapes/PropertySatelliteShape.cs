/*
 * Shows one named property of a related "reference parent" element as a text label, and can let
 * the user edit that property in place. The parent is looked up through DEUtil the first time it
 * is needed, and its ShapeChanged event is subscribed until dispose. On each update the value is
 * read through the provider if there is one, otherwise straight from the parent's reference,
 * diagram wrap options are applied, and the label text is replaced only when something changed.
 * Visibility and paint layer follow the reference parent, and painting is ordered after a related
 * element found through DEUtil.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;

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
	/// Summary description for PropertySatelliteShape.
	/// </summary>
	public class PropertySatelliteShape : TopShape
	{
		private IShapeInplace fld_nameInplace;
		private ArrayList paintPred;
		private String fld_propertyName;
		private MultiTextShape fld_labelShape;
		private ISatellitePropertyProvider fld_propertyConverter;
		private IDiagramElement fld_referenceParentElement;
		
		/// <summary>
		/// The label fills the default container with zero insets. Reading ReferenceParentElement
		/// when building the inplace editor resolves the parent and subscribes to it. When readOnly
		/// is true, NameInplace stays null, so both inplace accessors return null.
		/// </summary>
		public PropertySatelliteShape( Reference reference, IDiagramElement parent, String propName, ISatellitePropertyProvider valueConverter, bool readOnly )
		:base(reference, parent)
		{
			fld_propertyName		= propName;
			fld_propertyConverter	= valueConverter;
			MinimumSize = new Size( 10, 10 );
			//create label shape
			fld_labelShape = new MultiTextShape();
			fld_labelShape.Style = StyleFactory.Instance.createNameStyle();
			fld_labelShape.Alignment = TextShape.CENTER_ALIGNMENT;
			DefaultContainer.Insets = new Insets(0, 0, 0, 0);
			DefaultContainer.add(fld_labelShape);
			//deal with transparency
			Transparent = true;
			//deal with shape inplace
			if(!readOnly)
				NameInplace = new SatelliteInplace( ReferenceParentElement, this, PropertyName );
		}

		private class SatelliteInplace : PropertyShapeInplace
		{
			public SatelliteInplace( IDiagramElement diagel, INodeShape shape, String propName )
				: base(diagel, shape, propName)
			{
			}

			/// <summary>
			/// Writes only when the shown text is empty or differs from the edit; Text is the
			/// display value, so with a converter the comparison is made against converted text,
			/// and the write goes back through the same converter.
			/// </summary>
			public override void OnEditFinished(string newValue)
			{
				String curValue = Text;
				//avoid flooding (PropValue has a Listener on Repository side!)
				if( curValue==null || curValue.Length==0 || !curValue.Equals(newValue)) 
				{
					InplaceUtils.setReferencePropertyValue( Reference, PropertyName, newValue, PropertyConverter );
				}
			}
			
			public override String Text
			{
				get 
				{
					// Casts the reference to PropertyMap and converts the stored value for display
					// only when a converter is present.
					String result = ((PropertyMap)Reference).getPropertyValue(PropertyName);
					String converted = PropertyConverter==null?result:PropertyConverter.ConvertToDisplayValue(result);
					return converted;
				}
			}
		}
		
		private class SatelliteStyle : DynamicShapeStyle 
		{
			static Hashtable defaultState;
			
			static SatelliteStyle()
			{
				// Only DrawBorder is set; every other style property keeps its default.
				defaultState = new Hashtable(3, 1.0f);
				//no border 
				defaultState[ShapeStyleProperties.DrawBorder] = false;
			}

			protected override Hashtable getInitialState()
			{
				return defaultState;
			}
		}
		
		protected override ShapeStyle createStyle()
		{
			return new SatelliteStyle();
		}
		
		public override IShapeInplace BaseShapeInplace
		{
			get
			{
				return NameInplace;
			}
		}

		public override IShapeInplace getShapeInplace(Point p)
		{
			return NameInplace;
		}

		public override String ShapePosition
		{
			get
			{
				return "RelativeToReferenceParent";
			}
		}

		/// <summary>
		/// Built once and cached: holds the element DEUtil finds for the reference parent within
		/// this shape's Parent, or nothing if none is found. An empty result is cached too, so it
		/// is never looked up again.
		/// </summary>
		public override System.Collections.ICollection getPaintPredecessors()
		{
			if(paintPred == null)
			{
				paintPred = new ArrayList();
				IDiagramElement findPdEl = DEUtil.GetParentOfReferencedPropertyElement(this);
				//now try to find parent of parent which is a component
				IDiagramElement refRootPdEl = DEUtil.GetElementWithParent(findPdEl, Parent);
				if(refRootPdEl != null)
					paintPred.Add(refRootPdEl);				
			}
			return paintPred;
		}
		
		/// <summary>
		/// Ignores parentLayer and always paints in the reference parent's layer, keeping the label
		/// on the same layer as its element.
		/// </summary>
		public override int getPaintLayer(int parentLayer)
		{
			return ReferenceParentElement.getPaintLayer();
		}

		public override int Level
		{
			get
			{
				return 2;
			}
		}

		public override bool Visible
		{
			get
			{
				// Hidden whenever the reference parent is invisible or hidden, even if this shape
				// itself is visible.
				return base.Visible && ReferenceParentElement.Visible && !ReferenceParentElement.Hidden;
			}
		}

		public override void dispose()
		{
			base.dispose();
			
			// "free" the listener
			fld_referenceParentElement.ShapeChanged -= new ShapeChangeHandler( OnReferenceParentChanged );
		}

		protected override void doSpecificUpdate()
		{
			String newValue = null;
            if (fld_propertyConverter != null)
            {
                newValue = fld_propertyConverter.GetValue(ReferenceParentElement, PropertyName);
            }
            else
            {
                newValue = ReferenceParentElement.ElementReference.getPropertyValue(PropertyName);
            }

			bool wrapSettingChanged = false;
			// Options are unboxed with direct casts, so they must be stored as bool and int. The
			// wrap width is only read when the wrap option exists.
			object wrapOption = Diagram.getOption("Diagram.LinksLabelsWrap");
			if(wrapOption != null)
			{
				fld_labelShape.WordWrap = (bool)wrapOption;

				object wrapWidthOption = Diagram.getOption("Diagram.LinksLabelsWrapWidth");
				if(wrapWidthOption != null)
				{
					int oldWrapWidth = fld_labelShape.WordWrapWidth;
					int newWrapWidth = (int)wrapWidthOption;
					fld_labelShape.WordWrapWidth = newWrapWidth;
					if( oldWrapWidth != newWrapWidth )
					{
						wrapSettingChanged = true;
					}
				}
			}

			// A changed wrap width forces a refresh even when the text is unchanged. For example,
			// with text "x" and a width going from 100 to 120, the text is reassigned and category
			// 2 is raised. Changing only the wrap flag, with the same text and width, raises
			// nothing. String.Compare treats two nulls as equal.
			if(wrapSettingChanged || String.Compare(LabelShape.Text, newValue) != 0)
			{
				LabelShape.Text = newValue;
				updateEventCategory(2);
			}
		}

		public override StringCollection getLabelCollection()
		{
			StringCollection ret = base.getLabelCollection();
			ret.Add(LabelShape.Text);
			return ret;
		}

		/// <summary>
		/// Only CHANGED events matter: visibility categories are checked for the reported category,
		/// then this shape is marked changed so it updates from the parent.
		/// </summary>
		protected virtual void OnReferenceParentChanged( ShapeEventType type, IShape shape, int category )
		{
			if( type == ShapeEventType.CHANGED )
			{
				checkVisibilityCategories( category );
				
				changed();
			}
		}
		
		public String PropertyName
		{
			get
			{
				return fld_propertyName;
			}
		}
		
		protected TextShape LabelShape
		{
			get
			{
				return fld_labelShape;
			}
		}

		protected IDiagramElement ReferenceParentElement
		{
			get
			{
				// Resolved and subscribed only once, on first access; later calls return the
				// cached element without subscribing again.
				if(fld_referenceParentElement == null)
				{
					fld_referenceParentElement = DEUtil.GetParentOfReferencedPropertyElement(this);
					fld_referenceParentElement.ShapeChanged += new ShapeChangeHandler( OnReferenceParentChanged );
				}
				return fld_referenceParentElement;
			}
		}

		protected IShapeInplace NameInplace
		{
			get
			{
				return fld_nameInplace;
			}
			set
			{
				fld_nameInplace = value;
			}
		}
	}
}
