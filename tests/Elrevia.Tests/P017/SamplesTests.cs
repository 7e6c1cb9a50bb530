using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests.P017
{
    /// <summary>The samples package's registration and the spin edit's value.</summary>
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

        [Fact]
        public void TheSamplesPackagePutsItsSevenComponentsOnOnePage()
        {
            var Got = new System.Collections.Generic.List<string>();
            Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = (P, C) => { foreach (var Class in C) Got.Add(Class.InstanceType().Name); };
            try
            {
                Elrevia.Vcl.Units.RegSamples.Register();
            }
            finally
            {
                Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = null;
            }
            Assert.Equal(new[] { "TSpinButton", "TSpinEdit", "TCalendar", "TColorGrid", "TGauge", "TDirectoryOutline", "TCollapsePanel" }, Got);
        }

        class SpinProbe : TSpinEdit
        {
            public SpinProbe() : base(null) { }
            public int Check(int Value) { return CheckValue(Value); }
        }

        [Fact]
        public void TheSpinEditsValueIsHeldBetweenItsBoundsUnlessTheyAreEqual()
        {
            SpinProbe Edit = new SpinProbe();
            Edit.MinValue = 1;
            Edit.MaxValue = 10;
            Assert.Equal(1, Edit.Check(-5));
            Assert.Equal(10, Edit.Check(11));
            Assert.Equal(7, Edit.Check(7));
            Edit.MaxValue = 1;
            Assert.Equal(-5, Edit.Check(-5));
        }
    }
}
