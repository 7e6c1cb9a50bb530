namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// Class_Diagram as present in UML model
    /// </summary>
    public class Class_Diagram
    {
        /// <summary>
        /// The UML metaclass for UML "Class Diagram"
        /// </summary>
        public const string METACLASS = "Class Diagram";
        /// <summary>
        /// Initializes a new instance of the Class_Diagram wrapper
        /// </summary>
        public Class_Diagram()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Class Diagram"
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
            /// "Class Diagram" inherits from "DesignDiagram"
            /// </summary>
            public static readonly System.Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
        }
    }
}
