// Stands in for the native IDE core: the jobs of the code model's core (077): projects opened as
// the core announced them, and listed through the model's own access point.
using System;
using System.IO;
using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs077
    {
        /// <summary>
        /// path ...: opens each folder as a project of its source files (C# when it holds .cs
        /// files, else Delphi) and each assembly as a library, then lists the projects the model
        /// holds with their packages, classes and members.
        /// </summary>
        public static int SciList(string[] args)
        {
            SciModel model = SciModelAccess.Model;
            foreach (string path in args)
            {
                if (!Directory.Exists(path))
                {
                    Elrevia.SCI.Impl.SciModelImpl.Instance.AddProject(new VFS.PlatformProjectMSILImpl(Path.GetFileNameWithoutExtension(path), Path.GetFullPath(path)));
                    continue;
                }
                bool csharp = Directory.GetFiles(path, "*.cs").Length > 0;
                IOTAProject project = Jobs030.OpenProject(path, csharp ? OTAIDEPersonalities.sCSharpPersonality : OTAIDEPersonalities.sDelphiPersonality);
                // The core announces the opened project; 035's VFS makes its platform project and
                // hands it to the model, which asks the language's plug-in for it.
                ((OTAService)ElreviaIDE.OTAService).Notify(project.FileName, OTAFileNotification.ofnFileOpened);
                string language = csharp ? SciLanguage.CSharp : SciLanguage.Delphi;
                if (!model.IsLanguageSupported(language))
                    Console.WriteLine("{0}: no plug-in for {1}", project.FileName, language);
            }
            foreach (SciProject p in model.Projects())
            {
                Console.WriteLine("project {0} ({1}, {2})", p.Name, p.Language, p.Kind);
                Jobs071.Print(p.RootNamespace);
            }
            return 0;
        }
    }
}
