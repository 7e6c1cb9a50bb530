using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
    /// <summary>
    /// Metadata for ClientSubsetsLink20.
    /// </summary>
    public class ClientSubsetsLink
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "ClientSubsetsLink20";

        /// <summary>
        /// Generalization data.
        /// </summary>
        public class generalizations
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public generalizations()
            {
            }
            /// <summary>
            /// The single base type; subsets-link behaviour comes from it.
            /// </summary>
            public static readonly System.Type SubsetsLink = typeof(SubsetsLink);
        }
    }
}
