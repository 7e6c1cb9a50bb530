/*
 * Lists the top-level children of the whole code model. Every valid project gives a project
 * descriptor. A referenced project also gives a package descriptor when it has no model node yet
 * or its node is a library import. Such a package is created in the design model when its uin is
 * not found there. A failure while handling one project is logged, and the loop moves on to the
 * next project.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.ModelPerformers.Children {
  public class ModelChildNodesPerformer:SciChildEntitiesPerformer {
    #region SciChildEntitiesPerformer implementation
    
    protected override ICollection GetChildNodes(Entity parent, bool onlyNew) {
      SciModel curModel=SciModelAccess.Model;
      // With no current model the result is null rather than an empty set.
      if (curModel==null) {
        return null;
      }
      Hashset retVal=new Hashset();
      IEnumerator e=curModel.Projects().GetEnumerator();
      while(e.MoveNext()) {
        try {
          SciProject curProject=(SciProject)e.Current;
          if (isProjectInvalid(curProject)) continue;
          UniqueNameDescriptor prjUND=SciUinDescriptorAdapter.CreateProjectUNDescriptor(curProject);
          retVal.Add(prjUND);
          IEnumerator deps=curModel.GetDependencies(curProject).GetEnumerator();
          while(deps.MoveNext()) {
            SciProject dep=(SciProject)deps.Current;
            // A dependency is considered only when it is of kind Project and its root namespace
            // exists and is not deleted.
            if (dep!=null && dep.Kind==SciProjectKind.Project) {
              Entity prjNode=tryFindProjectNode(dep);
              if (prjNode == null || prjNode.getPropertyValue("$libraryImport")!=null) {
                if (dep.RootNamespace!=null && !dep.RootNamespace.Deleted) {
                  UniqueNameDescriptor dependentPkgUND = SciUinDescriptorAdapter.CreateProjectUNDescriptor(dep);
                  // The package is created only when the lookup by uin fails. A later call finds
                  // it by the same uin and only adds the descriptor.
                  if (DesignModelAccess.Model.FindByUid(dependentPkgUND.getUin()) == null) {
                    DesignModelAccess.Model.CreatePackage(null, dep.Name, dependentPkgUND.getUin(), dep.Name, true);
                  }
                  retVal.Add(dependentPkgUND);
                }
              }
            }
          }
        }
        catch (Exception ex) {
          GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
        }
      }
      return retVal;
    }
    
    protected override void bindModelElement(Entity entity) {
      SciUtils.BindNodeWithModel(entity);
    }
    
    private Entity tryFindProjectNode(SciProject project) {
      Entity res = ModelAccess.getInstance().findElement(SciHelperAccess.SciHelper.getUin(project))as Entity;
      return res;
    }
    /// <summary>
    /// A project is skipped when it is null, has no name, or its root namespace is missing or
    /// deleted.
    /// </summary>
    private bool isProjectInvalid(SciProject curProject) {
      return curProject==null || curProject.RootNamespace==null || curProject.RootNamespace.Deleted ||
        curProject.Name==null;
    }
    #endregion
  }
}
