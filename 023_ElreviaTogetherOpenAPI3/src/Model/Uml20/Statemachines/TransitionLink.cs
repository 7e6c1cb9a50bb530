/*
 * Describes the "TransitionLink20" metaclass: an empty aggregations class, source and target
 * binary associations, and BinaryLink and Transition as generalizations. Each association
 * descriptor is built once by a private subclass and shared through the associations class.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class TransitionLink
  {
    public const System.String METACLASS = "TransitionLink20";

    public TransitionLink()
    {
    }

    public class aggregations
    {
      public aggregations()
      {
      }
    }

    private class @SOURCEAssociationData : ProviderBinaryAssociationData
    {
      private static readonly System.String @ROLETYPE = "source";
      private static readonly System.Type @CONTAINERTYPE = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Vertex);

      /// <summary>
      /// Both ends use Vertex as the container type. Unlike the associations in TypedElement and
      /// ConnectionPointReference, the last argument is a BinaryLink association instead of null,
      /// pairing source with CLIENT and target with SUPPLIER.
      /// </summary>
      internal @SOURCEAssociationData()
        : base(@CONTAINERTYPE, @ROLETYPE, @ROLETYPE, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.@associations.CLIENT)
      {
      }
    }

    private class @TARGETAssociationData : ProviderBinaryAssociationData
    {
      private static readonly System.String @ROLETYPE = "target";
      private static readonly System.Type @CONTAINERTYPE = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Vertex);

      internal @TARGETAssociationData()
        : base(@CONTAINERTYPE, @ROLETYPE, @ROLETYPE, false, Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink.@associations.SUPPLIER)
      {
      }
    }

    public class @associations
    {
      /// <summary>
      /// Creating these descriptors reads BinaryLink.associations.CLIENT and SUPPLIER, so that
      /// class's static fields are initialized first.
      /// </summary>
      public static readonly ProviderBinaryAssociationData @SOURCE = new @TransitionLink.SOURCEAssociationData();
      public static readonly ProviderBinaryAssociationData @TARGET = new @TransitionLink.TARGETAssociationData();

      public @associations()
      {
      }
    }

    public class @generalizations
    {
      public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
      public static readonly System.Type @Transition = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines.@Transition);

      public @generalizations()
      {
      }
    }
  }
}
