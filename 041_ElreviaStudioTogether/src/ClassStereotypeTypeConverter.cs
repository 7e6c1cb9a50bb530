/*
 * Supplies the class stereotype names offered in a property grid dropdown.
 */
namespace Elrevia.Studio.Together
{
  public class ClassStereotypeTypeConverter : StringListTypeConverter
  {
    #region StringListTypeConverter Members

    public override string[] GetValues()
    {
      // The leading empty string lets the user choose no stereotype, and the array order is the
      // dropdown order.
      return new string[] {
       "", "IDL", "abstractfactory", "actor", "boundary", "container",
       "control", "description", "entity", "enumeration",
       "exception", "factory", "implementationClass",
       "interface", "metaclass", "mi-detail", "moment-interval",
       "party", "place", "plug-in-point", "powertype", "process",
       "role", "stereotype", "struct", "thing", "thread",
       "type", "union", "utility", "visitor"
  };
    }

    #endregion
  }
}
