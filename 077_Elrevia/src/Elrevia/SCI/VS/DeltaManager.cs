using System;
using com.tormera.openapi.sci;
using com.tormera.openapi.sci.delta;
using com.tormera.openapi.util;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using com.tormera.openapi.repository;
#endif

namespace Elrevia.SCI.VS{
/// <summary>
/// Change tracking is stubbed out: every call returns null or does nothing, so no delta is ever
/// reported.
/// </summary>
public class DeltaManager : SciDeltaManager
{
    private ClsModel theModel;

    public DeltaManager(ClsModel clsModel)
    {
      theModel = clsModel;
  }

    public Object start(com.tormera.openapi.sci.SciPlatformProject project)
    {
      return null;
    }

    public SciPlatformProjectDelta stop(Object id)
    {
        return null;
    }

    public void addDeltaListener(SciDeltaListener listener)
    {
    }

    public void removeDeltaListener(SciDeltaListener listener)
    {
    }

  }


 /// <summary>
 /// Always reports that nothing changed and that no total update is needed.
 /// </summary>
 public class PlatformProjectDelta : SciPlatformProjectDelta
 {
   public bool isTotalUpdateNeeded()
   {
     return false;
   }

   public String getOldPackageName(com.tormera.openapi.sci.SciPackage pack)
   {
     return null;
   }

   public SciProjectDelta getProjectDelta(com.tormera.openapi.sci.SciProject project)
   {
     return null;
   }

   public com.tormera.openapi.sci.@enum.SciPackageEnumeration changedPackages(com.tormera.openapi.sci.delta.SciChangeKind change)
   {
     return null;
   }

   public com.tormera.openapi.sci.@enum.SciProjectEnumeration changedProjects(com.tormera.openapi.sci.delta.SciChangeKind change)
   {
     return null;
   }

   public bool hasChanges()
   {
     return false;
   }


 }

/// <summary>
/// Always reports that no element changed.
/// </summary>
public class ProjectDelta : SciProjectDelta
{

  public com.tormera.openapi.sci.@enum.SciElementEnumeration changedElements(com.tormera.openapi.sci.delta.SciChangeKind change,  SciDeltaElementKind obj)
  {
    return null;
  }

  public bool isTotalUpdateNeeded()
  {
    return false;
  }

  public bool isElementChanged(com.tormera.openapi.sci.SciElement element)
  {
    return false;
  }

  public String  getOldElementName(com.tormera.openapi.sci.SciElement element)
  {
    return null;
  }

  public bool hasChanges()
  {
    return false;
  }

}
}
