// Stands in for the native IDE core: the component library's service application job (016,
// SvcMgr). It runs what a service application project runs (Application.Initialize, one
// Application.CreateForm per service module, Application.Run), with one service class standing
// for the modules the project's wizard writes. Its first line reads the SvcMgr unit's
// Application, so the unit's start runs first, and with it the starts of the units it uses (the
// Dialogs, Printers and Graphics units', which run on the Win32 device stand-in). With /install
// or /uninstall, Run installs the services (RegisterServices), which stops at the service manager
// (advapi32). Without them Run would hand the services to the service manager's dispatcher on a
// thread whose end posts WM_QUIT to the application's window, and pump the window messages: the
// service manager, windows and messages are Win32 and not stood in for, and the thread's end
// would stop the process, so the job does not run it.
using System;
using System.Collections.Generic;
using Elrevia.Vcl.SvcMgr;
using Forms = Elrevia.Vcl.Forms;

namespace IdeHost
{
    public static class Jobs016Services
    {
        /// <summary>The project's service module: its controller hands control codes to the service.</summary>
        public class JobService : TService
        {
            public class Meta : TServiceClass
            {
                public static readonly new Meta Instance = new Meta();
                public Meta() { FInstanceTypeHandle = typeof(JobService).TypeHandle; }
            }

            public JobService(System.ComponentModel.Component AOwner) : base(AOwner) { }

            public override Elrevia.Vcl.WinSvc.LPHANDLER_FUNCTION GetServiceController()
            {
                return CtrlCode => Controller(CtrlCode);
            }
        }

        /// <summary>
        /// name[:display[:dependency,+group ...[:start]]] ... [/install|/uninstall [/silent]]: one
        /// service per argument, made by the service application; start is boot, system, auto,
        /// manual or disabled; the switches are Run's.
        /// </summary>
        public static int Service(string[] args)
        {
            if (args.Length == 0) { Console.Error.WriteLine("usage: service name[:display[:dependency,+group ...[:boot|system|auto|manual|disabled]]] ... [/install|/uninstall [/silent]]"); return 2; }
            TServiceApplication App = Elrevia.Vcl.SvcMgr.Unit.Application;   // runs the unit's start
            App.Initialize();
            var Services = new List<TService>();
            foreach (string Arg in args)
            {
                if (Arg.StartsWith("/")) continue;   // Run's switches
                string[] Parts = Arg.Split(':');
                object Reference = null;
                App.CreateForm(JobService.Meta.Instance, ref Reference);
                TService Service = (TService)Reference;
                Service.set_Name(Parts[0]);
                if (Parts.Length > 1 && Parts[1] != "") Service.DisplayName = Parts[1];
                if (Parts.Length > 2 && Parts[2] != "")
                    foreach (string Name in Parts[2].Split(','))
                    {
                        TDependency Dependency = (TDependency)Service.Dependencies.Add();
                        Dependency.IsGroup = Name.StartsWith("+");
                        Dependency.Name = Name.TrimStart('+');
                    }
                if (Parts.Length > 3)
                    Service.StartType = (TStartType)Enum.Parse(typeof(TStartType), "st" + Parts[3], true);
                Services.Add(Service);
            }
            Console.WriteLine("{0} services", App.ServiceCount);
            foreach (TService Service in Services)
                Console.WriteLine("{0} \"{1}\": {2}, {3}, {4} dependencies", Service.get_Name(), Service.DisplayName,
                    Service.ServiceType, Service.StartType, Service.Dependencies.Count);
            if (Array.Exists(args, A => A.Equals("/install", StringComparison.OrdinalIgnoreCase) || A.Equals("/uninstall", StringComparison.OrdinalIgnoreCase)))
                try
                {
                    App.Run();
                }
                catch (Exception E) when (E is DllNotFoundException || E is EntryPointNotFoundException)
                {
                    Console.WriteLine("run: the installer stops at the service manager ({0})", Jobs016.Win32Stop(E));
                }
            return 0;
        }
    }
}
