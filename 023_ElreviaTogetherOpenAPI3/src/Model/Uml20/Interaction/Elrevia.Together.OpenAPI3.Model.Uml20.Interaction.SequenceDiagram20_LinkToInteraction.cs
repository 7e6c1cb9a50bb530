/*
 * Supplies the "SequenceDiagram20_LinkToInteraction" meta-class name and one supertype. It has no
 * properties, aggregations or associations holders of its own.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction
{
    /// <summary>
    /// Metadata for SequenceDiagram20_LinkToInteraction.
    /// </summary>
    public class SequenceDiagram20_LinkToInteraction
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "SequenceDiagram20_LinkToInteraction";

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
            /// A single generalization to BinaryLink, kept in a static readonly System.Type field
            /// that is shared by all readers.
            /// </summary>
            public static readonly Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
        }
    }
}
