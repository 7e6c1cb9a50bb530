/*
 * Describes the "StateMachine" metaclass, whose text lacks the "20" suffix of its neighbours. It
 * has region and connectionPoint aggregations, an empty associations class, and Behavior as its
 * generalization.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class StateMachine
  {
    public const System.String METACLASS = "StateMachine";

    public StateMachine()
    {
    }

    private class @REGIONAggregationData : ProviderAggregationData
    {
      /// <summary>
      /// These two aggregations pass the same strings as State's region and connectionPoint
      /// aggregations but are separate instances, so a change to one leaves the other unchanged.
      /// </summary>
      internal @REGIONAggregationData()
        : base("Region20", "region")
      {
      }
    }

    private class @CONNECTIONPOINTAggregationData : ProviderAggregationData
    {
      internal @CONNECTIONPOINTAggregationData()
        : base("PseudoState20", "connectionPoint")
      {
      }
    }

    public class @aggregations
    {
      public static readonly ProviderAggregationData @REGION = new @StateMachine.REGIONAggregationData();
      public static readonly ProviderAggregationData @CONNECTION_POINT = new @StateMachine.CONNECTIONPOINTAggregationData();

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
      public static readonly System.Type Behavior = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Commonbehaviors.Basicbehaviors.Behavior);

      public @generalizations()
      {
      }
    }
  }
}
