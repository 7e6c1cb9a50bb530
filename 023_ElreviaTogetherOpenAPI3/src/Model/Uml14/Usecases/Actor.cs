/*
 * Describes the Actor metaclass for use-case models with two aggregation descriptors,
 * generalizationLink and associationLink, empty properties and associations classes, and three
 * supertypes. Use_Case declares descriptors with the same two argument pairs through its own
 * private subclasses, so the two metaclasses stay alike only if both are edited.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Usecases
{
    public class Actor
    {
        public const string METACLASS = "Actor";
        #region Metaclass properties
        #region Properties
        public class properties
        {
        }
        #endregion
        #region Aggregations
        public class aggregations
        {
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData GENERALIZATION_LINK = new GENERALIZATIONLINKAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ASSOCIATION_LINK = new ASSOCIATIONLINKAggregationData();
            /// <summary>
            /// A private nested subclass whose constructor forwards two literals; no code outside
            /// aggregations can create another instance, so GENERALIZATION_LINK holds the only one.
            /// </summary>
            private class GENERALIZATIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal GENERALIZATIONLINKAggregationData() : base("Generalization Link", "generalizationLink")

                {
                }
            }

            private class ASSOCIATIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                /// <summary>
                /// "Association Link" with role associationLink is repeated word for word in
                /// Use_Case; neither literal is shared, so each copy changes alone.
                /// </summary>
                internal ASSOCIATIONLINKAggregationData() : base("Association Link", "associationLink")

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
        /// <summary>
        /// Supertypes are Type values, not C# base classes; Actor itself derives only from object.
        /// </summary>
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
