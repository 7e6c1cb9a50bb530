/*
 * Records Association as the single generalization of a metaclass whose text is "effect", which is
 * lowercase and differs from the class name.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;

  public class EffectLink
  {
    public const System.String METACLASS = "effect";

    public EffectLink()
    {
    }

    public class generalizations
    {
      public static readonly System.Type Association = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.Association);

      public generalizations()
      {
      }
    }
  }
}
