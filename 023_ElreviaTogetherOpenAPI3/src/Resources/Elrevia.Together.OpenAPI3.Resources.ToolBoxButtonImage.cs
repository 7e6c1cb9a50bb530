/*
 * Image resource keys for toolbox buttons: package, class, interface and note.
 */
namespace Elrevia.Together.OpenAPI3.Resources
{
    public struct ToolBoxButtonImage
    {
        public const string PACKAGE = "tbtn_package";
        public const string CLASS = "tbtn_class";
        public const string INTERFACE = "tbtn_interface";
        public const string NOTE = "tbtn_note";
    }
}
