using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
    /// <summary>
    /// Metadata for AssociatesLink20DesignAspect.
    /// </summary>
    public class AssociatesLinkDesignAspect
    {

        /// <summary>
        /// Property data.
        /// </summary>
        public class properties
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public properties()
            {
            }
        }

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
            /// The design aspect adds no properties of its own and takes everything from
            /// AssociatesLink.
            /// </summary>
            public static readonly System.Type AssociatesLink = typeof(AssociatesLink);
        }
    }
}
