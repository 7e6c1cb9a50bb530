/*
 * Declares the AbstractState metaclass name and three supertypes held as Type values; End_State,
 * Start_State and State each name this class in their own generalizations, so it is the parent
 * they all share.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines
{
    public class AbstractState
    {
        public const string METACLASS = "AbstractState";
        #region Metaclass properties
        #region Generalizations
        public class generalizations
        {
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            public static readonly System.Type UMLElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.UMLElement);
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
        #endregion
        #endregion
    }
}
