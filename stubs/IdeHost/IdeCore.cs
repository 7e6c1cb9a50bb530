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
            get { return Path.GetDirectoryName(typeof(IdeCore).Assembly.Location); }
        }

        /// <summary>
        /// Creates the host application and hands it the IDE services, the settings files, the
        /// add-ins and the host objects, then has it create its services. Done once a process.
        /// </summary>
        public static void Start()
        {
            if (host != null)
                return;
            host = new InteropHostApplication();
            IInteropHostApplication application = host;
            application.SetServiceImplementation(new IDEServices());
            string dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Elrevia");
            Directory.CreateDirectory(dataDirectory);
            application.SetApplicationSettingsFile(Path.Combine(RootDirectory, "IdeHost.settings"), Path.Combine(dataDirectory, "IdeHost.settings"));
            application.LoadIDEAddIns();
            application.CreateServices();
            application.LicenseServices = new LicenseService();
            application.EnvOptionsServices = new EnvOptionsService();
            application.PaletteServices = new PaletteServices();
            application.PropInspServices = new PropInspServices();
            foreach (Action register in PackageEntries)
                register();
        }

        /// <summary>
        /// The package entries of the parts that are built, in the order the core loaded them
        /// (static IDERegister methods, design packages' Register, the modeling plug-in start).
        /// A part adds its entry here, one line each.
        /// </summary>
        public static readonly Action[] PackageEntries = new Action[] {
        };
    }
}
