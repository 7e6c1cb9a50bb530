using System;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.BandActn;
using Xunit;

namespace Elrevia.Tests.P018
{
    /// <summary>The customize action and its dialog.</summary>
    public class CustomizeTests
    {
        [Fact]
        public void TheCustomizeActionHandsItsManagerToTheDialogWhichRefusesToShowWithoutOne()
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TActionManager Manager = IdeHost.Jobs018.MakeManager(Form);
            var Customize = new TCustomizeActionBars(Form);
            Assert.False(Customize.HandlesTarget(null));
            // Without a manager the dialog is not shown, and no form is made.
            Assert.ThrowsAny<Exception>(() => Customize.CustomizeDlg.Show());
            Assert.Null(Customize.CustomizeDlg.CustomizeForm);

            Customize.ActionList = Manager;
            Assert.True(Customize.HandlesTarget(null));
            // Run, the action hands its manager to the dialog, which makes its form (its page control is comctl32's).
            Assert.Throws<DllNotFoundException>(() => Customize.ExecuteTarget(null));
            Assert.Same(Manager, Customize.CustomizeDlg.ActionManager);
        }
    }
}
