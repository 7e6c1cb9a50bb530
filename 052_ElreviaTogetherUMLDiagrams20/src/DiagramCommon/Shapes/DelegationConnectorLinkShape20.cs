/*
 * Draws a delegation connector as a link with a pointer arrow at its destination end, styled by
 * TheSFLinkStyle. The nested ConnectorKindSatellitePropertyProvider supplies the text of the
 * link's "@kind" satellite: it reads that property from the element's reference and wraps it with
 * "<<>>". DelegationConnectorLinkViewmap creates these shapes and registers the provider's shared
 * instance for the "@kind" satellite.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;

using System;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes
{
    public class DelegationConnectorLinkShape20 : DiagramLinkShape
    {
        public DelegationConnectorLinkShape20( Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest ) :
            base( reference, parent, source, dest )
        {
            setEndDecoration( "pointer_arrow" );
        }

        protected override ShapeStyle createStyle()
        {
            return new TheSFLinkStyle();
        }

        #region ConnectorKindSatellitePropertyProvider
        public class ConnectorKindSatellitePropertyProvider : ISatellitePropertyProvider
        {                           

            private static ISatellitePropertyProvider aInstance;

            private ConnectorKindSatellitePropertyProvider()
            {
            }

            #region ISatellitePropertyProvider Members

            public String GetValue( IDiagramElement diagel, String propertyName )
            {
                // The cast requires the element's reference to be a PropertyMap, or it throws.
                // propertyName is ignored, so the provider always returns the "@kind" value,
                // whatever satellite it is attached to.
                return Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace.InplaceUtils.addBrackets( ((PropertyMap)diagel.ElementReference).getPropertyValue("@kind"),"<<>>");
            }

            #endregion

            public static ISatellitePropertyProvider Instance
            {
                get
                {
                    // The instance is created on first access and reused afterwards. Because the
                    // constructor is private, Instance is the only way to obtain the provider.
                    if( aInstance == null ){
                        aInstance = new ConnectorKindSatellitePropertyProvider();
                    }
                    return aInstance;
                }
            }
        }
        #endregion ConnectorKindSatellitePropertyProvider
    }
} // end of namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes
