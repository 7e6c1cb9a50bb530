namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// UMLLinkReferenceHelper as present in UML model
    /// </summary>
    public class UMLLinkReferenceHelper
    {
        /// <summary>
        /// The UML metaclass for UML "UMLLinkReferenceHelper"
        /// </summary>
        public const string METACLASS = "UMLLinkReferenceHelper";
        /// <summary>
        /// Initializes a new instance of the UMLLinkReferenceHelper wrapper
        /// </summary>
        public UMLLinkReferenceHelper()
        {
        }

        /// <summary>
        /// Descriptor for properties supported by this UML metaclass
        /// </summary>
        public class properties
        {
            /// <summary>
            /// Initializes a new instance of the properties wrapper
            /// </summary>
            public properties()
            {
            }
        }
    }
}
