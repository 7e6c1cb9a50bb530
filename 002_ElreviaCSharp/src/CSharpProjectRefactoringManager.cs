/*
 * Adapts a C# project to the refactoring framework. It hands the project's tools-API project to
 * the base manager and supplies the project's file list for refactoring searches.
 */
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;
using System.Collections;

namespace Elrevia.CSharp
{
    internal class CSharpProjectRefactoringManager : ProjectRefactoringManager
    {
        private CSharpProject project;

        public CSharpProjectRefactoringManager(CSharpProject project) : base(project.OTAProject, true) 
        {
            this.project = project;
        }

        public override bool DependsOnProject(IOTAProject requiredProject)
        {
            // A null project counts as a dependency; otherwise only projects with the same
            // personality match.
            return requiredProject == null || Project.Personality == requiredProject.Personality;
        }

        public override IEnumerable GetFileList() {
            return project.FileList;
        }
    }

}
