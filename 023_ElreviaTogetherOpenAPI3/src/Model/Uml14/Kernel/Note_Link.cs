namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// Note_Link as present in UML model
    /// </summary>
    public class Note_Link
    {
        /// <summary>
        /// The UML metaclass for UML "Note Link"
        /// </summary>
        public const string METACLASS = "Note Link";
        /// <summary>
        /// Initializes a new instance of the Note_Link wrapper
        /// </summary>
        public Note_Link()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Note Link"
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
            /// "Note Link" inherits from "ModelElement"
            /// </summary>
            public static readonly System.Type ModelElement = typeof(ModelElement);
            /// <summary>
            /// "Note Link" inherits from "BinaryLink"
            /// </summary>
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
        }
    }
}
