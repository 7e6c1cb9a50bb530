/*
 * Marks the design aspect of Transition: its properties class is empty and its single
 * generalization points at Transition in this namespace; it carries no METACLASS constant.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class Transition20DesignAspect
  {
    public Transition20DesignAspect()
    {
    }

    public class @properties
    {
      public @properties()
      {
      }
    }

    public class @generalizations
    {
      public static readonly System.Type @Transition = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Transition);

      public @generalizations()
      {
      }
    }
  }
}
