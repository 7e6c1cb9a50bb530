/*
 * Describes the System Boundary metaclass with two aggregation descriptors, note and useCase, an
 * empty associations class and three supertypes. Each descriptor is a single object built by the
 * aggregations class's static initializer through a private subclass that forwards a metaclass
 * string and a camelCase role.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Usecases
{
    public class System_Boundary
    {
        public const string METACLASS = "System Boundary";
        #region Metaclass properties
        #region Aggregations
        public class aggregations
        {
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData NOTE = new NOTEAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData USE_CASE = new USECASEAggregationData();
            private class NOTEAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                /// <summary>
                /// The pair "Note" and "note" is also declared in State; the two are separate
                /// private classes, so changing one leaves the other as it is.
                /// </summary>
                internal NOTEAggregationData() : base("Note", "note")

                {
                }
            }

            private class USECASEAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                /// <summary>
                /// "Use Case" equals Use_Case.METACLASS but is a separate literal, so renaming that
                /// constant does not update this string.
                /// </summary>
                internal USECASEAggregationData() : base("Use Case", "useCase")

                {
                }
            }
        }
        #endregion
        #region Associations
        public class associations
        {
        }
        #endregion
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
