// Stands in for the native IDE core: the job of the MSIL plug-in (071), which reads a compiled
// assembly into the code model as the IDE did for each assembly that a project references.
using System;
using System.IO;
using Elrevia.SCI;
using Elrevia.SCI.Impl;

namespace IdeHost
{
    public static class Jobs071
    {
        /// <summary>assembly.dll: lists the namespaces, types and members of a compiled assembly.</summary>
        public static int MsilList(string[] args)
        {
            // The start has run 035's Initializer: the model and its MSIL plug-in are registered.
            string path = Path.GetFullPath(args[0]);
            SciProject library = SciModelImpl.Instance.AddProject(new VFS.PlatformProjectMSILImpl(Path.GetFileNameWithoutExtension(path), path));
            Print(library.RootNamespace);
            return 0;
        }

        internal static void Print(SciNamespace ns)
        {
            foreach (SciClass c in ns.Classes)
                Print(c, "");
            foreach (SciNamespace inner in ns.Namespaces)
                Print(inner);
        }

        static void Print(SciClass c, string indent)
        {
            Console.Write("{0}{1} {2}", indent, c.Kind, c.QualifiedName);
            foreach (SciInheritance inheritance in c.Inheritances)
                // a class's inheritance over its parts (079's) has no text of its own: what it refers to
                Console.Write(" {0} {1}", inheritance.Implementation ? "implements" : "extends",
                    inheritance.ReferenceText.Length > 0 || inheritance.ReferencedElement == null ? inheritance.ReferenceText : inheritance.ReferencedElement.QualifiedName);
            Console.WriteLine();
            foreach (SciMember m in c.Members)
            {
                SciType type = m is SciFunction ? ((SciFunction)m).ReturnType : m is SciVariable ? ((SciVariable)m).Type : ((SciCompoundMember)m).Type;
                Console.WriteLine("{0}  {1} {2} : {3}", indent, m.Kind, m.Signature, type == null ? "" : type.ReferenceText);
            }
            foreach (SciClass inner in c.Classes)
                Print(inner, indent + "  ");
        }
    }
}
