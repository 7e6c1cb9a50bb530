namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// Package_Diagram as present in UML model
    /// </summary>
    public class Package_Diagram
    {
        /// <summary>
        /// The UML metaclass for UML "Package Diagram"
        /// </summary>
        public const string METACLASS = "Package Diagram";
        /// <summary>
        /// Initializes a new instance of the Package_Diagram wrapper
        /// </summary>
        public Package_Diagram()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Package Diagram"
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
            /// "Package Diagram" inherits from "DesignDiagram"
            /// </summary>
            public static readonly System.Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
            /// <summary>
            /// "Package Diagram" inherits from "PackageableElement"
            /// </summary>
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
    }
}
