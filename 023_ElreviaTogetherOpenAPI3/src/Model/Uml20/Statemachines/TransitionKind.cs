/*
 * Lists the three transition kind strings, matching the literal value list of Transition's KIND
 * property in the same order.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class TransitionKind
  {
    public const System.String LOCAL = "local";

    public const System.String INTERNAL = "internal";

    public const System.String EXTERNAL = "external";

    public TransitionKind()
    {
    }
  }
}
