namespace Elrevia.Together.OpenAPI3.Model.Uml14.Components
{
    /// <summary>
    /// Component_Diagram as present in UML model
    /// </summary>
    public class Component_Diagram
    {
        /// <summary>
        /// The UML metaclass for UML "Component Diagram"
        /// </summary>
        public const string METACLASS = "Component Diagram";
        /// <summary>
        /// Initializes a new instance of the Component_Diagram wrapper
        /// </summary>
        public Component_Diagram()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Component Diagram"
        /// </summary>
        public class generalizations
        {
            /// <summary>
            /// Initializes a new instance of the generalizations wrapper
            /// </summary>
            public generalizations()
            {
            }

            /// <summary>
            /// "Component Diagram" inherits from "DesignDiagram"
            /// </summary>
            public static readonly System.Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
        }
    }
}
