/*
 * Resource keys for menu captions. OPEN_SOURCE uses a "menu_text_" key, while the others use
 * "menu_caption_".
 */
namespace Elrevia.Together.OpenAPI3.Resources
{
    public struct MenuCaption
    {
        public const string ADDNEWITEM = "menu_caption_addnewitem";
        public const string COPY = "menu_caption_copy";
        public const string CUT = "menu_caption_cut";
        public const string PASTE = "menu_caption_paste";
        public const string DELETE = "menu_caption_delete";
        public const string OPEN_SOURCE = "menu_text_open_source";
    }
}
