/*
 * Text resource keys for toolbar buttons; the values match those in ToolBoxButtonText.
 */
namespace Elrevia.Together.OpenAPI3.Resources
{
    public struct StringResource
    {
        public const string TBTN_TEXT_ADDPACKAGE = "btn_text_package";
        public const string TBTN_TEXT_ADDCLASS = "btn_text_class";
        public const string TBTN_TEXT_ADDINTERFACE = "btn_text_interface";
    }
}
