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
    public class Part
    {
        /// <summary>
        /// <p>A Part represents a structure of communicating entities that is used to carry out a specific task. The same Part may be used to model multiple contexts. It generally diagrams to a event trace or behavior diagram .
        ///</p>
        /// </summary>
        public const string METACLASS = "Part20";

        /// <summary>
        /// <p>A Part represents a structure of communicating entities that is used to carry out a specific task. The same Part may be used to model multiple contexts. It generally diagrams to a event trace or behavior diagram .
        ///</p>
        /// </summary>
        public Part()
        {
        }
        /// <returns>All Property Data for Part</returns>
        public class properties
        {
        }

        /// <returns>Classifier parents for Part</returns>
        public class generalizations
        {
            /// <summary>
            /// Part is listed with four parents, including EncapsulatedClassifier, so a Part can
            /// itself own ports and parts.
            /// </summary>
            public static readonly System.Type TogetherNode = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);

            public static readonly System.Type ConnectableElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.ConnectableElement);

            public static readonly System.Type MultiplicityElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features.MultiplicityElement);

            public static readonly System.Type EncapsulatedClassifier = typeof (EncapsulatedClassifier);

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
