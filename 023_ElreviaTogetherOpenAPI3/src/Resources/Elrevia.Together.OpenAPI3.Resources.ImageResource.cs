/*
 * Image resource keys for toolbar buttons; the three values match the ones in ToolBoxButtonImage.
 */
namespace Elrevia.Together.OpenAPI3.Resources
{
    public struct ImageResource
    {
        public const string TBTN_ADDPACKAGE = "tbtn_package";
        public const string TBTN_ADDCLASS = "tbtn_class";
        public const string TBTN_ADDINTERFACE = "tbtn_interface";
    }
}
