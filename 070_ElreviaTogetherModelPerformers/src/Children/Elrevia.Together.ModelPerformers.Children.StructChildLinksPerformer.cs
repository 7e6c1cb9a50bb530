using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelPerformers.Children {
  /// <summary>
  /// Represents performer for creating child links of packages corresponding org.codefilter.model.Record elements.
  /// <br>These entities are bound with SciClass or SciStructure SCI elements that represents structions (value types).</br>
  /// </summary>
  public class StructChildLinksPerformer:ClassChildLinksPerformer {
    #region ClassChildLinksPerformer overriden
    /// <summary>
    /// The empty override means structs never get generalization links. Implementation and other
    /// links still come from the base class.
    /// </summary>
    protected override void FindGeneralizationLinks(Entity entity, SciClass sciClass,Hashset undSet,  LinksFan links, bool onlyNew) {
      //structions don't create generalizations.
    }
    #endregion
  }
}
