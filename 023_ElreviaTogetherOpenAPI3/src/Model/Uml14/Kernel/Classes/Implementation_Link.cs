namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.Classes
{
    /// <summary>
    /// Implementation_Link as present in UML model
    /// </summary>
    public class Implementation_Link
    {
        /// <summary>
        /// The UML metaclass for UML "Implementation Link"
        /// </summary>
        public const string METACLASS = "Implementation Link";
        /// <summary>
        /// Initializes a new instance of the Implementation_Link wrapper
        /// </summary>
        public Implementation_Link()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Implementation Link"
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
            /// "Implementation Link" inherits from "BinaryLink"
            /// </summary>
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
            /// <summary>
            /// "Implementation Link" inherits from "LanguageDependentElement"
            /// </summary>
            public static readonly System.Type LanguageDependentElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.LanguageDependentElement);
        }
    }
}
