/*
 * Supplies the design package behind a project node. Without a primary descriptor (root package),
 * it wraps the design package that the template carries in its DSElement property, and returns
 * null when there is none. With a descriptor, it reuses the package at the descriptor's UIN, or
 * creates a root package (null parent) whose name and project are both the descriptor's name.
 * bindModelElement then stores the entity's ID on the package and registers its folder with
 * FolderWatcher.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Package
{
  public class CreateProjectPerformer : BasicAuxiliaryCreateNodePerformer
  {
    protected override UniqueNameDescriptor CreateAuxiliary(Entity parent,
                                                            string childMetaclass,
                                                            Entity template,
                                                            UniqueNameDescriptor primaryDescriptor)
    {
      DesignUniqueNameDescriptorAdapter result = null;

      if (primaryDescriptor == null)//Root package a project!
      {
        if (template != null)
        {
          IDSPackage existing = template.getObjectPropertyValue("DSElement") as IDSPackage;
          if (existing != null)
          {
            // The package's project name serves as the node's display name.
            result = new DesignUniqueNameDescriptorAdapter(existing, "Project", existing.Project, null);
          }
        }
      }
      else
      {
        IDSPackage project = (IDSPackage) DesignModelAccess.Model.FindByUid(primaryDescriptor.getUin());
        if ( project == null)
        {
          // Only the language "msil" marks a library; any other value, null included, gives a
          // source project.
          bool library = (primaryDescriptor.getLanguage() == "msil");
          // A null parent makes the created package a root.
          project = DesignModelAccess.Model.CreatePackage(null, primaryDescriptor.getName(), primaryDescriptor.getUin(), primaryDescriptor.getName(), library);
        }
        result = new DesignUniqueNameDescriptorAdapter(project, "Project", primaryDescriptor.getName(), null);
      }

      return result;
    }

    protected override void bindModelElement(Entity entity)
    {
      IDSPackage dsPackage = (IDSPackage)DesignModelAccess.Model.FindByUid(entity.getUniqueName().getUin());
      dsPackage.Id = entity.getUniqueName().getID();

      FolderWatcher.Watcher.Add(dsPackage.Path, entity); //watch the folder so that this package can bee correctly removed
    }
  }
}
