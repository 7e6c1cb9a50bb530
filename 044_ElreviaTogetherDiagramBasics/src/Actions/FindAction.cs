/*
 * Runs a text search by passing the search text and option flags from the context parameters to
 * the FindState object, which also comes in as a parameter. The searching itself is done by
 * FindState.find.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.Diagram.Basics.Diagram.Find;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  /// <summary>
  /// 
  /// </summary>
  internal class FindAction : BaseDiagramAction
  {
    /// <summary>
    /// 
    /// </summary>
    public FindAction(ActionInitializer initializer)
      : base(initializer)
    {
    }

    #region IAction
    public override bool Apply(IActionContext context)
    {
      FindState fs = context.GetParameter("$findstate") as FindState;
      // $findoptions must be present, since it is unboxed straight to int.
      int findOptions = (int)context.GetParameter("$findoptions");
      string textToFind = context.GetParameter("$texttofind") as String;

      fs.find(textToFind, findOptions);

      return true;
    }
    #endregion
  }
}
