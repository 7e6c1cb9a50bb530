// Stands in for the native IDE core: its command line. `IdeHost <job> [args]` starts the parts
// as the core did and runs one job; `IdeHost` alone lists the jobs.
using System;
using System.Collections;

namespace IdeHost
{
    public delegate int Job(string[] args);

    public static class Program
    {
        /// <summary>
        /// The jobs of the parts that are built: name, what it does, and the code that runs it.
        /// A part adds its jobs here, one line each.
        /// </summary>
        public static readonly object[][] Jobs = new object[][] {
            new object[] { "services", "start the IDE services and list what the host registered", (Job)Jobs031.Services },
            new object[] { "codeupdate", "file offset length text: replace text in a file through CodeUpdater (032)", (Job)Jobs031.CodeUpdate },
            new object[] { "helpinsight", "doc.xml member-id: a member's XML documentation as help HTML (032)", (Job)Jobs031.HelpInsight },
            new object[] { "message", "group file line text: a tool message through the message service (031)", (Job)Jobs031.Message },
            new object[] { "sci-start", "list the languages of the code model the start registered (077, 035, 071)", (Job)JobsCode.SciStart },
            new object[] { "msil-list", "assembly.dll: list the namespaces, types and members of a compiled assembly (071)", (Job)Jobs071.MsilList },
            new object[] { "cpp-parse", "file [-DNAME=VALUE]: parse a C++ file and list its declarations by scope (013)", (Job)JobsCode.CppParse },
            new object[] { "pp-eval", "\"condition\" [NAME=VALUE ...]: evaluate a preprocessor condition (013)", (Job)JobsCode.PPEvaluate },
            new object[] { "together-start", "start the modeling core from Config/Plugins.config and list what loaded (081)", (Job)JobsModeling.Start },
            new object[] { "together-notify", "send a model notification through the dispatcher (023, 081)", (Job)JobsModeling.Notify },
            new object[] { "together-registrator", "metaclass language: the best match of a priority registrator (038)", (Job)JobsModeling.Registrator },
            new object[] { "together-uin", "metaclass name: an element's unique name and a reference's (023)", (Job)JobsModeling.UniqueName },
        };

        [STAThread]
        public static int Main(string[] args)
        {
            IdeCore.Start();
            if (args.Length == 0)
            {
                Console.WriteLine("IdeHost <job> [args]. Jobs:");
                foreach (object[] job in Jobs)
                    Console.WriteLine("  {0,-24} {1}", job[0], job[1]);
                return 0;
            }
            foreach (object[] job in Jobs)
                if ((string)job[0] == args[0])
                {
                    string[] jobArgs = new string[args.Length - 1];
                    Array.Copy(args, 1, jobArgs, 0, jobArgs.Length);
                    return ((Job)job[2])(jobArgs);
                }
            Console.Error.WriteLine("No job " + args[0]);
            return 2;
        }
    }
}
