/*
 * Describes the "PseudoState20" metaclass with one enumerated property, KIND, and the
 * generalizations TopLevelElement and Vertex. State and StateMachine refer to this metaclass by
 * its text in their connectionPoint aggregations.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class PseudoState
  {
    public const System.String METACLASS = "PseudoState20";

    public const System.String KIND = "@kind";

    public PseudoState()
    {
    }

    private class @KINDPropertyData : PropertyData
    {
      /// <summary>
      /// The allowed values are listed as literals rather than taken from PseudoStateKind, so a new
      /// kind has to be added in both places; the order matches that class.
      /// </summary>
      private static readonly PropertyType @TYPE = new PropertyType(new System.String[]
      {
        "initial",
        "deepHistory",
        "shallowHistory",
        "join",
        "fork",
        "entryPoint",
        "exitPoint",
        "choice",
        "junction",
        "terminate"
      });

      /// <summary>
      /// The fifth argument is "initial", the first allowed value, in the position where string
      /// properties pass "null".
      /// </summary>
      internal @KINDPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@PseudoState.@KIND, @TYPE, false, false, "initial", false)
      {
      }
    }

    public class @properties
    {
      public static readonly PropertyData @KIND = new @PseudoState.KINDPropertyData();

      public @properties()
      {
      }
    }

    public class @generalizations
    {
      public static readonly System.Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
      public static readonly System.Type @Vertex = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Vertex);

      public @generalizations()
      {
      }
    }
  }
}
