/*
 * Holds the string constant for the tooltip or text of the refresh toolbar entry.
 */
namespace Elrevia.Together.ModelView.Actions
{
  internal struct ModelViewToolbarText
  {
    public const string REFRESH_MODEL_VIEW = "mv_toolbar_text_refresh_model_view";
  }
}
