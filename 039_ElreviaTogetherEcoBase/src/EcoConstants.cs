/*
 * Groups string constants: a static identity-object name and, in LinkRole, the role texts Client
 * and Supplier.
 */
namespace Elrevia.Together.EcoBase {
    public sealed class EcoConstants
    {
        public static string ECO_IDENTITY_OBJECT = "ecoModel_o";

        public EcoConstants() {
        }

        public struct LinkRole {
            public const string CLIENT = "Client";
            public const string SUPPLIER = "Supplier";
        }
    }
}
