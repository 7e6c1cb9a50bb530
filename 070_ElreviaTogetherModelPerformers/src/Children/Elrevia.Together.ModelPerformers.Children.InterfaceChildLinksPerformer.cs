using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelPerformers.Children {
  /// <summary>
  /// Represents performer for creating child links of packages corresponding org.codefilter.model.SourceInterface elements.
  /// These entities are bound with SciClass SCI elements that represents interfaces.
  /// </summary>
  public class InterfaceChildLinksPerformer: ClassChildLinksPerformer {
    #region EntityChildLinksPerformer implementation
    
    protected override void FindImplementationLinks(Entity entity, SciClass sciClass, Hashset undSet, LinksFan links, bool onlyNew) {
      //interfaces don't realize other interfaces - there are generalizations between them instead
    }
    
    protected override void FindAssociationLinks(Entity entity, SciClass sciClass, Hashset undSet, LinksFan links, bool onlyNew) {
      // The guard never returns, because IsCreateAssociation always returns true, so association
      // links are always looked for and the AutoDependency option makes no difference.
      if (!IsCreateAssociation() && !GetOptionValue(sciClass.Project.Name, "SourceCode.AutoDependency")) return;
      base.FindAssociationLinks(entity, sciClass, undSet, links, onlyNew);
    }
    protected bool IsCreateAssociation() {
      return true;
    }
    
    protected override void bindModelElement(Entity entity) {
      SciUtils.BindLinkWithModel(entity);
    }

    /// <summary>
    /// Returning false is this class's override of the base configuration-option check.
    /// </summary>
    protected override bool CheckConfigOptions() {
      return false;
    }
    #endregion
  }
}
