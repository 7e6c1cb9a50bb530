/*
 * Describes the Return Link metaclass with one binary association, dependencies, to Kernel's
 * Dependency_Link, and two supertypes, BinaryLink and ModelElement. Its descriptor takes the same
 * arguments as Message_Link's, but the supertype list differs.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Sequence
{
    public class Return_Link
    {
        public const string METACLASS = "Return Link";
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
                internal DEPENDENCIESAssociationData() : base(elementType, name, name, false, null)

                {
                }
            }
        }
        #endregion
        #region Generalizations
        /// <summary>
        /// Only two supertypes are listed; NamedElement, which Message_Link and Messages_Link both
        /// list, is absent, so a search of these fields for it finds nothing.
        /// </summary>
        public class generalizations
        {
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
            public static readonly System.Type ModelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.ModelElement);
        }
        #endregion
        #endregion
    }
}
