/*
 * String constants naming the client and supplier roles of a link.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public struct LinkRole
    {
        public const string CLIENT = "Client";
        public const string SUPPLIER = "Supplier";
    }
}
