/*
 * Declares the Internal Transition metaclass name, which matches the first argument of State's
 * INTERNAL_TRANSITION descriptor, and lists TogetherNode and UMLElement as supertypes; properties
 * is empty.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines
{
    public class Internal_Transition
    {
        public const string METACLASS = "Internal Transition";
        #region Metaclass properties
        #region Properties
        public class properties
        {
        }
        #endregion
        #region Generalizations
        public class generalizations
        {
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            public static readonly System.Type UMLElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.UMLElement);
        }
        #endregion
        #endregion
    }
}
