// Stands in for the native IDE core: the component library's service application job (016,
// SvcMgr). It runs what a service application project runs (Application.Initialize, one
// Application.CreateForm per service module), with one service class standing for the modules
// the project's wizard writes. Each service's install settings are printed as the installer
// hands them to the service manager (CreateService), then the install is tried as
// RegisterServices does it: it stops at OpenSCManager (advapi32, Win32). Then the first service
// is started as the service manager's dispatcher starts it (the unit's service entry, with its
// name and arguments), which stops at registering its control handler (advapi32). The service
// application's Run and RegisterServices are not built (they wait for the Dialogs unit's
// MessageDlg), so the job takes their first call itself.
using System;
using System.Reflection;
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

        static object Internal(object Target, string Method)
        {
            return Target.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Target, null);
        }

        /// <summary>
        /// name[:display[:dependency,+group ...[:start]]] ...: one service per argument, made by the
        /// service application; start is boot, system, auto, manual or disabled.
        /// </summary>
        public static int Service(string[] args)
        {
            if (args.Length == 0) { Console.Error.WriteLine("usage: service name[:display[:dependency,+group ...[:boot|system|auto|manual|disabled]]] ..."); return 2; }
            Forms.Unit.Application = new Forms.TApplication(null);   // as the Controls unit's start makes it
            TServiceApplication App = Elrevia.Vcl.SvcMgr.Unit.Application;
            App.Initialize();
            foreach (string Arg in args)
            {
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
            }
            Console.WriteLine("{0} services", App.ServiceCount);
            for (int i = 0; i < Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(App); i++)
            {
                TService Service = Elrevia.Vcl.Classes.TComponentHelper.get_Components(App, i) as TService;
                if (Service == null) continue;
                string Dependencies = (string)Internal(Service, "ConstructDependencies");
                Console.WriteLine("{0} \"{1}\": type 0x{2:x}, start {3}, error control {4}, controls 0x{5:x}, dependencies \"{6}\"",
                    Service.get_Name(), Service.DisplayName, Internal(Service, "GetServiceType"), Internal(Service, "GetStartType"),
                    Internal(Service, "GetErrorControl"), Internal(Service, "GetAcceptedCmdsFlags"), Dependencies.Replace("\0", "\\0"));
            }
            try
            {
                int Manager = Elrevia.Vcl.WinSvc.Unit.OpenSCManager("", IntPtr.Zero, 983103);
                Console.WriteLine("service manager {0}", Manager);
                Elrevia.Vcl.WinSvc.Unit.CloseServiceHandle(Manager);
            }
            catch (Exception E) when (E is DllNotFoundException || E is EntryPointNotFoundException)
            {
                Console.WriteLine("install: the service manager is Win32 (advapi32 OpenSCManager: {0})", E.GetType().Name);
            }
            // The dispatcher starts the first service: its entry gets the service's name and arguments.
            TService First = (TService)App.FindComponent(args[0].Split(':')[0]);
            IntPtr[] Strings = { System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(First.get_Name()), System.Runtime.InteropServices.Marshal.StringToHGlobalAuto("/debug") };
            IntPtr Argv = System.Runtime.InteropServices.Marshal.AllocHGlobal(IntPtr.Size * 2);
            System.Runtime.InteropServices.Marshal.Copy(Strings, 0, Argv, 2);
            try
            {
                var MainProc = (Elrevia.Vcl.WinSvc.LPSERVICE_MAIN_FUNCTION)typeof(Elrevia.Vcl.SvcMgr.Unit).GetField("ServiceMainProc", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                MainProc(2, Argv);
            }
            catch (Exception E) when (E is DllNotFoundException || E is EntryPointNotFoundException)
            {
                Console.WriteLine("start {0}: {1} arguments; its control handler is Win32 (advapi32 RegisterServiceCtrlHandler: {2})", First.get_Name(), First.ParamCount, E.GetType().Name);
            }
            return 0;
        }
    }
}
