/*
 * Holds the synchronize-model-view action identifier as a compile-time string constant.
 */
namespace Elrevia.Together.Core.Actions
{
  public struct CoreActionConsts
  {
    public const string SYNC_MODEL_VIEW = "$synchronize_model_view";
  }
}
