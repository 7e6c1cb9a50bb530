/*
 * Shows a package on a class diagram as a top-level package shape or as an inner member row with
 * an in-place name editor. Both forms are hidden when the show-packages option is off. Their name
 * text, alias first and plain name otherwise, is set only while visible. The top shape also
 * receives the stereotype, converted to its package display name.
 */
namespace Elrevia.Together.DiagramClass.Viewmap
{
using System;
using System.Text;

using Elrevia.Together.DiagramBasics.Shapes;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramClass.CommonFacilities;
using Elrevia.Together.DiagramClass.Shapes;
using Elrevia.Together.Core.Util;

using Elrevia.Together.OpenAPI3.Diagram.Common;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Model.Elements;

public class PackageViewmap : MutableNodeViewmap 
{
    public PackageViewmap()
        : base()
    {  }

    /// <summary>
    /// Adds a NameShapeInplace, so the package name can be edited directly in the inner row.
    /// </summary>
    protected override IElementShape createInnerShape(IDiagramElement diagel)
    {
        InnerMemberShape
            shape = base.createInnerShape(diagel, false) as InnerMemberShape;

        IShapeInplace 
            nameEditor = new NameShapeInplace(shape);
        shape.addShapeInplace(nameEditor);

        return shape;
    }

    protected override IElementShape createTopShape(IDiagramElement diagel)
    {
        return new PackageShape();
    }

    protected override void updateTopProperties(IElementShape shape,
                                                IDiagramElement diagel,
                                                bool modelChanged)
    {
        // Visibility is recomputed from the option on each call, so toggling the option hides or
        // shows shapes on the next update.
        shape.Visible = ViewmapUtil.getPropertyAsBool(DiagramOptions.getOption(
			ClassOptionsManager.SHOW_PACKAGES_PROPERTY));

        if (shape.Visible)
        {
            shape.setPropertyValue(ElementShape.NAME_PROPERTY, getDisplayString(diagel, false));        
        }

        // The stereotype is written even when the shape is hidden; a null stereotype is passed
        // through without conversion.
        String
            stereotype = diagel.getProperty(ElementShape.STEREOTYPE_PROPERTY);

        if(stereotype != null)
        {
            stereotype = PropValueConverterManager.getConverter().getPackageStereotypeName(stereotype);
        }

        shape.setPropertyValue(ElementShape.STEREOTYPE_PROPERTY, stereotype);
    }


    protected override void updateInnerProperties(IElementNodeShape shape,
                                                  IDiagramElement diagel,
                                                  bool modelChanged)
    {
        shape.Visible = ViewmapUtil.getPropertyAsBool(DiagramOptions.getOption(
			ClassOptionsManager.SHOW_PACKAGES_PROPERTY));

        if (shape.Visible)
        {
            shape.setPropertyValue(InnerMemberShape.NAME_PROPERTY, getDisplayString(diagel, false));
        }
    }
    
    /// <summary>
    /// Returns the alias when it is non-empty, otherwise the name.
    /// </summary>
    private string getDisplayString(IDiagramElement dia, bool with_namespace)
    {
        StringBuilder 
            buffer = new StringBuilder();
        String 
            alias = dia.getProperty(ClassProperties.ALIAS);
        if(alias == null || alias.Length == 0)
        {
            alias = dia.getProperty(ClassProperties.NAME);
        }
        buffer.Append(alias);
        return buffer.ToString();
    }
}
}
