/*
 * Declares metadata for the "Type" metaclass as constants and static singletons: one aggregation
 * descriptor and the types it generalizes. Nothing here holds instance state; the nested classes
 * only expose shared static readonly fields.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class @Type
  {
    public const string METACLASS = "Type";

    public @Type()
    {
    }

    private class @ASSOCIATIONAggregationData : ProviderAggregationData
    {
      internal @ASSOCIATIONAggregationData()
        : base("KernelAssociation20", "association")
      {
      }
    }

    public class @aggregations
    {
      public static readonly ProviderAggregationData @ASSOCIATION = new @Type.ASSOCIATIONAggregationData();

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
      /// <summary>
      /// System.Type is spelled out because inside this class a bare Type would resolve to the
      /// enclosing class, not to the framework type.
      /// </summary>
      public static readonly System.Type @NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
      public static readonly System.Type @PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);

      public @generalizations()
      {
      }
    }
  }
}
