/*
 * Displays a class property as an inner member row. createShape attaches a PropertyInplace editor
 * so the row can be edited in place. updateInnerProperties decides visibility from the diagram
 * options and the property's Visibility, fills the text from PropertyTranslator, and sets italic
 * and underline styling.
 */
namespace Elrevia.Together.DiagramClass.Viewmap
{
using System;
using System.Windows.Forms;

using Elrevia.Together.DiagramBasics.Shapes;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramClass.CommonFacilities;
using Elrevia.Together.DiagramClass.Shapes;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.Core.Util;

using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Common;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using System.Drawing;

public class PropertyViewmap : MutableNodeViewmap 
{
    public PropertyViewmap()
        : base()
    {  }

    ////overriding section
    protected override IElementShape createShape(IDiagramElement diagel)
    {
        // Although this overrides createShape, it still builds the inner member shape from the
        // base and adds the property editor to it.
        InnerMemberShape
            shape = base.createInnerShape(diagel, false) as InnerMemberShape;

        IShapeInplace 
            attrEditor = new PropertyInplace(shape);
        shape.addShapeInplace(attrEditor);
		
        return shape;
    }

    protected override void updateInnerProperties(IElementNodeShape shape,
                                                  IDiagramElement diagel,
                                                  bool modelChanged)
    {
        bool
            wasVisible = shape.Visible;
        bool 
            showAttributes = ViewmapUtil.getPropertyAsBool(DiagramOptions.getOption(
			ClassOptionsManager.SHOW_PROPERTIES_PROPERTY));
        bool 
            showMembers = ViewmapUtil.getPropertyAsBool(DiagramOptions.getOption(ClassOptionsManager.SHOW_MEMBERS_PROPERTY));
        bool 
            showNonpublicMembers = ViewmapUtil.getPropertyAsBool(DiagramOptions.getOption(ClassOptionsManager.SHOW_NON_PUBLIC_MEMBERS_PROPERTY));
        
        String 
            visibility = diagel.getProperty("Visibility");
        // The row is shown only when both properties and members are enabled, and the property is
        // public ("0") or has no Visibility, unless non-public members are also enabled.
        shape.Visible = 
            showAttributes && showMembers != false &&
			(visibility == null || visibility.Equals("0") /*public*/ || showNonpublicMembers);

        if (shape.Visible)
        {
            shape.setPropertyValue(
				InnerMemberShape.NAME_PROPERTY,
				PropertyTranslator.getDisplayString(diagel.ElementEntity, DiagramOptions));

			// Styling is redone only when the model changed or the shape has just become visible,
			// which skips it on plain refreshes.
			if(modelChanged || !wasVisible)
			{
				bool 
					isAbstract = ViewmapUtil.convertFromString(diagel.getProperty("$abstract"));
				// Members of an interface are drawn in italics as abstract even without the
				// $abstract property.
				if((MetaclassFilter.INTERFACE).Equals(((IDiagramElement)diagel.ContainerHolder).Metaclass))
				{
					isAbstract = true;
				}
				shape.Style.updateStyle(FontStyle.Italic, isAbstract);

				bool 
					isStatic = ViewmapUtil.convertFromString(diagel.getProperty("Static"));
				shape.Style.updateStyle(FontStyle.Underline, isStatic);
			}
		}

    }
}
}
