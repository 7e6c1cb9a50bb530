using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elrevia.Tests.P036
{
    // form-design, run as its own IdeHost process like design-package (it loads the samples
    // package through the component registry, whose start sets process-wide procedures).
    public class FormDesignTests
    {
        [Fact]
        public void TheComponentDesignerMadeByTheCoreCreatesAFormRootAndAComponentOnIt()
        {
            string host = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/IdeHost/bin/Debug/net48/IdeHost.exe"));
            Process job = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\" form-design")
                { UseShellExecute = false, RedirectStandardOutput = true });
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            // Initialize made the VCL form designer over the IDE's environment ...
            Assert.Contains("designer: TVCLFormDesigner, extension nfm", output);
            // ... whose root of class TForm was made in its container form (the form container's
            // custom module, registered by Initialize), a TGauge from the palette put on it, and
            // the designer lists the root with its component.
            Assert.Contains("ide: designer opened: Form1", output);
            Assert.Contains("root Form1: 1 component(s)\n  Gauge1: TGauge", output.Replace("\r", ""));
            Assert.DoesNotContain("stops:", output);
            // The component created modifies the active root, and the IDE is told so.
            int created = output.IndexOf("create component TGauge");
            Assert.True(created > 0, output);
            Assert.Contains("ide: active root modified", output.Substring(created));
        }

        // A root that closes tells each design notification (here the interop designer, which
        // tells the IDE) once.
        [Fact]
        public void AClosedRootIsReportedToTheIdeOnce()
        {
            IdeHost.IdeCore.Start();
            var Environment = new IdeHost.Jobs036Design.DesignEnvironment();
            var Designer = (Elrevia.Vcl.Design.Interop.IInteropComponentDesigner)Elrevia.Vcl.Design.Interop.TInteropComponentDesigner.MetaClass.Instance.__n44d8890f883820620ec58307();
            Designer.Initialize(Environment);
            var Root = Designer.CreateRoot(new IdeHost.Jobs036Design.DesignerModule("Form7.dfm"), "Form7.dfm", false, "Form7", "Form", "");
            Root.Close();
            Assert.Single(Environment.Events, "designer closed: Form7");
        }

        class TForm : Elrevia.Vcl.Forms.TForm { public TForm() : base(null) { } }

        // Initialize runs the form container's and the form designer's IDERegister after the
        // core's start ran the latter: TForm is registered again, which keeps it; another class
        // under its name is refused.
        [Fact]
        public void AClassRegisteredAgainIsKeptAndAnotherClassUnderItsNameIsRefused()
        {
            IdeHost.Jobs036.RegisterVclEditors();
            Elrevia.Vcl.Classes.Unit.RegisterClass(Elrevia.Vcl.Forms.TForm.gn.cln);
            Assert.Same(Elrevia.Vcl.Forms.TForm.gn.cln, Elrevia.Vcl.Classes.Unit.GetClass("TForm"));
            Assert.Throws<Elrevia.Vcl.Classes.EFilerError>(() => Elrevia.Vcl.Classes.Unit.RegisterClass(new Elrevia.Delphi.ClassReference(typeof(TForm).TypeHandle)));
            Assert.Same(Elrevia.Vcl.Forms.TForm.gn.cln, Elrevia.Vcl.Classes.Unit.GetClass("TForm"));
        }
    }
}
