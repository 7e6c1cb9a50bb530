/*
 * Names the "EntryActivityLink" metaclass and lists Association from Uml20.Together as its only
 * generalization, with no other metadata.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;

  public class EntryActivityLink
  {
    public const System.String METACLASS = "EntryActivityLink";

    public EntryActivityLink()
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
