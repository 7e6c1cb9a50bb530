/*
 * Tests how a service's settings turn into values for the service control manager: its service
 * type, start type, dependency string and accepted control flags. The Svc subclass and its Meta
 * class reference let the service application create services through CreateForm, the way a
 * service project does. The first test runs through that application and frees its services
 * afterwards, while the others build a service with no owner. Private getters are reached through
 * the Call helper by reflection.
 */
using System;
using System.Reflection;
using Elrevia.Vcl.SvcMgr;
using Xunit;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // the service application hooks the Forms unit's Application
    public class ServiceTests
    {
        public class Svc : TService
        {
            /// <summary>
            /// The class reference that CreateForm takes; its constructor sets the instance type
            /// handle to Svc, so the application builds Svc objects.
            /// </summary>
            public class Meta : TServiceClass
            {
                public static readonly new Meta Instance = new Meta();
                public Meta() { FInstanceTypeHandle = typeof(Svc).TypeHandle; }
            }

            public Svc(System.ComponentModel.Component AOwner) : base(AOwner) { }
            /// <summary>
            /// Hands back the inherited Controller as the service's handler function.
            /// </summary>
            public override Elrevia.Vcl.WinSvc.LPHANDLER_FUNCTION GetServiceController() { return Controller; }
        }

        /// <summary>
        /// Calls a non-public instance method with no arguments by reflection and returns its boxed
        /// result, which the assertions compare with int values.
        /// </summary>
        static object Call(object Target, string Method)
        {
            return Target.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Target, null);
        }

        // The service application project's path: the SvcMgr unit's start makes the application
        // (running the Dialogs, Printers and Graphics units' starts), which makes the services.
        [Fact]
        public void TheServiceApplicationsServicesShareAProcessOnceThereAreTwo()
        {
            TServiceApplication App = Elrevia.Vcl.SvcMgr.Unit.Application;
            object First = null, Second = null;
            App.CreateForm(Svc.Meta.Instance, ref First);
            TService S = (TService)First;
            try
            {
                Assert.Equal(16, Call(S, "GetServiceType"));      // its own process
                S.Interactive = true;
                Assert.Equal(16 | 256, Call(S, "GetServiceType"));
                // A second service in the same application makes the first one report a shared
                // process, and the interactive flag stays set.
                App.CreateForm(Svc.Meta.Instance, ref Second);
                Assert.Equal(2, App.ServiceCount);
                Assert.Equal(32 | 256, Call(S, "GetServiceType"));   // a shared process
                S.StartType = TStartType.stBoot;
                Assert.Equal(2, Call(S, "GetStartType"));          // boot is a driver's: auto
                S.ServiceType = TServiceType.stDevice;
                Assert.Equal(1, Call(S, "GetServiceType"));
                Assert.Equal(0, Call(S, "GetStartType"));
            }
            finally
            {
                // Freeing each service takes it out of the application, so the count is back to 0
                // after the finally block; Second is checked for null because the test may fail
                // before it is made.
                Elrevia.Delphi.TObjectHelper.Free(S);
                if (Second != null) Elrevia.Delphi.TObjectHelper.Free(Second);
            }
            Assert.Equal(0, App.ServiceCount);
        }

        // A service module as the designer makes it: no service application, no unit start.
        [Fact]
        public void DependenciesEndEachInANullGroupsTakeAPlusAndTheListEndsInAnotherNull()
        {
            TService S = new Svc(null);
            Assert.Equal("", Call(S, "ConstructDependencies"));
            ((TDependency)S.Dependencies.Add()).Name = "Tcpip";
            TDependency Group = (TDependency)S.Dependencies.Add();
            Group.Name = "NetGroup";
            Group.IsGroup = true;
            Assert.Equal("Tcpip\0+NetGroup\0\0", Call(S, "ConstructDependencies"));
        }

        [Fact]
        public void InteractiveExcludesAnAccount()
        {
            TService S = new Svc(null);
            S.set_Name("Drv");
            S.ServiceStartName = @".\svc";
            S.Password = "pw";
            S.Interactive = true;
            Assert.Equal("", S.ServiceStartName);
            Assert.Equal("", S.Password);
            // Setting a password again turns Interactive off, since the two exclude each other.
            S.Password = "pw";
            Assert.False(S.Interactive);
            // With no display name set, DisplayName falls back to the Name "Drv".
            Assert.Equal("Drv", S.DisplayName);
        }

        [Fact]
        public void AStopOrPauseHandlerAllowsItsControlsAgain()
        {
            TService S = new Svc(null);
            S.AllowStop = false;
            S.AllowPause = false;
            Assert.Equal(4, Call(S, "GetAcceptedCmdsFlags"));          // shutdown only
            S.OnPause += (TService Sender, ref bool Paused) => { };
            // Assigning a handler turns its control back on even though AllowPause and AllowStop
            // are false: the flags go from 4 to 6 with OnPause and to 7 with OnStop.
            Assert.Equal(6, Call(S, "GetAcceptedCmdsFlags"));
            S.OnStop += (TService Sender, ref bool Stopped) => { };
            Assert.Equal(7, Call(S, "GetAcceptedCmdsFlags"));
        }
    }
}
