using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Controls;
using Forms = Elrevia.Vcl.Forms;
using Xunit;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // they set the Forms unit's Application
    public class ControlActionTests
    {
        [Fact]
        public void AControlFollowsItsActionAndItsClickRunsTheAction()
        {
            Forms.Unit.Application = new Forms.TApplication(null);   // as the Controls unit's start makes it
            TAction Save = new TAction(null) { Caption = "Save" };
            int Runs = 0;
            Save.OnExecute += Sender => Runs++;
            TControl Button = new TControl(null);

            Button.Action = Save;
            Assert.Equal("Save", Button.Caption);
            Button.Click();                                   // its OnClick is the action's: the action runs
            Assert.Equal(1, Runs);
            Save.Caption = "Save all";                        // followed while the caption is the action's
            Assert.Equal("Save all", Button.Caption);
            Assert.False(Button.stored_Caption());
            Assert.False(Button.stored_OnClick());

            Button.set_OnClick(Sender => Runs += 10);         // a handler of its own runs instead
            Button.Click();
            Assert.Equal(11, Runs);
            Assert.True(Button.stored_OnClick());
            Button.Action = null;
            Assert.Null(Button.ActionLink);
        }
    }
}
