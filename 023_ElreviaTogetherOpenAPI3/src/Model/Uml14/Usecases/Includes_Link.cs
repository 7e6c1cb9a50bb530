/*
 * Declares the Includes Link metaclass name, the first argument of Use_Case's INCLUDES_LINK
 * descriptor, and lists ModelElement then BinaryLink as supertypes, the same pair Extends_Link
 * lists.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Usecases
{
    public class Includes_Link
    {
        public const string METACLASS = "Includes Link";
        #region Metaclass properties
        #region Properties
        public class properties
        {
        }
        #endregion
        #region Generalizations
        public class generalizations
        {
            public static readonly System.Type ModelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.ModelElement);
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
        }
        #endregion
        #endregion
    }
}
