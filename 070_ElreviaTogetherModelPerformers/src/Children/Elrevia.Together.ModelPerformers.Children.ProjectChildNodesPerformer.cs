/*
 * Applies the namespace child scan to a project by handing it the project's root namespace. When
 * the entity maps to no code project, null is returned here, and the scan then returns no
 * children.
 */
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers.Children {
  public class ProjectChildNodesPerformer:BasicNamespaceChildEntitiesPerformer {

    #region ProjectChildEntitiesPerformer implementation
    
    protected override SciNamespace GetSciNamespace(Entity parent) {
      SciProject sciProject=SciHelperAccess.SciHelper.FindSciProject(parent);
      if (sciProject!=null) {
        return sciProject.RootNamespace;
      }
      return null;
    }
    #endregion
  }
}
