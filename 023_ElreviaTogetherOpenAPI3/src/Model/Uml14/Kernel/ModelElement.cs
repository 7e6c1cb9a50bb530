namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// ModelElement as present in UML model
    /// </summary>
    public class ModelElement
    {
        /// <summary>
        /// The UML metaclass for UML "ModelElement"
        /// </summary>
        public const string METACLASS = "ModelElement";
        /// <summary>
        /// Initializes a new instance of the ModelElement wrapper
        /// </summary>
        public ModelElement()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "ModelElement"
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
            /// "ModelElement" inherits from "Element"
            /// </summary>
            public static readonly System.Type Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.Element);
        }
    }
}
