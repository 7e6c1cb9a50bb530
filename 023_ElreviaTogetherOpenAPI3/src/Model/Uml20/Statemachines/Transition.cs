/*
 * Describes the "Transition20" metaclass with four properties and NamedElement as its
 * generalization. Guard, trigger and effect are string properties; kind is limited to three
 * strings. Each property is a private PropertyData subclass built once by the properties class and
 * shared from there. Region and Vertex name this metaclass by its text in their transition
 * aggregations.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class Transition
  {
    public const System.String METACLASS = "Transition20";

    public const System.String GUARD = "@guard";

    /// <summary>
    /// The trigger key has a double underscore after the "@", unlike the other keys here.
    /// </summary>
    public const System.String TRIGGER = "@__trigger";

    public const System.String KIND = "@kind";

    public const System.String EFFECT = "@effect";

    public Transition()
    {
    }

    private class @GUARDPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      /// <summary>
      /// Guard, trigger and effect pass true as the third argument, where every other property in
      /// these files passes false.
      /// </summary>
      internal @GUARDPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Transition.GUARD, @TYPE, true, false, "null", false)
      {
      }
    }

    private class @TRIGGERPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      internal @TRIGGERPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Transition.TRIGGER, @TYPE, true, false, "null", false)
      {
      }
    }

    private class @KINDPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = new PropertyType(new System.String[]
      {
        "local",
        "internal",
        "external"
      });

      internal @KINDPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Transition.KIND, @TYPE, false, false, "local", false)
      {
      }
    }

    private class @EFFECTPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      internal @EFFECTPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Transition.EFFECT, @TYPE, true, false, "null", false)
      {
      }
    }

    public class @properties
    {
      public static readonly PropertyData @GUARD = new @Transition.GUARDPropertyData();
      public static readonly PropertyData @TRIGGER = new @Transition.TRIGGERPropertyData();
      public static readonly PropertyData @KIND = new @Transition.KINDPropertyData();
      public static readonly PropertyData @EFFECT = new @Transition.EFFECTPropertyData();

      public @properties()
      {
      }
    }

    public class @generalizations
    {
      public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);

      public @generalizations()
      {
      }
    }
  }
}
