/*
 * Supplies the dependency-link stereotype names for a property grid dropdown. The leading empty
 * string allows no stereotype.
 */
namespace Elrevia.Studio.Together
{
  public class LinkStereotypeTypeConverter : StringListTypeConverter
  {
    #region StringListTypeConverter Members

    public override string[] GetValues()
    {
      return new string[] { 
        "", "access", "becomes", "bind", "call", 
        "compilation", "derive", "friend", "import",
        "include", "information", "instanceOf",
        "instantiate", "powertype", "refine",
        "run-time", "send", "supports", "trace", "use"
      };
    }

    #endregion
  }
}
