/*
 * Describes the "State20" metaclass: four boolean properties, eight aggregations, an empty
 * associations class, and TopLevelElement and Vertex as generalizations. Each property and
 * aggregation is a private subclass of PropertyData or ProviderAggregationData whose constructor
 * fixes its arguments. The public properties and aggregations classes each build one instance per
 * subclass when first touched, so all callers share these objects. The aggregation strings tie
 * State to other metaclasses in this namespace and in Ocl by their METACLASS text, not by type
 * references.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class State
  {
    public const System.String METACLASS = "State20";

    /// <summary>
    /// The four flag keys use the "$" prefix, which is part of each key's text.
    /// </summary>
    public const System.String IS_SIMPLE = "$isSimpleState";

    public const System.String IS_ORTHOGONAL = "$isOrthogonalState";

    public const System.String IS_COMPOSITE = "$isCompositeState";

    public const System.String IS_SUBMACHINE_STATE = "$isSubmachineState";

    public State()
    {
    }

    private class @IS_SIMPLEPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.BOOLEAN_TYPE;

      /// <summary>
      /// Boolean properties pass true as the fourth argument and the text "false" as the fifth,
      /// where string properties elsewhere pass false and "null"; the other three flags repeat this
      /// pattern.
      /// </summary>
      internal @IS_SIMPLEPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@State.IS_SIMPLE, @TYPE, false, true, "false", false)
      {
      }
    }

    private class @IS_ORTHOGONALPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.BOOLEAN_TYPE;

      internal @IS_ORTHOGONALPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@State.IS_ORTHOGONAL, @TYPE, false, true, "false", false)
      {
      }
    }

    private class @IS_COMPOSITEPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.BOOLEAN_TYPE;

      internal @IS_COMPOSITEPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@State.IS_COMPOSITE, @TYPE, false, true, "false", false)
      {
      }
    }

    private class @IS_SUBMACHINE_STATEPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.BOOLEAN_TYPE;

      internal @IS_SUBMACHINE_STATEPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@State.IS_SUBMACHINE_STATE, @TYPE, false, true, "false", false)
      {
      }
    }

    public class @properties
    {
      /// <summary>
      /// Each field is a separate PropertyData, so State.IS_SIMPLE is the key string and
      /// State.properties.IS_SIMPLE is its descriptor.
      /// </summary>
      public static readonly PropertyData @IS_SIMPLE = new @State.IS_SIMPLEPropertyData();
      public static readonly PropertyData @IS_ORTHOGONAL = new @State.IS_ORTHOGONALPropertyData();
      public static readonly PropertyData @IS_COMPOSITE = new @State.IS_COMPOSITEPropertyData();
      public static readonly PropertyData @IS_SUBMACHINE_STATE = new @State.IS_SUBMACHINE_STATEPropertyData();

      public @properties()
      {
      }
    }

    private class @ENTRYAggregationData : ProviderAggregationData
    {
      /// <summary>
      /// Entry, doActivity and exit all name "Activity20" and differ only in the second string, so
      /// that role text is what tells them apart.
      /// </summary>
      internal @ENTRYAggregationData()
        : base("Activity20", "entry")
      {
      }
    }

    private class @REGIONAggregationData : ProviderAggregationData
    {
      internal @REGIONAggregationData()
        : base("Region20", "region")
      {
      }
    }

    private class @DOACTIVITYAggregationData : ProviderAggregationData
    {
      internal @DOACTIVITYAggregationData()
        : base("Activity20", "doActivity")
      {
      }
    }

    private class @EXITAggregationData : ProviderAggregationData
    {
      internal @EXITAggregationData()
        : base("Activity20", "exit")
      {
      }
    }

    private class @STATEINVARIANTAggregationData : ProviderAggregationData
    {
      /// <summary>
      /// "Constraint" is the METACLASS text of Ocl.Constraint, which has no "20" suffix, unlike
      /// most names here.
      /// </summary>
      internal @STATEINVARIANTAggregationData()
        : base("Constraint", "stateInvariant")
      {
      }
    }

    private class @CONNECTIONPOINTAggregationData : ProviderAggregationData
    {
      /// <summary>
      /// "PseudoState20" and the later "InternalTransition20" and "ConnectionPointReference" match
      /// those classes' METACLASS constants; StateMachine uses the same pair of strings for its own
      /// connectionPoint aggregation.
      /// </summary>
      internal @CONNECTIONPOINTAggregationData()
        : base("PseudoState20", "connectionPoint")
      {
      }
    }

    private class @INTERNALTRANSITIONAggregationData : ProviderAggregationData
    {
      internal @INTERNALTRANSITIONAggregationData()
        : base("InternalTransition20", "internalTransition")
      {
      }
    }

    private class @CONNECTIONAggregationData : ProviderAggregationData
    {
      internal @CONNECTIONAggregationData()
        : base("ConnectionPointReference", "connection")
      {
      }
    }

    public class @aggregations
    {
      /// <summary>
      /// Public field names insert underscores, such as DO_ACTIVITY, while the private class names
      /// do not; each field holds a distinct object even where two aggregations name the same
      /// metaclass.
      /// </summary>
      public static readonly ProviderAggregationData @ENTRY = new @State.ENTRYAggregationData();
      public static readonly ProviderAggregationData @REGION = new @State.REGIONAggregationData();
      public static readonly ProviderAggregationData @DO_ACTIVITY = new @State.DOACTIVITYAggregationData();
      public static readonly ProviderAggregationData @EXIT = new @State.EXITAggregationData();
      public static readonly ProviderAggregationData @STATE_INVARIANT = new @State.STATEINVARIANTAggregationData();
      public static readonly ProviderAggregationData @CONNECTION_POINT = new @State.CONNECTIONPOINTAggregationData();
      public static readonly ProviderAggregationData @INTERNAL_TRANSITION = new @State.INTERNALTRANSITIONAggregationData();
      public static readonly ProviderAggregationData @CONNECTION = new @State.CONNECTIONAggregationData();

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
      public static readonly System.Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
      public static readonly System.Type @Vertex = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Vertex);

      public @generalizations()
      {
      }
    }
  }
}
