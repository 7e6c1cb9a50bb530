/*
 * Marks the design aspect of ValueSpecification: an empty properties class and one generalization,
 * whose typeof resolves to ValueSpecification in this namespace.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Ocl
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class ValueSpecificationDesignAspect
  {
    public ValueSpecificationDesignAspect()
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
      public static readonly System.Type ValueSpecification = typeof(ValueSpecification);

      public @generalizations()
      {
      }
    }
  }
}
