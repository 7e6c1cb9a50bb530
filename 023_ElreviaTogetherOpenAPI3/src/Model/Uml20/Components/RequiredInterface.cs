using Elrevia.Together.OpenAPI3.Model;
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Components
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
    public class RequiredInterface
    {
        /// <summary>
        /// <p>An association that represents the link between an ObjectBehaviorPort and an Interface whose operations are all realized by the Classifier that is at the supplier end of the ObjectBehaviorPort and its Subsystems and SubsystemInstances.
        ///</p>
        /// </summary>
        public const string METACLASS = "RequiredInterface20";

        /// <summary>
        /// <p>An association that represents the link between an ObjectBehaviorPort and an Interface whose operations are all realized by the Classifier that is at the supplier end of the ObjectBehaviorPort and its Subsystems and SubsystemInstances.
        ///</p>
        /// </summary>
        public RequiredInterface()
        {
        }
        /// <returns>Classifier parents for RequiredInterface</returns>
        public class generalizations
        {
            /// <summary>
            /// Mirrors ProvidedInterface: only an identifier and an Association parent.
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
