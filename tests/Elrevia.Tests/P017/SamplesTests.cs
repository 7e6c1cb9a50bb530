using System;
using System.IO;
using System.Runtime.Serialization;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests.P017
{
    /// <summary>
    /// The samples package's registration, the spin edit's value and the folder scan the directory
    /// outline builds its levels from. The outline itself does not run here: its nodes start the
    /// Outline unit, which starts the Graphics unit (GetDC, Win32).
    /// </summary>
    public class SamplesTests
    {
        [Fact]
        public void RegisteringComponentsHandsThemToTheDesignersProcedureAndFailsWithoutOne()
        {
            ClassReference[] Classes = { new ClassReference(typeof(TSpinEdit).TypeHandle), new ClassReference(typeof(TGauge).TypeHandle) };
            Assert.Throws<Elrevia.Vcl.Classes.EComponentError>(() => Elrevia.Vcl.Classes.Unit.RegisterComponents("Samples", Classes));
            string Page = null;
            ClassReference[] Got = null;
            Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = (P, C) => { Page = P; Got = C; };
            try
            {
                Elrevia.Vcl.Classes.Unit.RegisterComponents("Samples", Classes);
            }
            finally
            {
                Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = null;
            }
            Assert.Equal("Samples", Page);
            Assert.Same(Classes, Got);
        }

        class SpinProbe : TSpinEdit
        {
            SpinProbe() : base(null) { }
            public int Check(int Value) { return CheckValue(Value); }
        }

        [Fact]
        public void TheSpinEditsValueIsHeldBetweenItsBoundsUnlessTheyAreEqual()
        {
            // Made without its constructor: making an edit creates its spin button, a speed button.
            SpinProbe Edit = (SpinProbe)FormatterServices.GetUninitializedObject(typeof(SpinProbe));
            Edit.MinValue = 1;
            Edit.MaxValue = 10;
            Assert.Equal(1, Edit.Check(-5));
            Assert.Equal(10, Edit.Check(11));
            Assert.Equal(7, Edit.Check(7));
            Edit.MaxValue = 1;
            Assert.Equal(-5, Edit.Check(-5));
        }

        [Fact]
        public void AFolderScanListsSubfoldersOnlyWhenAskedForDirectories()
        {
            string Dir = Path.Combine(Path.GetTempPath(), "p017scan" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Dir, "sub"));
            File.WriteAllText(Path.Combine(Dir, "file.txt"), "x");
            try
            {
                var Names = new System.Collections.Generic.List<string>();
                var F = new Elrevia.Vcl.SysUtils.TSearchRec();
                int Error = Elrevia.Vcl.Units.SysUtils.FindFirst(Path.Combine(Dir, "*.*"), Elrevia.Vcl.Units.SysUtils.faDirectory, ref F);
                for (; Error == 0; Error = Elrevia.Vcl.Units.SysUtils.FindNext(ref F))
                    Names.Add(F.Name + ((F.Attr & Elrevia.Vcl.Units.SysUtils.faDirectory) != 0 ? "/" : ""));
                Elrevia.Vcl.Units.SysUtils.FindClose(ref F);
                Names.Sort(StringComparer.Ordinal);
                Assert.Equal(new[] { "file.txt", "sub/" }, Names);
                Assert.Equal(0, Elrevia.Vcl.Units.SysUtils.FindFirst(Path.Combine(Dir, "*.*"), 0, ref F));
                Assert.Equal("file.txt", F.Name);
                Assert.Equal(18, Elrevia.Vcl.Units.SysUtils.FindNext(ref F));
                Assert.Equal(3, Elrevia.Vcl.Units.SysUtils.FindFirst(Path.Combine(Dir, "none", "*.*"), 0, ref F));
            }
            finally
            {
                Directory.Delete(Dir, true);
            }
        }
    }
}
