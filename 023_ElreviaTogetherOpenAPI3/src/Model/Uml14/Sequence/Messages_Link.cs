/*
 * Declares the Messages Link metaclass name and lists NamedElement, BinaryLink and ModelElement as
 * supertypes, the same set Message_Link lists, but declares no aggregations or associations.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Sequence
{
    public class Messages_Link
    {
        public const string METACLASS = "Messages Link";
        #region Metaclass properties
        #region Generalizations
        public class generalizations
        {
            public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
            public static readonly System.Type ModelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.ModelElement);
        }
        #endregion
        #endregion
    }
}
