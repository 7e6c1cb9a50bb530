/*
 * Declares the Switch Block metaclass name, Activation's switch_blocks element type, and records
 * TogetherNode as its single supertype.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Sequence
{
    public class Switch_Block
    {
        public const string METACLASS = "Switch Block";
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
