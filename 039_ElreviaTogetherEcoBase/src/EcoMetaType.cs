/*
 * Holds meta-type identifiers, each the matching EcoRegistrationClass value prefixed with "mt:".
 */
namespace Elrevia.Together.EcoBase {
    public struct EcoMetaType {
        public const string ECO_CLASS = "mt:eco:Class";
        public const string ECO_OPERATION = "mt:eco:Operation";
    }
}
