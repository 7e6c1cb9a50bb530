/*
 * Describes the "ConnectionPointReference" metaclass: no aggregations, two binary associations
 * named entry and exit, and Vertex as its generalization. Each association descriptor is built
 * once through a private subclass and shared through the associations class.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class ConnectionPointReference
  {
    public const System.String METACLASS = "ConnectionPointReference";

    public ConnectionPointReference()
    {
    }

    public class aggregations
    {
      public aggregations()
      {
      }
    }

    private class @ENTRYAssociationData : ProviderBinaryAssociationData
    {
      private static readonly System.String @ROLETYPE = "entry";
      /// <summary>
      /// Both associations use PseudoState as the container type and pass the role string for both
      /// role arguments. Their last argument is null, where TransitionLink passes a BinaryLink
      /// association.
      /// </summary>
      private static readonly System.Type @CONTAINERTYPE = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@PseudoState);

      internal @ENTRYAssociationData()
        : base(@CONTAINERTYPE, @ROLETYPE, @ROLETYPE, false, null)
      {
      }
    }

    private class @EXITAssociationData : ProviderBinaryAssociationData
    {
      private static readonly System.String @ROLETYPE = "exit";
      private static readonly System.Type @CONTAINERTYPE = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@PseudoState);

      internal @EXITAssociationData()
        : base(@CONTAINERTYPE, @ROLETYPE, @ROLETYPE, false, null)
      {
      }
    }

    public class @associations
    {
      /// <summary>
      /// These entry and exit descriptors are separate objects from State's entry and exit
      /// aggregations; the two share only the role text.
      /// </summary>
      public static readonly ProviderBinaryAssociationData @ENTRY = new @ConnectionPointReference.ENTRYAssociationData();
      public static readonly ProviderBinaryAssociationData @EXIT = new @ConnectionPointReference.EXITAssociationData();

      public @associations()
      {
      }
    }

    public class @generalizations
    {
      public static readonly System.Type @Vertex = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Vertex);

      public @generalizations()
      {
      }
    }
  }
}
