namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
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
            /// "Dependency Link" inherits from "ModelElement"
            /// </summary>
            public static readonly System.Type ModelElement = typeof(ModelElement);
            /// <summary>
            /// "Dependency Link" inherits from "CoreDependency"
            /// </summary>
            public static readonly System.Type CoreDependency = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.CoreDependency);
        }
    }
}
