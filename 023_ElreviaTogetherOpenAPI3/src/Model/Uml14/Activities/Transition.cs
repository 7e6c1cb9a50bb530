namespace Elrevia.Together.OpenAPI3.Model.Uml14.Activities
{
    /// <summary>
    /// Transition as present in UML model
    /// </summary>
    public class Transition
    {
        /// <summary>
        /// The UML metaclass for UML "Transition"
        /// </summary>
        public const string METACLASS = "Transition";
        /// <summary>
        /// Initializes a new instance of the Transition wrapper
        /// </summary>
        public Transition()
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
        /// Generalizations for the UML metaclass "Transition"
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
            /// "Transition" inherits from "ModelElement"
            /// </summary>
            public static readonly System.Type ModelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.ModelElement);
            /// <summary>
            /// "Transition" inherits from "BinaryLink"
            /// </summary>
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
        }
    }
}
