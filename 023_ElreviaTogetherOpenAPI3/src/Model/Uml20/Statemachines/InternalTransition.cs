/*
 * Names the "InternalTransition20" metaclass, the text State's internalTransition aggregation
 * refers to, and lists TogetherNode and Transition as generalizations; it adds no properties of
 * its own.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class InternalTransition
  {
    public const System.String METACLASS = "InternalTransition20";

    public InternalTransition()
    {
    }

    public class generalizations
    {
      public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
      public static readonly System.Type @Transition = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Transition);

      public generalizations()
      {
      }
    }
  }
}
