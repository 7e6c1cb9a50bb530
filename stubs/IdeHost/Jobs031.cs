// Stands in for the native IDE core: the jobs of the host bridge (031) and the tools API (032).
using System;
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
            foreach (Type type in new Type[] { typeof(IOTAService), typeof(IOTAMessageService), typeof(IOTAVirtualFileService), typeof(DocumentationManager), typeof(IToolboxService), typeof(IOTAPersistenceManager), typeof(IOTAAddInService), typeof(IOTAIdleNotifier) })
            {
                object service = services.GetService(type);
                Console.WriteLine("  {0,-32} {1}", type.Name, service == null ? "-" : service.GetType().FullName);
            }
            return 0;
        }
    }
}
