// Stands in for the native IDE core and the requirements add-in that drives the tracing (062):
// the add-in logs in to the server named in the comments and has SourceCodeTraceManager update
// them in the current file.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Caliber.Tracing;
using Elrevia.Studio.ToolsAPI;
using Starbase.CaliberRM.Interop;

namespace IdeHost
{
    public static class Jobs062
    {
        /// <summary>
        /// file [format]: lists the requirement trace comments of a source file, then updates the
        /// out-of-date ones from their server (format: 0 Java ... 3 C#, see CommentingScheme).
        /// </summary>
        public static int TraceComments(string[] args)
        {
            ElreviaIDE.ModuleServices.OpenModule(args[0]);
            string host = null;
            foreach (SynchKey key in CaliberRMAddinUtil.GetSynchKeysFromDocument(File.ReadAllText(args[0])))
            {
                Console.WriteLine("line {0}: requirement {1} version {2} (baseline {3}, project {4}) on {5}", key.LineNumber, key.RequirementIDNumber,
                    CaliberRMAddinUtil.FormatRequirementVersion(key.RequirementMajorVersion, key.RequirementMinorVersion), key.BaselineIDNumber, key.ProjectIDNumber, key.CaliberServerHost);
                host = key.CaliberServerHost;
            }
            if (host == null)
                return 0;
            CaliberServer server = new CaliberServerClass();
            server.Host = host;
            try
            {
                Session session = server.login(Environment.UserName, "");
                new SourceCodeTraceManager().UpdateCommentsInCurrentFile(session, server, args.Length > 1 ? int.Parse(args[1]) : 3);
                return 0;
            }
            catch (COMException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
