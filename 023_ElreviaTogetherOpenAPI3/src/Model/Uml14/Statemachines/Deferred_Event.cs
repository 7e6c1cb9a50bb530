/*
 * Declares the Deferred Event metaclass name, whose text State passes to its DEFERRED_EVENT
 * aggregation descriptor, and lists TogetherNode and UMLElement as supertypes; the properties
 * class has no members.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines
{
    public class Deferred_Event
    {
        public const string METACLASS = "Deferred Event";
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
