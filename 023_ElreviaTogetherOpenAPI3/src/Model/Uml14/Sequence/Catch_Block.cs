/*
 * Declares the Catch Block metaclass name and records TogetherNode as its only supertype, held as
 * a Type value rather than through C# inheritance.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Sequence
{
    public class Catch_Block
    {
        public const string METACLASS = "Catch Block";
        #region Metaclass properties
        #region Generalizations
        public class generalizations
        {
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
        }
        #endregion
        #endregion
    }
}
