/*
 * Holds metaclass name strings for state-machine elements and two diagram kinds.
 */
namespace Elrevia.Together.EcoBase {
    public struct EcoMetaclass {
        /// <summary>
        /// Every public value here starts with this text, but each is a full literal, not built
        /// from it.
        /// </summary>
        private const string ECOPREFIX = "Eco";
        public const string STATE = "EcoState";
        public const string START = "EcoStart State";
        public const string END = "EcoEnd State";
        public const string LINK_TRANSITION = "EcoTransition";
        public const string REGION = "EcoRegion20";
        public const string ECO_DIAGRAM_CLASS = "Eco Class Diagram";
        public const string ECO_DIAGRAM_STATECHART = "Eco State Diagram";
    }
}
