using System;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.Core;

using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Studio.Together
{
  public sealed class DelphiUtils
  {
    private DelphiUtils()
    {

    }

    public static IOTAMessageService MessageService
    {
      get
      {
        // A direct cast, so a service of another type throws InvalidCastException rather than
        // reaching the null check.
        IOTAMessageService service = (IOTAMessageService)ElreviaIDE.GetService( typeof( IOTAMessageService ) );
        if( service == null )
        {
          // Callers never get null here; a missing service always surfaces as an exception.
          throw new Exception( "No message service" );
        }
        return service;
      }
    }

    /// <summary>
    /// If the project is already opened return it. Otherwise, in Delphi the project
    /// file will be with the extension .bdsproj, but FindProjectFromFileNameEntry 
    /// is strongly dependent on the extension. So, getting the dpr file checks if there
    /// is such a project with extensin $.bdsproj and returns it.
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static IOTAProject GetProjectForFileName(string fileName)
    {
      // An already loaded project found by its own file name wins over the .bdsproj lookup below.
      IOTAProject project = ElreviaIDE.ModuleServices.FindProjectFromFileNameEntry(fileName);
      if(project != null)
        return project;
      
      // If the project is not loaded, try to find if there is active .bdsproj
      // In Delphi the project file is with extension .bdsproj and not .dpr
      if(Path.GetExtension(fileName).ToLower().Equals(".dpr"))
      {
        // Only the extension changes, so "C:\src\App.dpr" becomes "C:\src\App.bdsproj" in the same
        // folder.
        string fileNameDelphi = Path.ChangeExtension(fileName, ".bdsproj");
        // A module found that is not a project becomes null through the "as" cast.
        project = ElreviaIDE.ModuleServices.FindModule(fileNameDelphi) as IOTAProject;

        if(project != null)
          return project;
      }

      return null;    
    }  
  
    public static bool IsProjectGroupOpened
    {
      get 
      {
        IOTAModuleServices moduleServices = ElreviaIDE.ModuleServices; 
        // An open group with no projects counts as not opened.
        return (moduleServices.MainProjectGroup != null && moduleServices.MainProjectGroup.ProjectCount != 0);
      }
    }

    /// <summary>
    /// Prompts to add model support to the active project; returns false when there is no active
    /// project, no matching model project, or support is not added.
    /// </summary>
    public static bool CheckForModelSupport()
    {
      bool supportAdded = false;
      IOTAProject project = ElreviaIDE.ModuleServices.ActiveProject;
      if(project != null)
      {
        // The model project is looked up by bare name, so "App.bdsproj" and "App.dpr" both find
        // "App".
        string projectName = Path.GetFileNameWithoutExtension(project.FileName);
        IIdeProject ideProject = ProjectManagerAccess.Instance.IdeGroup.GetProject(projectName);
        if(ideProject != null)
        {
          // The prompt resource is a format string whose first placeholder takes the project name.
          string message = string.Format(ResourcesAccess.ResManager.CallerResourceProvider().GetString("strAddModelSupportPrompt"), projectName);
          string caption = ResourcesAccess.ResManager.CallerResourceProvider().GetString("strAddModelSupportCaption");

          supportAdded = Impl.Project.ModelSupportHelper.Get().TryAddModelSupport(ideProject, message, caption, false);
        }
      }

      return supportAdded;
    }

    /// <summary>
    /// Same as CheckForModelSupport but keyed on the active document's project and passing true as
    /// the last argument.
    /// </summary>
    public static bool CheckForModelSupportForRefactorings()
    {
      bool supportAdded = false;
      string projectName = Elrevia.Together.InternalAPI.IDEInterop.IdeService.Instance.GetActiveDocumentProjectName();

      IIdeProject ideProject = ProjectManagerAccess.Instance.IdeGroup.GetProject(projectName);
      if( ideProject != null )
      {
        string message = ResourcesAccess.ResManager.CallerResourceProvider().GetString("strAddModelSupportForRefactoringPrompt");
        string caption = ResourcesAccess.ResManager.CallerResourceProvider().GetString("strAddModelSupportCaption");
        supportAdded = Impl.Project.ModelSupportHelper.Get().TryAddModelSupport(ideProject, message,caption, true );
      }

      return supportAdded;
    }
  }
}
