/*
 * Holds the single template property key for a diagram name.
 */
namespace Elrevia.Together.EcoBase {
    public struct EcoTemplateProperty {
        public const string DIAGRAM_NAME = "DiagramName";
    }
}
