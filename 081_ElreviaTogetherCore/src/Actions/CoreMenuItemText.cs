/*
 * Holds the menu-text key for synchronize-model-view, visible only within this assembly.
 */
namespace Elrevia.Together.Core.Actions
{
   internal struct CoreMenuItemText
   {
     public const string SYNC_MODEL_VIEW = "menu_text_synchronize_model_view";
   }
}
