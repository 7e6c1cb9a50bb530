using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Interaction
{
    /// <summary>
    /// Metadata for SequenceDiagram20.
    /// </summary>
    public class SequenceDiagram
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "SequenceDiagram20";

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
            /// The meta-class string is "SequenceDiagram20" even though the class is named
            /// SequenceDiagram; lookups must use METACLASS, not the class name.
            /// </summary>
            public static readonly Type SD20_Int_InteractionDiagramGen = typeof(SD20_Int_InteractionDiagramGen);
        }
    }
}
