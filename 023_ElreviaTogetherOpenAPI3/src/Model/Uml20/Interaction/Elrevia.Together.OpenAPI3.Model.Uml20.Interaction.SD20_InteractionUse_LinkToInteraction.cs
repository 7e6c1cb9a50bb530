/*
 * Describes the link meta-class whose name string SD20_InteractionUse passes, through
 * SD20_InteractionUse_LinkToInteraction.METACLASS, as the child kind of its linkToInteraction
 * aggregation. It exposes that name string and a single supertype.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction
{
    /// <summary>
    /// Metadata for SD20_InteractionUse_LinkToInteraction.
    /// </summary>
    public class SD20_InteractionUse_LinkToInteraction
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "SD20_InteractionUse_LinkToInteraction";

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
            /// The one supertype, held as a System.Type value. It is created once, when the
            /// generalizations class is first initialized.
            /// </summary>
            public static readonly Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
        }
    }
}
