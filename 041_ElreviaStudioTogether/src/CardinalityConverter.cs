/*
 * Supplies the four multiplicity choices for a property grid dropdown.
 */
namespace Elrevia.Studio.Together
{
  public class CardinalityConverter : StringListTypeConverter
  {
    public override string[] GetValues()
    {
      return new string[] {"0..1", "1", "0..*", "1..*" };
    }
  }
}
