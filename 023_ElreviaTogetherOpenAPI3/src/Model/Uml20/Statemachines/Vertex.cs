/*
 * Describes the "Vertex20" metaclass with one transition aggregation, an empty associations class,
 * and TogetherNode and NamedElement as generalizations. Region's subvertex aggregation names it by
 * this text.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class Vertex
  {
    public const System.String METACLASS = "Vertex20";

    public Vertex()
    {
    }

    private class @TRANSITIONAggregationData : ProviderAggregationData
    {
      /// <summary>
      /// Region declares an aggregation with the same two strings; each is its own instance, so
      /// changing one leaves the other unchanged.
      /// </summary>
      internal @TRANSITIONAggregationData()
        : base("Transition20", "transition")
      {
      }
    }

    public class @aggregations
    {
      public static readonly ProviderAggregationData @TRANSITION = new @Vertex.TRANSITIONAggregationData();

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
