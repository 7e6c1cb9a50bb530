/*
 * Lists the ten pseudostate kind strings as constants, in the same order as the allowed values of
 * PseudoState's KIND property. Those values are literals there, so the two lists are kept equal by
 * hand. The class holds no state.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml20.Statemachines
{
  using System;
  using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

  public class PseudoStateKind
  {
    public const System.String INITIAL = "initial";

    public const System.String DEEP_HISTORY = "deepHistory";

    public const System.String SHALLOW_HISTORY = "shallowHistory";

    public const System.String JOIN = "join";

    public const System.String FORK = "fork";

    public const System.String ENTRY_POINT = "entryPoint";

    public const System.String EXIT_POINT = "exitPoint";

    public const System.String CHOICE = "choice";

    public const System.String JUNCTION = "junction";

    public const System.String TERMINATE = "terminate";

    public PseudoStateKind()
    {
    }
  }
}
