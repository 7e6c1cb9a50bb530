using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
    /// <summary>
    /// Enumeration AggregationKind.
    /// </summary>
    public class AggregationKind
    {

        /// <summary>
        /// NONE enumeration value (represents $aggregationNone).
        /// </summary>
        public const string NONE = "$aggregationNone";

        /// <summary>
        /// SHARED enumeration value (represents $aggregationShared).
        /// </summary>
        public const string SHARED = "$aggregationShared";

        /// <summary>
        /// COMPOSITE enumeration value (represents $aggregationComposite).
        /// </summary>
        public const string COMPOSITE = "$aggregationComposite";
    }
}
