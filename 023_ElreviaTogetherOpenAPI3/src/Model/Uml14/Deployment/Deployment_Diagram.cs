namespace Elrevia.Together.OpenAPI3.Model.Uml14.Deployment
{
    /// <summary>
    /// Deployment_Diagram as present in UML model
    /// </summary>
    public class Deployment_Diagram
    {
        /// <summary>
        /// The UML metaclass for UML "Deployment Diagram"
        /// </summary>
        public const string METACLASS = "Deployment Diagram";
        /// <summary>
        /// Initializes a new instance of the Deployment_Diagram wrapper
        /// </summary>
        public Deployment_Diagram()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Deployment Diagram"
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
            /// "Deployment Diagram" inherits from "DesignDiagram"
            /// </summary>
            public static readonly System.Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
        }
    }
}
