namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.Classes
{
    /// <summary>
    /// Generalization_Link as present in UML model
    /// </summary>
    public class Generalization_Link
    {
        /// <summary>
        /// The UML metaclass for UML "Generalization Link"
        /// </summary>
        public const string METACLASS = "Generalization Link";
        /// <summary>
        /// Initializes a new instance of the Generalization_Link wrapper
        /// </summary>
        public Generalization_Link()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Generalization Link"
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
            /// "Generalization Link" inherits from "BinaryLink"
            /// </summary>
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
            /// <summary>
            /// "Generalization Link" inherits from "LanguageDependentElement"
            /// </summary>
            public static readonly System.Type LanguageDependentElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.LanguageDependentElement);
        }
    }
}
