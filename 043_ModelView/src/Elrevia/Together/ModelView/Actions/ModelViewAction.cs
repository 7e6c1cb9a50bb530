/*
 * Holds string constants that name model view action identifiers.
 */
namespace Elrevia.Together.ModelView.Actions
{
  internal struct ModelViewAction
  {
    public const string REFRESH_MODEL_VIEW = "$refresh_model_view";
    public const string RELOAD_PROJECT     = "$reload_project";
  }
}
