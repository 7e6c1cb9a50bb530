/*
 * Names the "ConstraintLink" metaclass, whose text Constraint's context aggregation uses, and
 * records BinaryLink and UML20Element as its generalizations; it has no properties or instance
 * state.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Ocl
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class ConstraintLink
  {
    public const System.String METACLASS = "ConstraintLink";

    public ConstraintLink()
    {
    }

    public class generalizations
    {
      public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
      public static readonly System.Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);

      public generalizations()
      {
      }
    }
  }
}
