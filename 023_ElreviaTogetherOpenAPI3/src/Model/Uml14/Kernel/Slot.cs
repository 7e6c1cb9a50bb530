namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// Slot as present in UML model
    /// </summary>
    public class Slot
    {
        /// <summary>
        /// The UML metaclass for UML "Slot"
        /// </summary>
        public const string METACLASS = "Slot";
        /// <summary>
        /// Initializes a new instance of the Slot wrapper
        /// </summary>
        public Slot()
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
        /// Generalizations for the UML metaclass "Slot"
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
            /// "Slot" inherits from "TogetherNode"
            /// </summary>
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            /// <summary>
            /// "Slot" inherits from "emptyname"
            /// </summary>
            public static readonly System.Type emptyname = typeof (emptyname);
            /// <summary>
            /// "Slot" inherits from "UMLElement"
            /// </summary>
            public static readonly System.Type UMLElement = typeof (UMLElement);
        }
    }
}
