namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// Hyperlink as present in UML model
    /// </summary>
    public class Hyperlink
    {
        /// <summary>
        /// The UML metaclass for UML "Hyperlink"
        /// </summary>
        public const string METACLASS = "Hyperlink";
        /// <summary>
        /// Initializes a new instance of the Hyperlink wrapper
        /// </summary>
        public Hyperlink()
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
