/*
 * Marks the design aspect of TypedElement: it adds no properties and lists TypedElement, resolved
 * from this namespace, as its single generalization.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class @TypedElementDesignAspect
  {
    public @TypedElementDesignAspect()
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
      public static readonly System.Type @TypedElement = typeof(TypedElement);

      public @generalizations()
      {
      }
    }
  }
}
