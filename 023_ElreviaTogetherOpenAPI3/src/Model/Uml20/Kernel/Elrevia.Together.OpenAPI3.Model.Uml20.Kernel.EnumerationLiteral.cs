using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
    /// <summary>
    /// Metadata for EnumerationLiteral.
    /// </summary>
    public class EnumerationLiteral
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "EnumerationLiteral";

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
            /// The fully qualified name is needed because InstanceSpecification is in the Instances
            /// sub-namespace.
            /// </summary>
            public static readonly System.Type InstanceSpecification = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Instances.InstanceSpecification);
        }
    }
}
