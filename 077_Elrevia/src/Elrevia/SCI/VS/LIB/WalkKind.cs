/*
 * Selects whether a walk descends recursively or stays one level.
 */
namespace Elrevia.SCI.VS.LIB
{
  public enum WalkKind {  NoRecursively, Recursively}
}
