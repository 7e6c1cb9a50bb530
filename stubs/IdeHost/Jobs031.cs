// Stands in for the native IDE core: the jobs of the host bridge (031) and the tools API (032).
using System;
using System.IO;
using Elrevia.Studio;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs031
    {
        /// <summary>
        /// Lists the services the host application put into the IDE's container.
        /// </summary>
        public static int Services(string[] args)
        {
            IServiceContainer services = ElreviaIDE.Services;
            Console.WriteLine("ElreviaIDE.Services: " + services.GetType().FullName);
            foreach (Type type in new Type[] { typeof(IOTAService), typeof(IOTAMessageService), typeof(IOTAVirtualFileService), typeof(DocumentationManager), typeof(IToolboxService), typeof(IOTAPersistenceManager), typeof(IOTAAddInService), typeof(IOTAIdleNotifier), typeof(Elrevia.Studio.Refactoring.IRefactoringEngine) })
            {
                object service = services.GetService(type);
                Console.WriteLine("  {0,-32} {1}", type.Name, service == null ? "-" : service.GetType().FullName);
            }
            return 0;
        }

        /// <summary>
        /// codeupdate file offset length text: replaces length characters at offset with text
        /// through a CodeUpdater over the file's edit buffer, and prints the file.
        /// </summary>
        public static int CodeUpdate(string[] args)
        {
            CodeUpdater updater = new CodeUpdater(new EditWriter(args[0]));
            int offset = int.Parse(args[1]);
            updater.Delete(offset, int.Parse(args[2]));
            updater.Add(offset, args[3]);
            updater.Commit();
            Console.Write(File.ReadAllText(args[0]));
            return 0;
        }

        /// <summary>
        /// helpinsight doc.xml member-id: the member's XML documentation as the help insight
        /// HTML.
        /// </summary>
        public static int HelpInsight(string[] args)
        {
            DocumentationManager documentation = (DocumentationManager)ElreviaIDE.GetService(typeof(DocumentationManager));
            string xml = documentation.GetDocumentation(args[0], args[1]);
            if (xml == null)
            {
                Console.Error.WriteLine("No documentation for " + args[1]);
                return 1;
            }
            Console.WriteLine(documentation.TransformXMLToHTML(xml));
            return 0;
        }

        /// <summary>
        /// message group file line text: adds a tool message to a message group (made if need
        /// be) through the IDE's message service.
        /// </summary>
        public static int Message(string[] args)
        {
            IOTAMessageService messages = (IOTAMessageService)ElreviaIDE.GetService(typeof(IOTAMessageService));
            IOTAMessageGroup group = messages.GetGroup(args[0]) ?? messages.AddMessageGroup(args[0]);
            IntPtr lineRef;
            messages.AddToolMessage(args[1], args[3], "IdeHost", int.Parse(args[2]), 1, IntPtr.Zero, out lineRef, group);
            Console.WriteLine("{0} message groups", messages.MessageGroupCount);
            return 0;
        }
    }
}
