/*
 * Describes the "Constraint" metaclass through three aggregation descriptors and the three types
 * it generalizes; its associations class is empty. Each descriptor is a private
 * ProviderAggregationData subclass, created once when the aggregations class is initialized and
 * shared through a static readonly field.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Ocl
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class Constraint
  {
    public const System.String METACLASS = "Constraint";

    public Constraint()
    {
    }

    private class @SEMANTICLINKSAggregationData : ProviderAggregationData
    {
      /// <summary>
      /// The first argument is the same text as SemanticLink.METACLASS; the literal is not tied to
      /// that constant, so renaming one leaves the other as it was.
      /// </summary>
      internal @SEMANTICLINKSAggregationData()
        : base("SemanticLink", "semanticLinks")
      {
      }
    }

    private class @SPECIFICATIONAggregationData : ProviderAggregationData
    {
      /// <summary>
      /// Likewise "ValueSpecification" here and "ConstraintLink" below repeat the METACLASS text of
      /// those classes as literals.
      /// </summary>
      internal @SPECIFICATIONAggregationData()
        : base("ValueSpecification", "specification")
      {
      }
    }

    private class @CONTEXTAggregationData : ProviderAggregationData
    {
      internal @CONTEXTAggregationData()
        : base("ConstraintLink", "context")
      {
      }
    }

    public class @aggregations
    {
      public static readonly ProviderAggregationData @SEMANTIC_LINKS = new @Constraint.SEMANTICLINKSAggregationData();
      public static readonly ProviderAggregationData @SPECIFICATION = new @Constraint.SPECIFICATIONAggregationData();
      public static readonly ProviderAggregationData @CONTEXT = new @Constraint.CONTEXTAggregationData();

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
      public static readonly System.Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);

      public @generalizations()
      {
      }
    }
  }
}
