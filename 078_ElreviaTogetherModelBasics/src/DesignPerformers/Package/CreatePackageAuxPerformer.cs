/*
 * Creates or reuses the design package behind an auxiliary package node, then binds it once the
 * node exists. CreateAuxiliary takes the name and UIN from the primary descriptor or, without one,
 * only the name from the template's ElementProperties table. It reuses the design package with
 * that UIN when present; otherwise it creates one under the parent's design package, marked as a
 * library when the parent has a $libraryImport property. bindModelElement then stores the entity's
 * ID on that package and registers its folder with FolderWatcher.
 */
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Package
{
  public class CreatePackageAuxPerformer : BasicAuxiliaryCreateNodePerformer
  {
    protected override UniqueNameDescriptor CreateAuxiliary(Entity parent,
                                                            string regClass,
                                                            Entity template,
                                                            UniqueNameDescriptor primaryDescriptor)
    {
      DesignUniqueNameDescriptorAdapter descriptor = null; //result
      string theMetaclass = ModelAccess.getInstance().getMetaInfo(regClass).TheMetaclass; //target element metaclass

      // parentDS is null when the parent's UIN names no design package; it is then passed as a
      // null parent to CreatePackage.
      IDSPackage parentDS = DesignModelAccess.Model.FindByUid(parent.getUniqueName().getUin()) as IDSPackage;
      if (parent != null)
      {
        string name = null; //default name (for package and project is the same)
        string uin = null; //default UIN
        if (primaryDescriptor != null)
        {
          name = primaryDescriptor.getName();
          uin = primaryDescriptor.getUin();
        }
        else if (template != null)
        {
          //search for name the Hashtable template "element.ElementProperties"
          Hashtable temaplateProperies = template.getObjectPropertyValue("ElementProperties") as Hashtable;
          if (temaplateProperies != null)
          {
            name = temaplateProperies["$name"] as string;
          }
        }
        string qualifiedName = null;
        IDSPackage ds = null;
        if (uin != null)
        {
          // qualifiedName is filled only through the out argument, and stays null when no UIN came
          // from the primary descriptor.
          UniqueNameUtil.convertUin2Qualified(uin, out qualifiedName);

          // This cast throws if the UIN belongs to an element that is not a package.
          ds = (IDSPackage) DesignModelAccess.Model.FindByUid(uin);
        }
        if (ds == null)
        {
          // Only the presence of $libraryImport counts, not its value.
          bool library = parent.hasProperty("$libraryImport");

          // On the template path both uin and qualifiedName are still null here.
          ds = DesignModelAccess.Model.CreatePackage(parentDS, name, uin, qualifiedName, library);
        }
        // The metaclass comes from the registered class's meta info rather than a fixed "Package".
        descriptor = new DesignUniqueNameDescriptorAdapter(ds, theMetaclass, name, null);
      }

      return descriptor;
    }

    protected override void bindModelElement(Entity entity)
    {
      IDSPackage dsPackage = (IDSPackage)DesignModelAccess.Model.FindByUid(entity.getUniqueName().getUin());
      // The entity's UIN must resolve to the package made by CreateAuxiliary, or setting Id fails.
      dsPackage.Id = entity.getUniqueName().getID();

      FolderWatcher.Watcher.Add(dsPackage.Path, entity); //watch the folder so that this package can bee correctly removed
    }
  }
}
