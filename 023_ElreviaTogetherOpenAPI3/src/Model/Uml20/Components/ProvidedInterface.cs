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
    public class ProvidedInterface
    {
        /// <summary>
        /// <p>An association that represents the link between an ObjectBehaviorPort and an Interface whose operations are all realized by the Classifier that owns the ObjectBehaviorPort (or a base of that Classifier). 
        ///</p>
        /// </summary>
        public const string METACLASS = "ProvidedInterface20";

        /// <summary>
        /// <p>An association that represents the link between an ObjectBehaviorPort and an Interface whose operations are all realized by the Classifier that owns the ObjectBehaviorPort (or a base of that Classifier). 
        ///</p>
        /// </summary>
        public ProvidedInterface()
        {
        }
        /// <returns>Classifier parents for ProvidedInterface</returns>
        public class generalizations
        {
            /// <summary>
            /// This kind only adds an identifier on top of Association and declares no properties
            /// of its own.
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
