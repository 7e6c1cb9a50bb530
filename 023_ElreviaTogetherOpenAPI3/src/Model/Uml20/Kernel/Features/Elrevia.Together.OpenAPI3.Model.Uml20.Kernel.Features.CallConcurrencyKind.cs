using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
    /// <summary>
    /// Enumeration CallConcurrencyKind.
    /// </summary>
    public class CallConcurrencyKind
    {

        /// <summary>
        /// SEQUENTIAL enumeration value (represents sequential).
        /// </summary>
        public const string SEQUENTIAL = "sequential";

        /// <summary>
        /// GUARDED enumeration value (represents guarded).
        /// </summary>
        public const string GUARDED = "guarded";

        /// <summary>
        /// CONCURRENT enumeration value (represents concurrent).
        /// </summary>
        public const string CONCURRENT = "concurrent";
    }
}
