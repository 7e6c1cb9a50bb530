// Stands in for the native IDE core: loading a design package through the component library's
// component registry (036's ComponentReg). The core starts the registry's unit, whose component
// manager becomes the IDE's package install service; the install service is handed a package's
// file, and the manager loads the assembly, checks its package mark, runs its Register() and keeps
// each class registered under its palette page. The job lists the package's components (the
// samples package's Register registers components only).
using System;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public static class Jobs036Packages
    {
        /// <summary>[package.dll]: 017's samples package when none is named.</summary>
        public static int DesignPackage(string[] args)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentReg.Unit).TypeHandle);
            string file = args.Length > 0 ? System.IO.Path.GetFullPath(args[0]) : typeof(Elrevia.Vcl.Units.RegSamples).Assembly.Location;
            IOTAPackageInstallService install = ElreviaIDE.GetService(typeof(IOTAPackageInstallService)) as IOTAPackageInstallService;
            IOTAPackageInformation package = install.GetPackageInformation(file);
            if (package == null)
                return 1;
            Console.WriteLine("package {0} ({1})", package.DisplayName, package.PackageLocation);
            foreach (IOTAPackageComponent component in package.Components)
                Console.WriteLine("  {0}: {1} (unit {2})", component.Page, component.Name, component.Unit);
            return 0;
        }
    }
}
