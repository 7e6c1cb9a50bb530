/*
 * Describes the Use Case metaclass, the richest use-case entry, with five aggregation descriptors,
 * empty properties and associations classes, and three supertypes. Three descriptors name
 * metaclasses declared beside it, Extends Link, Extension Point and Includes Link, while
 * generalizationLink and associationLink repeat Actor's pairs. System_Boundary's useCase
 * descriptor points back to this metaclass by its name string.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Usecases
{
    public class Use_Case
    {
        public const string METACLASS = "Use Case";
        #region Metaclass properties
        #region Properties
        public class properties
        {
        }
        #endregion
        #region Aggregations
        /// <summary>
        /// The five static fields are each assigned once, in declaration order, by this class's
        /// static initializer the first time any of them is read.
        /// </summary>
        public class aggregations
        {
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData GENERALIZATION_LINK = new GENERALIZATIONLINKAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData EXTENDS_LINK = new EXTENDSLINKAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ASSOCIATION_LINK = new ASSOCIATIONLINKAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData EXTENSION_POINT = new EXTENSIONPOINTAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData INCLUDES_LINK = new INCLUDESLINKAggregationData();
            private class GENERALIZATIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal GENERALIZATIONLINKAggregationData() : base("Generalization Link", "generalizationLink")

                {
                }
            }

            /// <summary>
            /// The first argument equals Extends_Link.METACLASS but is written as a literal, so the
            /// two must be changed together.
            /// </summary>
            private class EXTENDSLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal EXTENDSLINKAggregationData() : base("Extends Link", "extendsLink")

                {
                }
            }

            private class ASSOCIATIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal ASSOCIATIONLINKAggregationData() : base("Association Link", "associationLink")

                {
                }
            }

            /// <summary>
            /// Unlike the link descriptors around it, this one targets a node metaclass,
            /// Extension_Point, whose supertypes are TogetherNode and UMLElement.
            /// </summary>
            private class EXTENSIONPOINTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal EXTENSIONPOINTAggregationData() : base("Extension Point", "extensionPoint")

                {
                }
            }

            private class INCLUDESLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                /// <summary>
                /// includesLink ends the list; its string equals Includes_Link.METACLASS and, like
                /// the others, must be kept in step by hand.
                /// </summary>
                internal INCLUDESLINKAggregationData() : base("Includes Link", "includesLink")

                {
                }
            }
        }
        #endregion
        #region Associations
        /// <summary>
        /// Declared without members, so Use Case records no binary associations.
        /// </summary>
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
