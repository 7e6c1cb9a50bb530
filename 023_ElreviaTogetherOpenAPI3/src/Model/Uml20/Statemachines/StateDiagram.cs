/*
 * Names the "StateDiagram20" metaclass and records DesignDiagram from Uml.Together and
 * UML20Element from Uml20.Together as its generalizations; it defines no properties, aggregations
 * or associations.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class StateDiagram
  {
    public const System.String METACLASS = "StateDiagram20";

    public StateDiagram()
    {
    }

    public class generalizations
    {
      public static readonly System.Type DesignDiagram = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.DesignDiagram);
      public static readonly System.Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);

      public generalizations()
      {
      }
    }
  }
}
