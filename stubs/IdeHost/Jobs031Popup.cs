// Stands in for the native IDE core: the form designer's context menu (031). The core opens a C#
// project and a form's file through the host application, has it create the file's design surface,
// and shows the menu that the surface's popup-menu service hands it; here the menu is printed.
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms.Design;
using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Microsoft.CSharp;

namespace IdeHost
{
    public static class Jobs031Popup
    {
        private static readonly Hashtable Menus = new Hashtable {
            { "selection", MenuCommands.SelectionMenu },
            { "container", MenuCommands.ContainerMenu },
            { "tray", MenuCommands.TraySelectionMenu },
            { "component-tray", MenuCommands.ComponentTrayMenu },
        };

        /// <summary>
        /// designer-popup Component1.cs [selection|container|tray|component-tray]: opens the designer
        /// of the file's root component in the project of its folder, as the core does, and shows the
        /// designer's context menu there.
        /// </summary>
        public static int DesignerPopup(string[] args)
        {
            string file = Path.GetFullPath(args[0]);
            IInteropModuleService modules = (IInteropModuleService)ElreviaIDE.GetService(typeof(IInteropModuleService));
            IOTAProject project = (IOTAProject)modules.CreateModule(new DotNetProject(Path.GetDirectoryName(file)));
            // What the C# personality's module handler (002) gives a C# project.
            project.AddService(typeof(CodeDomProvider), new CSharpCodeProvider());
            IInteropNetProject netProject = ((IInteropHostApplication)IdeCore.Host).CreateProject(project);
            IInteropFile form = netProject.OpenFile(new FormModule(file));
            try
            {
                form.EnsureDesigner();
            }
            catch (NotImplementedException e)
            {
                // Mono's System.Design lacks parts of the designer's load: the surface and its
                // services stand, without the form.
                Console.WriteLine("load stopped in {0}.{1}: {2}", e.TargetSite.DeclaringType, e.TargetSite.Name, e.Message);
            }
            IElreviaPopupMenuService popupMenu = (IElreviaPopupMenuService)form.DesignerHost.GetService(typeof(IElreviaPopupMenuService));
            popupMenu.ShowContextMenu((CommandID)Menus[args.Length > 1 ? args[1] : "selection"], 0, 0);
            // The designer stays open to the end, as in the IDE: once a message has shown, Mono's
            // finalizer of its host at exit would unload it there, and the surface's window fails.
            GC.SuppressFinalize(form.DesignerHost);
            return 0;
        }
    }

    /// <summary>
    /// The core's popup menu: prints each item it is given, a separator as "-".
    /// </summary>
    public class PopupMenu : IInteropPopupMenuService
    {
        public void ShowPopupMenu(IList menuItems, int x, int y)
        {
            foreach (IInteropMenuCommand item in menuItems)
                if (item.Text == "-")
                    Console.WriteLine("-");
                else
                    Console.WriteLine("{0}{1}{2}{3}", item.Text, item is InteropDesignerVerb ? " (verb)" : "",
                        item.Enabled ? "" : " (disabled)", item.Checked ? " (checked)" : "");
        }
    }

    /// <summary>
    /// A folder's C# project; its references are the framework assemblies a form uses.
    /// </summary>
    public class DotNetProject : HostProject, IInteropModule, IOTADotNetProject, IOTAReferences
    {
        private static readonly Type[] Assemblies = { typeof(object), typeof(Uri), typeof(System.Drawing.Point), typeof(System.Windows.Forms.Form) };

        public DotNetProject(string folder) : base(folder, OTAIDEPersonalities.sCSharpPersonality)
        {
        }

        public new object GetService(Type serviceType) { return serviceType.IsInstanceOfType(this) ? this : null; }
        public IOTAReferences References { get { return this; } }
        public IOTAProjectLicenseProvider LicenseProvider { get { throw new NotSupportedException(); } }
        public IOTAProjectConfigurationProvider ConfigurationProvider { get { throw new NotSupportedException(); } }

        public int Count { get { return Assemblies.Length; } }
        public IOTAReference this[int index] { get { return new Reference(Assemblies[index].Assembly.Location); } }
        public bool Contains(string fileName) { throw new NotSupportedException(); }
        public IOTAProject Project { get { throw new NotSupportedException(); } }
        public IOTAReference AddReference(string fileName) { throw new NotSupportedException(); }
        public IOTAReference AddComReference(string guid, string version, string lcid) { throw new NotSupportedException(); }
        public IOTAReference AddActiveXReference(string guid, string version, string lcid) { throw new NotSupportedException(); }
        public IOTAReference AddProjectReference(IOTAProject project) { throw new NotSupportedException(); }
        public void RemoveReference(IOTAReference reference) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A reference to an assembly file.
    /// </summary>
    public class Reference : IOTAReference
    {
        public Reference(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
        public bool CopyLocal { get { return false; } set { } }
        public string Name { get { throw new NotSupportedException(); } }
        public string Version { get { throw new NotSupportedException(); } }
        public string Culture { get { throw new NotSupportedException(); } }
        public Guid ProjectGUID { get { throw new NotSupportedException(); } }
    }

    /// <summary>
    /// A C# file opened as a .NET module; the designer's code is not written here, so its code
    /// generator options are not read.
    /// </summary>
    public class FormModule : FileModule, IOTADotNetModule, IOTACodeDomGeneratorOptions
    {
        public FormModule(string fileName) : base(fileName)
        {
        }

        public IOTACodeDomGeneratorOptions CodeGeneratorOptions { get { return this; } }
        public bool BlankLinesBetweenMembers { get { throw new NotSupportedException(); } }
        public string BracingStyle { get { throw new NotSupportedException(); } }
        public bool ElseOnClosing { get { throw new NotSupportedException(); } }
        public string IndentString { get { throw new NotSupportedException(); } }
        public bool CaseSensitive { get { throw new NotSupportedException(); } }
        public string RootComponentClassName { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        public bool ShowCode() { throw new NotSupportedException(); }
        public bool ShowCode(int lineNumber) { throw new NotSupportedException(); }
        public bool ShowCode(int lineNumber, int colNumber) { throw new NotSupportedException(); }
        public bool ShowCode(int topLineNumber, int lineNumber, int colNumber) { throw new NotSupportedException(); }
        public bool ShowCodeOffset(int offset) { throw new NotSupportedException(); }
        public bool ShowDesigner() { throw new NotSupportedException(); }
        public bool HasDesignableType { get { throw new NotSupportedException(); } }
        public bool DesignerActive { get { throw new NotSupportedException(); } }
        public void FlushDesigner() { throw new NotSupportedException(); }
        public void ReloadDesigner(bool synchronous) { throw new NotSupportedException(); }
        public IDesignerHost DesignerHost { get { throw new NotSupportedException(); } }
        public string MainSourceFileName { get { throw new NotSupportedException(); } }
    }
}
