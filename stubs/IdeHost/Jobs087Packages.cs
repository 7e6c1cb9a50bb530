// Stands in for the native IDE core: the design packages' registrations (087's standard and system
// pages, 072's Win31 page, 084's menu designer, 063's SQL page). The core loads each package through the component registry's package
// install service (036's TComponentManager: the package mark checked, every unit's Register() run),
// then, as the form designer does for a component dropped on a form, makes each registered
// component and asks the design-time core for its component editor and for its properties, each
// through the property editor registered for it. The job prints the components and the editors
// the packages registered (those declared in a design package).
using System;
using System.Collections.Generic;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.DesignIntf;
using DesignEditorsUnit = Elrevia.Vcl.Design.DesignEditors.Unit;

namespace IdeHost
{
    public static class Jobs087Packages
    {
        /// <summary>The design packages the IDE installs, in load order.</summary>
        public static string[] DefaultPackages()
        {
            return new[] { typeof(Elrevia.Vcl.Design.SysReg.Unit).Assembly.Location, typeof(Elrevia.Vcl.Design.Win31Reg.Unit).Assembly.Location, typeof(Elrevia.Vcl.Design.MnuBuild.Unit).Assembly.Location, typeof(Elrevia.Vcl.Design.DbxCtrlsReg.Unit).Assembly.Location };
        }

        /// <summary>[embedded|floating]: the environment option EmbeddedMenuDesigner set (on when not named), 087's and 084's packages loaded and registered as above: the menu designer the option picks.</summary>
        public static int MenuDesigner(string[] args)
        {
            bool Embedded = args.Length == 0 || args[0] != "floating";
            OTAService.Options.SetOptionValue("EmbeddedMenuDesigner", Embedded);
            Console.WriteLine("EmbeddedMenuDesigner {0}", Embedded);
            return DesignRegistrations(new[] { typeof(Elrevia.Vcl.Design.SysReg.Unit).Assembly.Location, typeof(Elrevia.Vcl.Design.MnuBuild.Unit).Assembly.Location });
        }

        /// <summary>[package.dll ...]: each package loaded and registered; its components and their package editors listed.</summary>
        public static int DesignRegistrations(string[] args)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentReg.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditorsUnit).TypeHandle);
            IOTAPackageInstallService install = ElreviaIDE.GetService(typeof(IOTAPackageInstallService)) as IOTAPackageInstallService;
            var Packages = new List<System.Reflection.Assembly>();
            var Components = new List<IOTAPackageComponent>();
            foreach (string File in args.Length > 0 ? args : DefaultPackages())
            {
                IOTAPackageInformation package = install.GetPackageInformation(System.IO.Path.GetFullPath(File));
                if (package == null)
                    return 1;
                Console.WriteLine("package {0}", package.DisplayName);
                Packages.Add(System.Reflection.Assembly.LoadFrom(package.PackageLocation));
                Components.AddRange(package.Components);
            }
            Components.Sort((A, B) => string.CompareOrdinal(A.Page + " " + A.Name, B.Page + " " + B.Name));
            foreach (IOTAPackageComponent Registered in Components)
            {
                string ClassName = Registered.Name.Substring(Registered.Name.LastIndexOf('.') + 1);
                Console.WriteLine("{0}: {1}", Registered.Page, ClassName);
                try
                {
                    Elrevia.Delphi.ClassReference Class = Elrevia.Vcl.Classes.Unit.FindClass(ClassName);
                    var Component = (System.ComponentModel.Component)Activator.CreateInstance(Class.InstanceType(), new object[] { null });
                    IComponentEditor Editor = DesignEditorsUnit.GetComponentEditor(Component, null);
                    if (Packages.Contains(Editor.GetType().Assembly))
                        Console.WriteLine("  component editor {0}", Editor.GetType().Name);
                    foreach (var Pair in Jobs036.Properties(Component))
                        if (Pair.Value.GetType().Namespace != typeof(Elrevia.Vcl.Design.DesignEditors.TStringProperty).Namespace)
                            Console.WriteLine("  {0} [{1}]", Pair.Key, Pair.Value.GetType().Name);
                }
                catch (Exception E)
                {
                    Exception Cause = E.InnerException ?? E;
                    Console.WriteLine("  stops: {0}: {1}", Cause.GetType().Name, Cause.Message);
                }
            }
            return 0;
        }
    }
}
