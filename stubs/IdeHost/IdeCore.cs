// Stands in for the native IDE core: it creates the managed host application and drives it in
// the order the core did, handing over stand-ins for the core's own services.
using System;
using System.IO;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class IdeCore
    {
        private static InteropHostApplication host;

        public static InteropHostApplication Host
        {
            get { return host; }
        }

        /// <summary>
        /// The folder that holds the settings files, TypeMappings.xml and the AddIns folder.
        /// </summary>
        public static string RootDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// Creates the host application and hands it the IDE services, the settings files, the
        /// add-ins and the host objects, then has it create its services. Done once a process, by the first caller; others wait.
        /// </summary>
        public static void Start()
        {
            lock (typeof(IdeCore))
            {
                if (host != null)
                    return;
                // The IDE's environment names its temporary folder, as Windows' does (where
                // "temp" is read whatever its case); the core's undo keeps its files there.
                if (Environment.GetEnvironmentVariable("temp") == null)
                    Environment.SetEnvironmentVariable("temp", Path.GetTempPath());
                InteropHostApplication application = new InteropHostApplication();
                IInteropHostApplication core = application;
                core.SetServiceImplementation(new IDEServices());
                string dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Elrevia");
                Directory.CreateDirectory(dataDirectory);
                core.SetApplicationSettingsFile(Path.Combine(RootDirectory, "IdeHost.settings"), Path.Combine(dataDirectory, "IdeHost.settings"));
                core.LoadIDEAddIns();
                core.CreateServices();
                core.SetDesignerOptionService(new Jobs031Bridge.DesignerOptionStore());
                // The host application's virtual file service calls the core's exported
                // functions; the core's files are served here instead.
                ElreviaIDE.Services.RemoveService(typeof(IOTAVirtualFileService));
                ElreviaIDE.Services.AddService(typeof(IOTAVirtualFileService), new VirtualFiles());
                core.LicenseServices = new LicenseService();
                core.EnvOptionsServices = new EnvOptionsService();
                core.PaletteServices = new PaletteServices();
                core.PropInspServices = new PropInspServices();
                foreach (Action register in PackageEntries)
                    register();
                // the native core's answers to 037's compiler globals, which its IDERegister set to the core's library
                Elrevia.Delphi.Compiler.CompilerGlobalsInstance = new CoreCompilerGlobals();
                host = application;
            }
        }

        /// <summary>
        /// The package entries of the parts that are built, in the order the core loaded them
        /// (static IDERegister methods, design packages' Register, the modeling plug-in start).
        /// A part adds its entry here, one line each.
        /// </summary>
        public static readonly Action[] PackageEntries = new Action[] {
            Elrevia.Vcl.Design.Units.Refactoring.IDERegister,
            Elrevia.CSharp.Intialize.IDERegister,
            Elrevia.SCI.Initializer.IDERegister,
            Elrevia.Studio.CPP.Intialize.IDERegister,
            Elrevia.Studio.TypeMappings.DataDesignerUtil.Register.IDERegister,
            Elrevia.Studio.Delphi.Intialize.IDERegister,
            Elrevia.Vcl.Design.VclFormDesigner.Unit.IDERegister,
            () => ZaldeTix.Explorer.DataExplorerIDEServices.Initialize("Data Explorer"),
        };
    }
}
