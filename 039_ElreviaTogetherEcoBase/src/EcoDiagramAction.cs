/*
 * Holds two action-name constants for diagrams, each beginning with a dollar sign.
 */
namespace Elrevia.Together.EcoBase {
    public struct EcoDiagramAction {
        public const string OPEN_SOURCE_ECO = "$open_source_eco";
        public const string OPEN_STATE_DIAGRAM = "$open_sequence_diagram";
    }
}
