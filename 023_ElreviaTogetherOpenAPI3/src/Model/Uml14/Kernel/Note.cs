namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// Note as present in UML model
    /// </summary>
    public class Note
    {
        /// <summary>
        /// The UML metaclass for UML "Note"
        /// </summary>
        public const string METACLASS = "Note";
        /// <summary>
        /// Initializes a new instance of the Note wrapper
        /// </summary>
        public Note()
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

        /// <summary>
        /// Generalizations for the UML metaclass "Note"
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
            /// "Note" inherits from "Comment"
            /// </summary>
            public static readonly System.Type Comment = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.Comment);
            /// <summary>
            /// "Note" inherits from "PackageableElement"
            /// </summary>
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
    }
}
