/*
 * Lists a package node's child packages and prepares newly committed package nodes. Perform sends
 * GetChildNodes to GetChildPackages and BeforeCommit to BeforeCommit, and wraps only a non-null
 * collection in a UniqueNameDescriptorEnumerator, so BeforeCommit and any other action return
 * null. GetChildPackages merges the child packages already in the design model with the namespaces
 * under the parent's SCI element that have no design package yet, creating those packages as it
 * goes. BeforeCommit binds the entity to the model, then registers its package folder with the
 * shared FolderWatcher.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Package
{
  public class ChildPackagesPerformer : IPerformer
  {
    public virtual Object Perform(PerformerAction nAction, params Object[] data)
    {
      ICollection result = null;

      switch (nAction)
      {
        case PerformerAction.GetChildNodes:
          // The second argument is unboxed, so it must be a bool or the cast throws; a first
          // argument that is not an Entity becomes null.
          result = GetChildPackages(data[0] as Entity, (bool) data[1]);
          break;
        case PerformerAction.BeforeCommit:
          BeforeCommit(data[0] as Entity);
          break;
      }

      if (result != null)
      {
        return new UniqueNameDescriptorEnumerator(result);
      }

      return null;
    }

    protected virtual ICollection GetChildPackages(Entity parent, bool onlyNew)
    {
      Hashset result = new Hashset();

      // The parent must be non-null, since its UIN is read before any check; the lookup yields
      // null when that UIN names no design package.
      IDSPackage parentPackage = DesignModelAccess.Model.FindByUid(parent.getUniqueName().getUin()) as IDSPackage;
      if (parentPackage != null)
      {
        foreach (IDSElement dsElement in parentPackage.GetChildElements())
        {
          IDSPackage package = dsElement as IDSPackage;
          if (package != null)
          {
            // A child package is listed only if the model can also find it by its own Uid.
            IDSElement pack = DesignModelAccess.Model.FindByUid(package.Uid);
            if (pack != null)
            {
              UniqueNameDescriptor uName = new DesignUniqueNameDescriptorAdapter(package, "Package");
              result.Add(uName);
            }
          }
        }
      }

      // This pass runs even when parentPackage is null, so created packages then get a null
      // parent.
      SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(parent);
      if (sciElement != null)
      {
        // The SCI element must be a namespace, or the cast throws.
        foreach (SciNamespace childSciNamespace in ((SciNamespace) sciElement).Namespaces)
        {
          string projName = childSciNamespace.Project.Name;
          string name = childSciNamespace.QualifiedName;
          bool isLibrary = childSciNamespace.Project.Kind == SciProjectKind.Library;
          // The folder kind follows the project kind: a namespace "A.B" in a library project goes
          // to buildPackagePUIN with "lib", and in any other project with "src".
          string projFolderType = isLibrary ? "lib" : "src";
          string pUin = UniqueNameUtil.buildPackagePUIN(projName, name, projFolderType);
          // Only namespaces with no design package yet are created here, so existing ones come
          // solely from the first loop.
          if (DesignModelAccess.Model.FindByUid(pUin) == null)
          {
            IDSPackage package = DesignModelAccess.Model.CreatePackage(parentPackage, childSciNamespace.Name, pUin, projName, isLibrary);
            if (package != null)
            {
              UniqueNameDescriptor uName = new DesignUniqueNameDescriptorAdapter(package, "Package");
              result.Add(uName);
            }
          }
        }
      }
        
      return result;
    }

    protected virtual void BeforeCommit(Entity newEntity)
    {
      DMPerformerUtil.BindWithModel(newEntity);

      IDSPackage package = (IDSPackage)DMPerformerUtil.FindDSElement(newEntity);
      // The entity must map to a design package: the cast throws on another element type, and a
      // null package fails on Path.
      FolderWatcher.Watcher.Add(package.Path, newEntity); //watch the folder so that this package can bee correctly removed
    }
  }
}
