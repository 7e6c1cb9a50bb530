/*
 * Describes the "Region20" metaclass with two aggregations, subvertex and transition, an empty
 * associations class, and the generalizations TogetherNode and NamedElement. State and
 * StateMachine name it by this text in their region aggregations.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class Region
  {
    public const System.String METACLASS = "Region20";

    public Region()
    {
    }

    private class @SUBVERTEXAggregationData : ProviderAggregationData
    {
      /// <summary>
      /// "Vertex20" and "Transition20" repeat the METACLASS text of Vertex and Transition as
      /// literals, so renaming either metaclass leaves these strings unchanged.
      /// </summary>
      internal @SUBVERTEXAggregationData()
        : base("Vertex20", "subvertex")
      {
      }
    }

    private class @TRANSITIONAggregationData : ProviderAggregationData
    {
      internal @TRANSITIONAggregationData()
        : base("Transition20", "transition")
      {
      }
    }

    public class @aggregations
    {
      public static readonly ProviderAggregationData @SUBVERTEX = new @Region.SUBVERTEXAggregationData();
      public static readonly ProviderAggregationData @TRANSITION = new @Region.TRANSITIONAggregationData();

      public @aggregations()
      {
      }
    }

    public class @associations
    {
      public @associations()
      {
      }
    }

    public class @generalizations
    {
      public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
      public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);

      public @generalizations()
      {
      }
    }
  }
}
