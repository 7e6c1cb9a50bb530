/*
 * Provides the "DirectedRelationship" meta-class name and two supertypes. It declares no
 * properties, aggregations or associations.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
    /// <summary>
    /// Metadata for DirectedRelationship.
    /// </summary>
    public class DirectedRelationship
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "DirectedRelationship";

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
            /// The same supertype pair as AssociatesLink and SD20_Message: BinaryLink first, then
            /// UML20Element.
            /// </summary>
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
            public static readonly System.Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);
        }
    }
}
