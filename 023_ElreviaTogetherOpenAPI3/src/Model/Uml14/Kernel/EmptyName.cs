namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// emptyname as present in UML model
    /// </summary>
    public class emptyname
    {
        /// <summary>
        /// The UML metaclass for UML "emptyname"
        /// </summary>
        public const string METACLASS = "emptyname";
        /// <summary>
        /// Initializes a new instance of the emptyname wrapper
        /// </summary>
        public emptyname()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "emptyname"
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
            /// "emptyname" inherits from "NamedElement"
            /// </summary>
            public static readonly System.Type NamedElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
        }
    }
}
