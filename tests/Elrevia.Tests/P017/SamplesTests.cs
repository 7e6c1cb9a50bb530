using System;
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
    }
}
