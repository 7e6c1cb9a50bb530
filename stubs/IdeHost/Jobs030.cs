// Stands in for the native IDE core: the jobs of the base refactorings (030). The language
// packages that derive from them resolve symbols through their compilers, which are not here;
// the refactorings below stand in for them and take every whole-word match as a reference.
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs030
    {
        /// <summary>
        /// rename folder old new: renames an identifier in the files of the folder's project.
        /// </summary>
        public static int Rename(string[] args)
        {
            return Run(delegate { new TextRename(OpenProject(args[0]), args[1], args[2]); });
        }

        /// <summary>
        /// changeparams folder method "old parameters" "new parameters": changes the parameter
        /// list of a method where it is declared with the old one.
        /// </summary>
        public static int ChangeParams(string[] args)
        {
            return Run(delegate { new TextChangeParams(OpenProject(args[0]), args[1], args[2], args[3]); });
        }

        /// <summary>
        /// The folder's project as the host application wraps it, with its refactoring manager, in
        /// a project group of its own with the group's refactoring manager.
        /// </summary>
        public static IOTAProject OpenProject(string folder)
        {
            return OpenProject(folder, OTAIDEPersonalities.sDelphiPersonality);
        }

        public static IOTAProject OpenProject(string folder, string personality)
        {
            return OpenProject(folder, personality, personality != OTAIDEPersonalities.sCSharpPersonality);
        }

        /// <summary>
        /// As above; without the folder's stand-in refactoring manager when the language's module
        /// handler gives the project its own (002's CSharpProject, 037's DelphiProjectSymbolManager).
        /// </summary>
        public static IOTAProject OpenProject(string folder, string personality, bool folderManager)
        {
            IInteropModuleService modules = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
            IOTAProject project = (IOTAProject)modules.CreateModule(new HostProject(folder, personality));
            if (folderManager)
                new FolderRefactoringManager(project);
            FileProjectGroup group = new FileProjectGroup(Path.GetFullPath(folder) + ".groupproj");
            group.Add(project);
            new ProjectGroupRefactoringManager(group);
            ((FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = group;
            return project;
        }

        /// <summary>
        /// Runs a refactoring and writes out the refactoring view; fails when it reported an
        /// error.
        /// </summary>
        private static int Run(Action refactoring)
        {
            RefactoringView view = (RefactoringView)ElreviaIDE.GetService(typeof(IRefactoringUserInterface));
            int errors = view.Errors;
            refactoring();
            Console.Write(view);
            return view.Errors == errors ? 0 : 1;
        }

        public delegate void Found(string file, string lineText, int line, int col, Group hit);

        /// <summary>
        /// The matches of the pattern in the candidate files for the word that the project
        /// group's projects name from their identifier caches; the pattern's last group is the
        /// text to replace.
        /// </summary>
        public static void Find(IOTAProject project, string word, string pattern, Found found)
        {
            ProjectGroupRefactoringManager manager = (ProjectGroupRefactoringManager)ElreviaIDE.ModuleServices.MainProjectGroup.GetService(typeof(ProjectGroupRefactoringManager));
            foreach (ProjectCandidates candidates in manager.FindCandidateFiles(project, word))
            {
                foreach (string file in candidates.candidates)
                {
                    string text = File.ReadAllText(file);
                    foreach (Match match in Regex.Matches(text, pattern))
                    {
                        Group hit = match.Groups[match.Groups.Count - 1];
                        int lineStart = hit.Index == 0 ? 0 : text.LastIndexOf('\n', hit.Index - 1) + 1;
                        int lineEnd = text.IndexOf('\n', hit.Index);
                        string lineText = text.Substring(lineStart, (lineEnd < 0 ? text.Length : lineEnd) - lineStart).TrimEnd('\r');
                        int line = text.Substring(0, lineStart).Split('\n').Length;
                        found(file, lineText, line, hit.Index - lineStart + 1, hit);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The refactoring manager of a project: its files are the project's modules.
    /// </summary>
    public class FolderRefactoringManager : ProjectRefactoringManager
    {
        public FolderRefactoringManager(IOTAProject project) : base(project, false)
        {
        }

        public override IEnumerable GetFileList()
        {
            ArrayList files = new ArrayList();
            for (int i = 0; i < Project.ModuleCount; i++)
                files.Add(Project.GetModuleFileName(i));
            return files;
        }
    }

    public class TextRename : BaseRenameRefactoring
    {
        private IOTAProject project;
        private string oldName;

        public TextRename(IOTAProject project, string oldName, string newName) : base(newName, true)
        {
            this.project = project;
            this.oldName = oldName;
            SetupRename("identifier", oldName, "", Path.GetFileName(project.FileName), "");
        }

        protected override void DoFindRenameReferences()
        {
            Jobs030.Find(project, oldName, @"\b" + Regex.Escape(oldName) + @"\b",
                delegate(string file, string lineText, int line, int col, Group hit)
                {
                    AddRenameReference(lineText, file, line, col, hit.Index, hit.Length, col - 1, col - 1 + hit.Length);
                });
        }

        protected override void GetSymbolInformation(out string namespaceName, out string oldName, out string newName,
            out string symbolKind, out string typeName, out string parentClass, out string paramSig, out string returnSig,
            out string project, out string outputName, out string personality)
        {
            namespaceName = typeName = parentClass = paramSig = returnSig = "";
            oldName = this.oldName;
            newName = this.newName;
            // A name a file declares as a procedure or function is a method (the designer's
            // handler then renames the form events naming it).
            symbolKind = "identifier";
            for (int i = 0; i < this.project.ModuleCount; i++)
                if (Regex.IsMatch(File.ReadAllText(this.project.GetModuleFileName(i)), @"\b(procedure|function)\s+(\w+\.)?" + Regex.Escape(oldName) + @"\b", RegexOptions.IgnoreCase))
                    symbolKind = "SY_METHOD";
            project = this.project.FileName;
            outputName = this.project.ProjectOptions.TargetName;
            personality = this.project.Personality;
        }
    }

    public class TextChangeParams : BaseChangeParamsRefactoring
    {
        private IOTAProject project;
        private string methodName;
        private string oldParams;

        public TextChangeParams(IOTAProject project, string methodName, string oldParams, string newParams) : base(true)
        {
            this.project = project;
            this.methodName = methodName;
            this.oldParams = oldParams;
            newSignature = newParams;
            SetupChangeParams(methodName, oldParams, "", Path.GetFileName(project.FileName), "");
        }

        protected override void DoFindReferences()
        {
            Jobs030.Find(project, methodName, @"\b" + Regex.Escape(methodName) + @"\s*\((" + Regex.Escape(oldParams) + @")\)",
                delegate(string file, string lineText, int line, int col, Group hit)
                {
                    AddChangeParamsReference(lineText, file, line, col, hit.Index, hit.Length, col - 1, col - 1 + hit.Length, newSignature);
                });
        }

        protected override void GetSymbolInformation(out string namespaceName, out string oldParamSig, out string newParamSig,
            out string symbolKind, out string returnSig, out string containingUnit, out string project, out string outputName,
            out string personality)
        {
            namespaceName = returnSig = containingUnit = "";
            oldParamSig = oldParams;
            newParamSig = newSignature;
            symbolKind = "method";
            project = this.project.FileName;
            outputName = this.project.ProjectOptions.TargetName;
            personality = this.project.Personality;
        }
    }
}
