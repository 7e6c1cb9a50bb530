/*
 * Defines string identifiers for two action groups as compile-time constants.
 */
namespace Elrevia.Together.Core.Actions
{
  public struct CoreActionGroups
  {
    public const string IDE_GLOBAL = "$ide_global_group";
    public const string IDE_SCE = "$ide_sce_group";
  }
}
