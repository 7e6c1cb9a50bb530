/*
 * Declares enum value metadata in the attribute family, with no children and no links.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
  public class EnumValueData : NodeMetaData {

    public EnumValueData () : base("mf:Attribute", "mt:EnumValue", "Attribute", "rc:EnumValue") {}
  }
}
