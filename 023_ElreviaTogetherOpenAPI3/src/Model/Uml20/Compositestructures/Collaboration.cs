using System;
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
    public class Collaboration
    {
        /// <summary>
        /// <p>A Collaboration represents a structure of communicating entities that is used to carry out a specific task. The same Collaboration may be used to model multiple contexts. It generally diagrams to a event trace or behavior diagram .
        ///</p>
        /// </summary>
        public const string METACLASS = "Collaboration20";

        /// <summary>
        /// <p>A Collaboration represents a structure of communicating entities that is used to carry out a specific task. The same Collaboration may be used to model multiple contexts. It generally diagrams to a event trace or behavior diagram .
        ///</p>
        /// </summary>
        public Collaboration()
        {
        }
        /// <returns>Classifier parents for Collaboration</returns>
        public class generalizations
        {
            /// <summary>
            /// StructuredClassifier is named without a namespace because it lives in this same
            /// namespace.
            /// </summary>
            public static readonly System.Type TogetherNode = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);

            /// <summary>
            /// Collaboration gets its Part children through StructuredClassifier rather than
            /// declaring any of its own.
            /// </summary>
            public static readonly System.Type StructuredClassifier = typeof (StructuredClassifier);

            public static readonly System.Type AutosynchronizedPackageableElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Together.AutosynchronizedPackageableElement);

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
