/*
 * Gives the metaclass name for a UML 2.0 collaboration-occurrence type link and records the
 * Together Association class as its only parent. It declares no properties, aggregations or
 * associations.
 */
using Elrevia.Together.OpenAPI3.Model;
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Compositestructures
{
    #region User Code Region
    #region Using Directives
    using Elrevia.Together.OpenAPI3.Model.Metainfo;
    using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
    #endregion
    #endregion
    /// <interfacetype>
    /// <variationpoint>no</variationpoint>
    /// </interfacetype>
    public class UML20_Collaborations_CollaborationOccurrence__type
    {
        /// <summary>
        /// Unlike its neighbours, this registry string has no 20 suffix and matches the class name
        /// exactly.
        /// </summary>
        public const string METACLASS = "UML20_Collaborations_CollaborationOccurrence__type";

        public UML20_Collaborations_CollaborationOccurrence__type()
        {
        }
        /// <returns>Classifier parents for UML20_Collaborations_CollaborationOccurrence__type</returns>
        public class generalizations
        {
            /// <summary>
            /// Points at the Uml20.Together Association class, the same parent that
            /// ProvidedInterface and RequiredInterface use.
            /// </summary>
            public static readonly System.Type Association = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Together.Association);

            #region User Code Region
            #region Navigation Methods
            #endregion
            #region Finder Methods
            #endregion
            #region Creation Methods
            #endregion
            #endregion
        }
    }
}
