/*
 * Lists the model root's children as project nodes. It lists the projects of the IDE's supported
 * group first, creating a root source package (library false) for any project with no design
 * package yet. It then adds any root design package not already listed. The set of package Uids
 * keeps a root from appearing twice when it is both an IDE project and a design root. BeforeCommit
 * is replaced so that it only copies the entity's ID onto its package, without the base class's
 * binding or folder watching.
 */
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Package
{
  public class ModelChildNodesPerformer : ChildPackagesPerformer
  {
    protected override ICollection GetChildPackages(Entity parent, bool onlyNew)
    {
      // An ArrayList keeps the order: IDE projects come before design roots that are only in the
      // model.
      ArrayList result = new ArrayList();

      Hashset projIdSet = new Hashset(); //used to avoid duplicate namespace with same name (projects)

      //1. list projects
      IIdeProjectEnumerator projEnum = IdeCoreAccess.ProjectManager.SupportedGroup.ProjectEnumerator;
      while(projEnum.MoveNext())
      {
        IIdeProject proj = projEnum.CurrentProject;

        // The project's UIN is built from its name alone, with false as the flag, so the same
        // project name always maps to the same package.
        string projUin = UniqueNameUtil.buildProjectPUIN(proj.Name, false);
        IDSPackage package = DesignModelAccess.Model.FindByUid(projUin) as IDSPackage; //check project list
        if( package == null )
        {
          package = DesignModelAccess.Model.CreatePackage(null, 
                                                          proj.Name, 
                                                          projUin,
                                                          proj.Name, 
                                                          false);
        }
        result.Add(new DesignUniqueNameDescriptorAdapter(package, "Project", proj.Name, null));
        // The Uid is recorded from the found or created package, which is what the second pass
        // compares against.
        projIdSet.Add(package.Uid);
      }

      //2. read the project list off MXML and add if it does not already exist
      IEnumerable projects = DesignModelAccess.Model.GetRoots();
      // Each root must be a package, or the foreach cast throws.
      foreach (IDSPackage proj in projects)
      {
        if (!projIdSet.Contains(proj.Uid))
        {
          // Roots found only in the model use their project name as the display name.
          result.Add(new DesignUniqueNameDescriptorAdapter(proj, "Project", proj.Project, null));
          projIdSet.Add(proj.Uid);
        }
      }
      return result;
    }

    protected override void BeforeCommit(Entity entity)
    {
      IDSPackage package = (IDSPackage) DesignModelAccess.Model.FindByUid(entity.getUniqueName().getUin());
      // An entity whose UIN has no design package is skipped without error.
      if( package != null )
      {
        package.Id = entity.getUniqueName().getID();
      }
    }
  }
}
