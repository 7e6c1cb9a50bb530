/*
 * Names the "FinalState20" metaclass, whose text carries a "20" suffix the class name lacks, and
 * lists State as its generalization.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;

  public class FinalState
  {
    public const System.String METACLASS = "FinalState20";

    public FinalState()
    {
    }

    public class generalizations
    {
      public static readonly System.Type State = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@State);

      public generalizations()
      {
      }
    }
  }
}
