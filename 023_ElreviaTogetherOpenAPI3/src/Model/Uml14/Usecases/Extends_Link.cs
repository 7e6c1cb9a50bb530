/*
 * Declares the Extends Link metaclass name, which Use_Case's EXTENDS_LINK descriptor repeats as
 * its first argument, and records ModelElement and BinaryLink as supertypes; properties is empty.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Usecases
{
    public class Extends_Link
    {
        public const string METACLASS = "Extends Link";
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
