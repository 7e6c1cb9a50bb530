/*
 * Creates the design package for a new primary package node and binds it after commit. Create
 * works only when the parent resolves to a design package. It places the new package in that
 * parent's project and marks it as a library when the parent has $libraryImport. name and uin are
 * never assigned here, so the package is created with null name and UIN unless the lookup on a
 * null UIN returns one.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Package
{
  public class CreatePackageMainPerformer : BasicCreateNodePerformer
  {
    protected override UniqueNameDescriptor Create(Entity parent, string regClass, Entity template)
    {
      DesignUniqueNameDescriptorAdapter descriptor = null; //result
      string theMetaclass = ModelAccess.getInstance().getMetaInfo(regClass).TheMetaclass; //target element metaclass

      IDSPackage parentDS = DesignModelAccess.Model.FindByUid(parent.getUniqueName().getUin()) as IDSPackage;
      // Without a parent design package no descriptor is made and null is returned.
      if (parent != null && parentDS != null)
      {
        string name = null; //name
        string uin = null; //default UIN
        string projName = parentDS.Project;
        IDSPackage ds = (IDSPackage) DesignModelAccess.Model.FindByUid(uin);
        if (ds == null)
        {
          bool library = parent.hasProperty("$libraryImport");
          ds = DesignModelAccess.Model.CreatePackage(parentDS, name, uin, projName, library);
        }
        descriptor = new DesignUniqueNameDescriptorAdapter(ds, theMetaclass, name, null);
      }

      return descriptor;
    }

    protected override void bindModelElement(Entity entity)
    {
      IDSPackage dsPackage = (IDSPackage)DesignModelAccess.Model.FindByUid(entity.getUniqueName().getUin());
      // The ID is stored so that the package and the model entity can be matched later; the folder
      // is watched for the same entity.
      dsPackage.Id = entity.getUniqueName().getID();

      FolderWatcher.Watcher.Add(dsPackage.Path, entity); //watch the folder so that this package can bee correctly removed
    }
  }
}
