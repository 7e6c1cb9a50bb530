using System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Xunit;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")]
    public class FrameTests
    {
        /// <summary>A frame a designer would derive, with no form image in its assembly.</summary>
        class TMyFrame : TFrame
        {
            public TMyFrame() : base(null) { }
        }

        [Fact]
        public void ADerivedFrameWithoutItsFormImageIsAnError()
        {
            Exception E = Assert.ThrowsAny<Exception>(() => new TMyFrame());
            Assert.IsType<EResNotFound>(E);                   // its text is the RTLConsts key: no string table here
        }

        [Fact]
        public void AnActiveFormStoresNoFormOnlyMembersAndItsScaleOnlyWhenChanged()
        {
            TCustomActiveForm Form = new TCustomActiveForm(null);
            Assert.True(Form.stored_OnCreate());
            Assert.False(Form.stored_PrintScale());          // poProportional, the default
            Form.set_PrintScale(TPrintScale.poPrintToFit);
            Assert.True(Form.stored_PrintScale());
            Form.IsControl = true;                            // kept as a control: form-only members are not stored
            Assert.False(Form.stored_OnCreate());
            Assert.False(Form.stored_PrintScale());
            Assert.False(Form.stored_OnKeyDown());
        }

        [Fact]
        public void AFormTellsOnDestroyOnceWhenFreed()
        {
            TForm Form = new TForm(null);
            int Destroyed = 0;
            Form.OnDestroy += Sender => Destroyed++;
            Form.Dispose();
            Form.Dispose();
            Assert.Equal(1, Destroyed);
        }
    }
}
