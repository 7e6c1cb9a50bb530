/*
 * Names the "DoActivityLink" metaclass and records Association from the Uml20.Together namespace
 * as its single generalization; it declares no properties, aggregations or associations.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class DoActivityLink
  {
    public const System.String METACLASS = "DoActivityLink";

    public DoActivityLink()
    {
    }

    public class generalizations
    {
      public static readonly System.Type Association = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.Association);

      public generalizations()
      {
      }
    }
  }
}
