/*
 * Declares the Extension Point metaclass name, matching the string in Use_Case's EXTENSION_POINT
 * descriptor, and records TogetherNode and UMLElement as its two supertypes.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Usecases
{
    public class Extension_Point
    {
        public const string METACLASS = "Extension Point";
        #region Metaclass properties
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
