/*
 * Resource keys for menu images.
 */
namespace Elrevia.Together.OpenAPI3.Resources
{
    public struct MenuImage
    {
        public const string ADDNEWITEM = "menu_addnewitem";
        public const string DELETE = "menu_delete";
    }
}
