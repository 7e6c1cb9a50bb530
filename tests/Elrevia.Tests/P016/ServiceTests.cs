using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SvcMgr;
using Forms = Elrevia.Vcl.Forms;
using Xunit;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // the service application hooks the Forms unit's Application
    public class ServiceTests
    {
        public class Svc : TService
        {
            public class Meta : TServiceClass
            {
                public static readonly new Meta Instance = new Meta();
                public Meta() { FInstanceTypeHandle = typeof(Svc).TypeHandle; }
            }
            public Svc(System.ComponentModel.Component AOwner) : base(AOwner) { }
            public override Elrevia.Vcl.WinSvc.LPHANDLER_FUNCTION GetServiceController() { return Controller; }
        }

        static object Call(object Target, string Method)
        {
            return Target.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Target, null);
        }

        static TServiceApplication App()
        {
            if (Forms.Unit.Application == null)
                Forms.Unit.Application = new Forms.TApplication(null);   // as the Controls unit's start makes it
            TServiceApplication Result = Elrevia.Vcl.SvcMgr.Unit.Application;
            Result.DestroyComponents();
            return Result;
        }

        static TService Make(TServiceApplication App, string Name)
        {
            object Reference = null;
            App.CreateForm(Svc.Meta.Instance, ref Reference);
            ((TService)Reference).set_Name(Name);
            return (TService)Reference;
        }

        [Fact]
        public void TheApplicationMakesItsServicesAndTheDispatcherStartsTheOneNamed()
        {
            TServiceApplication A = App();
            TService First = Make(A, "Spooler");
            Assert.Equal(0x10, Call(First, "GetServiceType"));        // alone: its own process
            TService Second = Make(A, "Backup");
            new TDataModule(A, 0, default(TCreateNewMarker));        // owned, but no service
            Assert.Equal(2, A.ServiceCount);
            Assert.Equal(0x20, Call(First, "GetServiceType"));        // two share the process

            IntPtr[] Strings = { Marshal.StringToHGlobalAuto("backup"), Marshal.StringToHGlobalAuto("/x") };
            IntPtr Argv = Marshal.AllocHGlobal(IntPtr.Size * 2);
            Marshal.Copy(Strings, 0, Argv, 2);
            var MainProc = (Elrevia.Vcl.WinSvc.LPSERVICE_MAIN_FUNCTION)typeof(Elrevia.Vcl.SvcMgr.Unit)
                .GetField("ServiceMainProc", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // the service's control handler is registered with the service manager (advapi32)
            Assert.ThrowsAny<Exception>(() => MainProc(2, Argv));
            Assert.Equal(0, First.ParamCount);
            Assert.Equal(2, Second.ParamCount);
            Assert.Equal("/x", Second[1]);
            A.DestroyComponents();
        }

        [Fact]
        public void DependenciesEndEachInANullGroupsTakeAPlusAndTheListEndsInAnotherNull()
        {
            TService S = Make(App(), "Web");
            Assert.Equal("", Call(S, "ConstructDependencies"));
            ((TDependency)S.Dependencies.Add()).Name = "Tcpip";
            TDependency Group = (TDependency)S.Dependencies.Add();
            Group.Name = "NetGroup";
            Group.IsGroup = true;
            Assert.Equal("Tcpip\0+NetGroup\0\0", Call(S, "ConstructDependencies"));
        }

        [Fact]
        public void BootAndSystemStartAreForDriversAndInteractiveExcludesAnAccount()
        {
            TService S = Make(App(), "Drv");
            S.StartType = TStartType.stBoot;
            Assert.Equal(2, Call(S, "GetStartType"));                 // a Win32 service starts automatically
            S.ServiceType = TServiceType.stDevice;
            Assert.Equal(0, Call(S, "GetStartType"));
            S.ServiceType = TServiceType.stWin32;

            S.ServiceStartName = @".\svc";
            S.Password = "pw";
            S.Interactive = true;
            Assert.Equal("", S.ServiceStartName);
            Assert.Equal("", S.Password);
            Assert.Equal(0x110, Call(S, "GetServiceType"));           // may interact with the desktop
            S.Password = "pw";
            Assert.False(S.Interactive);
            Assert.Equal("Drv", S.DisplayName);
        }

        [Fact]
        public void AStopOrPauseHandlerAllowsItsControlsAgain()
        {
            TService S = Make(App(), "Ctl");
            S.AllowStop = false;
            S.AllowPause = false;
            Assert.Equal(4, Call(S, "GetAcceptedCmdsFlags"));          // shutdown only
            S.OnPause += (TService Sender, ref bool Paused) => { };
            Assert.Equal(6, Call(S, "GetAcceptedCmdsFlags"));
            S.OnStop += (TService Sender, ref bool Stopped) => { };
            Assert.Equal(7, Call(S, "GetAcceptedCmdsFlags"));
        }
    }
}
