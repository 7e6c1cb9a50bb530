// Stands in for the native IDE core: the jobs of the code model's core (077) and its
// source-element base (079): projects opened as the core announced them, listed, and an element
// renamed or moved through the model's own access point, as the IDE's refactorings did.
using System;
using System.IO;
using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs077
    {
        /// <summary>path ...: opens the projects and lists the model's projects with their packages, classes and members.</summary>
        public static int SciList(string[] args)
        {
            Open(args, 0);
            foreach (SciProject p in SciModelAccess.Model.Projects())
            {
                Console.WriteLine("project {0} ({1}, {2})", p.Name, p.Language, p.Kind);
                Jobs071.Print(p.RootNamespace);
            }
            return 0;
        }

        /// <summary>folder: opens the folder's .cs files as one project of the automation model (ClsModel over a
        /// stand-in DTE) and lists the project's files, namespaces, and the classes with their fields, methods and properties.</summary>
        public static int ClsList(string[] args)
        {
            Elrevia.Automation.FolderProject folder = new Elrevia.Automation.FolderProject(args[0]);
            Elrevia.SCI.VS.ClsModel.Init(new Elrevia.Automation.FolderDte());
            SciProject p = Elrevia.SCI.VS.ClsModel.Instance.AddProject(folder);
            Console.WriteLine("project {0} ({1})", p.Name, p.Language);
            foreach (EnvDTE.ProjectItem item in ((EnvDTE.Project)folder).ProjectItems)
            {
                SciFile file = p.FindFile(item.get_FileNames(1));
                Console.WriteLine("  file {0}", file == null ? "? " + item.Name : file.Name);
            }
            PrintNamespaces(p.RootNamespace, "  ");
            return 0;
        }

        private static void PrintNamespaces(SciNamespace parent, string indent)
        {
            foreach (SciNamespace ns in parent.Namespaces)
            {
                Console.WriteLine("{0}namespace {1}", indent, ns.QualifiedName);
                foreach (SciClass cls in ns.Classes)
                {
                    Console.WriteLine("{0}  {1} {2}", indent, cls.Kind.ToString().ToLower(), cls.QualifiedName);
                    if (cls is SciDelegate)
                        foreach (SciParameter parameter in ((SciDelegate)cls).ParameterList.Parameters)
                            Console.WriteLine("{0}    parameter {1}", indent, parameter.Name);
                    foreach (SciField field in cls.Fields)
                        Console.WriteLine("{0}    field {1}", indent, field.QualifiedName);
                    foreach (SciMethod method in cls.Methods)
                    {
                        Console.WriteLine("{0}    method {1}", indent, method.QualifiedName);
                        // a constructor's base(...) or this(...), as the language helper reads it from the file's parse
                        SciExpressionList initializer = method.Kind == SciElementKind.Constructor ? method.Project.GetLanguageHelper().GetConstructorInitializerList(method) : null;
                        if (initializer != null)
                            foreach (SciExpression call in initializer.Expressions)
                                if (call is SciFunctionCallExpression)
                                {
                                    SciFunctionCallExpression c = (SciFunctionCallExpression)call;
                                    Console.Write("{0}      calls {1}(", indent, ((SciReference)c.Function).ReferenceText);
                                    string separator = "";
                                    foreach (SciExpression argument in c.ParameterList.Expressions)
                                    {
                                        Console.Write("{0}{1}", separator, argument.GetText());
                                        separator = ", ";
                                    }
                                    Console.WriteLine(")");
                                }
                    }
                    foreach (SciMember member in cls.Members)
                        if (member is SciCompoundMember)
                            Console.WriteLine("{0}    property {1}", indent, member.QualifiedName);
                }
                PrintNamespaces(ns, indent + "  ");
            }
        }

        /// <summary>qualified-name new-name path ...: renames a class or member and lists the references to it.</summary>
        public static int SciRename(string[] args)
        {
            Open(args, 2);
            SciElement element = Find(args[0]);
            if (element == null || !element.CanSetName(args[1]))
                return Refuse(args[0], element, "renamed");
            element.Name = args[1];
            return Done("renamed to", element);
        }

        /// <summary>qualified-name namespace path ...: moves a class into a namespace and lists the references to it.</summary>
        public static int SciMove(string[] args)
        {
            Open(args, 2);
            SciElement element = Find(args[0]);
            SciContainer target = null;
            foreach (SciProject p in SciModelAccess.Model.Projects())
                target = target ?? p.FindNamespace(args[1]);
            if (element == null || target == null || !element.CanMoveTo(target, null, false))
                return Refuse(args[0], element, "moved to " + args[1]);
            return Done("moved to", element.MoveTo(target, null, false));
        }

        /// <summary>
        /// Opens each folder as a project of its source files (C# when it holds .cs files, else
        /// Delphi) as the core announced it: 035's VFS makes its platform project and hands it to
        /// the model, which asks the language's plug-in for it. An assembly becomes a library.
        /// </summary>
        internal static void Open(string[] args, int first)
        {
            for (int i = first; i < args.Length; i++)
            {
                string path = args[i];
                if (!Directory.Exists(path))
                {
                    Elrevia.SCI.Impl.SciModelImpl.Instance.AddProject(new VFS.PlatformProjectMSILImpl(Path.GetFileNameWithoutExtension(path), Path.GetFullPath(path)));
                    continue;
                }
                bool csharp = Directory.GetFiles(path, "*.cs").Length > 0;
                IOTAProject project = Jobs030.OpenProject(path, csharp ? OTAIDEPersonalities.sCSharpPersonality : OTAIDEPersonalities.sDelphiPersonality, false);
                // a Pascal project gets its symbol manager, the parse manager of 060's plug-in, from 037's module handler
                if (!csharp)
                    ((FileModuleServices)ElreviaIDE.ModuleServices).Announce(project);
                ((OTAService)ElreviaIDE.OTAService).Notify(project.FileName, OTAFileNotification.ofnFileOpened);
                string language = csharp ? SciLanguage.CSharp : SciLanguage.Delphi;
                if (!SciModelAccess.Model.IsLanguageSupported(language))
                    Console.WriteLine("{0}: no plug-in for {1}", project.FileName, language);
            }
        }

        static SciElement Find(string qualifiedName)
        {
            foreach (SciProject p in SciModelAccess.Model.Projects())
            {
                SciElement e = (SciElement)p.FindClass(qualifiedName) ?? p.FindMember(qualifiedName);
                if (e != null)
                    return e;
            }
            return null;
        }

        static int Refuse(string qualifiedName, SciElement element, string what)
        {
            Console.WriteLine("{0} can't be {1}{2}", qualifiedName, what,
                element == null ? ": no such class or member" : element.ReadOnly ? ": it is read-only" : "");
            return 1;
        }

        static int Done(string what, SciElement element)
        {
            Console.WriteLine("{0} {1}", what, element.QualifiedName);
            foreach (SciProject p in SciModelAccess.Model.Projects())
                p.RootNamespace.VisitReferences(delegate(SciReference r)
                {
                    if (r.ReferencedElement == element)
                        Console.WriteLine("  {0}: {1}", r.ContainingFile == null ? p.Name : r.ContainingFile.Name, r.ReferenceText);
                }, element);
            return 0;
        }
    }
}
