using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// Implementation of the Link Shape
    /// </summary>
    public class TransitionLinkShape20 : DiagramLinkShape
    {
        public TransitionLinkShape20(Reference reference, IDiagramElement parent, 
            IDiagramElement source, IDiagramElement dest)
            : base(reference, parent, source, dest) { }

        #region style

        protected override void updateStyle()
        {
            // Transitions always end in a pointer arrow, whatever the style settings are.
            setEndDecoration("pointer_arrow");
        }
        #endregion

        /// <summary>
        /// TriggerSatellitePropertyProvider represents the content of 
        /// the Preview of the satellite
        /// </summary>
        public class TriggerSatellitePropertyProvider : ISatellitePropertyProvider
        {
            static ISatellitePropertyProvider theInstance;
            private TriggerSatellitePropertyProvider()
            { }

            /// <summary>
            /// Gets the preview string.
            /// </summary>
            /// <param name="diagel">the Diagram element for which we want to get the preview string</param>
            /// <param name="propertyName">the property's value will be shown in the preview</param>
            public string GetValue(IDiagramElement diagel, string propertyName)
            {
                // The property name is ignored. The value shown is always the transition's trigger
                // text.
                return InplaceUtils.getTransitionValue((Element)diagel.ElementEntity);
            }

            public static ISatellitePropertyProvider Instance
            {
                get
                {
                    // A lazy singleton. The null check is not synchronized.
                    if (theInstance == null)
                    {
                        theInstance = new TriggerSatellitePropertyProvider();
                    }
                    return theInstance;
                }
            }
        }
    }
}
