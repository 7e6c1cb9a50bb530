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
            public Svc(System.ComponentModel.Component AOwner) : base(AOwner) { }
            public override Elrevia.Vcl.WinSvc.LPHANDLER_FUNCTION GetServiceController() { return Controller; }
        }

        static object Call(object Target, string Method)
        {
            return Target.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Target, null);
        }

        [Fact]
        public void TheServiceApplicationsStartRunsTheDialogsPrintersAndGraphicsStartsAndStopsAtGetDC()
        {
            if (Elrevia.Vcl.Forms.Unit.Application == null)
                Elrevia.Vcl.Forms.Unit.Application = new Elrevia.Vcl.Forms.TApplication(null);   // as the Controls unit's start makes it
            Exception E = Assert.Throws<TypeInitializationException>(() => Elrevia.Vcl.SvcMgr.Unit.Application);
            string Chain = "";
            for (; E is TypeInitializationException; E = E.InnerException)
                Chain += ((TypeInitializationException)E).TypeName + " ";
            Assert.Equal("Elrevia.Vcl.SvcMgr.Unit Elrevia.Vcl.Dialogs.Unit Elrevia.Vcl.Printers.Unit Elrevia.Vcl.Graphics.Unit ", Chain);
            Assert.Contains("GetDC", E.Message);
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
            S.Password = "pw";
            Assert.False(S.Interactive);
            Assert.Equal("Drv", S.DisplayName);
        }
    }
}
