/*
 * Text resource keys for toolbox buttons. LINK_GENERALIZATION has no matching key in
 * ToolBoxButtonImage.
 */
namespace Elrevia.Together.OpenAPI3.Resources
{
    public struct ToolBoxButtonText
    {
        public const string PACKAGE = "btn_text_package";
        public const string CLASS = "btn_text_class";
        public const string INTERFACE = "btn_text_interface";
        public const string NOTE = "btn_text_note";
        public const string LINK_GENERALIZATION = "btn_text_generalization";
    }
}
