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
    public class ConnectorKind
    {
        /// <summary>
        /// <p>The Ports are connected directly with no intermediary objects or parts.</p>
        /// </summary>
        public const string ASSEMBLY = "assembly";
        /// <summary>
        /// <p>The Ports are connected as an outside wrapper through an intermediary part that is not directly instantiated.</p>
        /// </summary>
        public const string DELEGATION = "delegation";
    }
}
