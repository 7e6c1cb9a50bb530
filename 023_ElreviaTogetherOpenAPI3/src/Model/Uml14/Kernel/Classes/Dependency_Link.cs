namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.Classes
{
    /// <summary>
    /// Dependency_Link as present in UML model
    /// </summary>
    public class Dependency_Link
    {
        /// <summary>
        /// The UML metaclass for UML "Dependency Link"
        /// </summary>
        public const string METACLASS = "Dependency Link";
        /// <summary>
        /// Initializes a new instance of the Dependency_Link wrapper
        /// </summary>
        public Dependency_Link()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Dependency Link"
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
            /// "Dependency Link" inherits from "BinaryLink"
            /// </summary>
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
            /// <summary>
            /// "Dependency Link" inherits from "LanguageDependentElement"
            /// </summary>
            public static readonly System.Type LanguageDependentElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.LanguageDependentElement);
        }
    }
}
