using System;
using System.Collections.Specialized;

namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
    public interface IIdeProjectManager
    {
        IIdeProjectGroup IdeGroup
        {get;}

        IIdeProjectGroup SupportedGroup
        {get;}

        String ProjectGroupPath
        {get;}

        void AddProjectSupport(IIdeProject project);

        //Most importantly, this method should cause all UINs defined in the 
        //project support file to be removed from the model repository.
        void RemoveProjectSupport(IIdeProject project, bool markAsRemoved);

        /// <summary>
        /// Takes project names, whereas AddProjectSupport and RemoveProjectSupport take IIdeProject
        /// objects.
        /// </summary>
        void UpdateProjectsSupport(StringCollection projectNamesToSupport);
        
        /// <summary>
        /// IsSupported and GetSupportFolderPath also key projects by their name string.
        /// </summary>
        bool IsSupported(String projectName);

        String GetSupportFolderPath(String projectName);
        
		String GetLibrariesModelSupportFolderPath();

		String GetLibrarySupportFolderPath(String libName);
	}
}
