// Stands in for the native IDE core: the jobs of the host bridge's designer services and project
// bridge (031). In the IDE the core opens its project files through the host application and
// reads them with its own readers, and keeps the designer options in its own option store.
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs031Bridge
    {
        /// <summary>
        /// project-file file.dproj [name value]: opens an MSBuild project through the host
        /// application, lists its global properties and its items, and with a name and a value
        /// sets that property and saves the file.
        /// </summary>
        public static int ProjectFile(string[] args)
        {
            IProjectFileUtils project = ((IProjectFileCreator)IdeCore.Host).OpenProject(args[0]);
            project.ReadProperties("", new PropertyReader(), true);
            project.ReadItems(new ItemReader());
            if (args.Length > 2)
            {
                project.BeginWriteProperty("");
                project.SetProperty(args[1], args[2], "");
                project.EndWriteProperty();
                project.Save(args[0]);
                Console.WriteLine("saved {0}={1}", args[1], args[2]);
            }
            return 0;
        }

        /// <summary>
        /// designer-services [width height]: lists the designer services the host application
        /// created, with the UI service's dialog font and the designer options' grid (set first
        /// when given) as they read through them.
        /// </summary>
        public static int DesignerServices(string[] args)
        {
            IUIService ui = (IUIService)ElreviaIDE.GetService(typeof(IUIService));
            DesignerOptionService options = (DesignerOptionService)ElreviaIDE.GetService(typeof(DesignerOptionService));
            IInteropHostApplication host = IdeCore.Host;
            if (args.Length > 1)
                ((WindowsFormsDesignerOptionService)options).CompatibilityOptions.GridSize = new System.Drawing.Size(int.Parse(args[0]), int.Parse(args[1]));
            Console.WriteLine("IUIService             {0}, DialogFont {1}", ui.GetType().FullName, ui.Styles["DialogFont"]);
            Console.WriteLine("DesignerOptionService  {0}, GridSize {1}", options.GetType().FullName, ((WindowsFormsDesignerOptionService)options).CompatibilityOptions.GridSize);
            Console.WriteLine("ToolboxService         {0}", host.ToolboxService.GetType().FullName);
            Console.WriteLine("PaletteServices        {0}", host.PaletteServices.GetType().FullName);
            return 0;
        }

        /// <summary>
        /// The core's designer option store, handed to the host application at the start.
        /// </summary>
        public class DesignerOptionStore : IInteropDesignerOptionService
        {
            private readonly Hashtable values = new Hashtable();

            public object GetOptionValue(string pageName, string valueName)
            {
                return values[pageName + "\\" + valueName];
            }

            public void SetOptionValue(string pageName, string valueName, object value)
            {
                values[pageName + "\\" + valueName] = value;
            }
        }

        /// <summary>
        /// The core's property reader: prints each property.
        /// </summary>
        private class PropertyReader : IProjectPropertyReader
        {
            public void PropertyRead(string name, string value, string condition)
            {
                Console.WriteLine("property {0}={1}", name, value);
            }
        }

        /// <summary>
        /// The core's item reader: prints each item with its metadata.
        /// </summary>
        private class ItemReader : IProjectItemReader
        {
            public void NewItem(string name, string include)
            {
                Console.Write("item {0} {1}", name, include);
            }

            public void Metadata(string name, string value)
            {
                Console.Write(" {0}={1}", name, value);
            }

            public void FinishedItem()
            {
                Console.WriteLine();
            }
        }
    }
}
