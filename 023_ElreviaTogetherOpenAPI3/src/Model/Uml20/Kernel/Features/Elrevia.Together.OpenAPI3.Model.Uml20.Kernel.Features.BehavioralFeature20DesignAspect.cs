using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
    /// <summary>
    /// Metadata for BehavioralFeature20DesignAspect.
    /// </summary>
    public class BehavioralFeature20DesignAspect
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
            /// BehavioralFeature.
            /// </summary>
            public static readonly System.Type BehavioralFeature = typeof(BehavioralFeature);
        }
    }
}
