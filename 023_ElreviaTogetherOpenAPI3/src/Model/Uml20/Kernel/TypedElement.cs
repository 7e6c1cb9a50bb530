/*
 * Describes the "TypedElement" metaclass: two string-typed properties and one binary association
 * to TypeLink. Each property is a private PropertyData subclass exposed once through the
 * properties class. The key constants TYPE and PRIMITIVE_TYPE are the text passed into those
 * descriptors, so changing a constant changes the key the descriptor carries.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class @TypedElement
  {
    public const string METACLASS = "TypedElement";
    public const string TYPE = "$typeName";

    public const string PRIMITIVE_TYPE = "@primitiveType";

    public @TypedElement()
    {
    }

    private class @TYPEPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      internal @TYPEPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.@TypedElement.@TYPE, @TYPE, false, false, "null", false)
      {
      }
    }

    private class @PRIMITIVE_TYPEPropertyData : PropertyData
    {
      private static readonly PropertyType @TYPE = PropertyType.STRING_TYPE;

      internal @PRIMITIVE_TYPEPropertyData()
        : base(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.@TypedElement.@PRIMITIVE_TYPE, @TYPE, false, false, "null", false)
      {
      }
    }

    public class @properties
    {
      public static readonly PropertyData @TYPE = new @TypedElement.TYPEPropertyData();

      public static readonly PropertyData @PRIMITIVE_TYPE = new @TypedElement.PRIMITIVE_TYPEPropertyData();

      public @properties()
      {
      }
    }

    public class @aggregations
    {
      public @aggregations()
      {
      }
    }

    private class @TYPELINKAssociationData : ProviderBinaryAssociationData
    {
      private static readonly System.String @ROLETYPE = "TypeLink";
      /// <summary>
      /// This typeof names the Uml20.Kernel Type class in this namespace, not System.Type; ROLETYPE
      /// equals TypeLink.METACLASS and is passed for both role arguments.
      /// </summary>
      private static readonly System.Type @CONTAINERTYPE = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.@Type);

      internal @TYPELINKAssociationData()
        : base(@CONTAINERTYPE, @ROLETYPE, @ROLETYPE, false, null)
      {
      }
    }

    public class @associations
    {
      public static readonly ProviderBinaryAssociationData @TYPE_LINK = new @TypedElement.TYPELINKAssociationData();

      public @associations()
      {
      }
    }
  }
}
