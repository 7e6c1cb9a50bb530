/*
 * Names the "TypeLink" metaclass and records, as a System.Type, that it generalizes the
 * Association class of the Uml20.Together namespace; there is no instance state.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class TypeLink
  {
    public const System.String METACLASS = "TypeLink";

    public TypeLink()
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
