/*
 * Describes the Message Link metaclass: one binary association, dependencies, whose elements are
 * Kernel's Dependency_Link, and three supertypes held as Type values. Its associations descriptor
 * is built once by the nested class's static initializer, and the aggregations class is declared
 * empty.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Sequence
{
    public class Message_Link
    {
        public const string METACLASS = "Message Link";
        #region Metaclass properties
        #region Aggregations
        public class aggregations
        {
        }
        #endregion
        #region Associations
        public class associations
        {
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData DEPENDENCIES = new DEPENDENCIESAssociationData();
            private class DEPENDENCIESAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData

            {
                private static readonly string name = "dependencies";
                private static readonly System.Type elementType = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.Dependency_Link);
                /// <summary>
                /// Passes the role name twice, false and an uncast null; Return_Link declares an
                /// identical descriptor in its own private class, so a change to one does not reach
                /// the other.
                /// </summary>
                internal DEPENDENCIESAssociationData() : base(elementType, name, name, false, null)

                {
                }
            }
        }
        #endregion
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
