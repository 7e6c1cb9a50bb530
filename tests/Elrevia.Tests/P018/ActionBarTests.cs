using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnMan;
using Xunit;

namespace Elrevia.Tests.P018
{
    /// <summary>Tool bars showing an action manager's bar items.</summary>
    public class ActionBarTests
    {
        [Fact]
        public void AToolBarLaysItsBarItemsOutAsControlsAndJoinsAManagerOnce()
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TActionManager Manager = IdeHost.Jobs018.MakeManager(Form);
            var ToolBar = new TActionToolBar(Form);
            ToolBar.Parent = Form;
            Manager.ActionBars[1].ActionBar = ToolBar;
            Assert.Same(Manager, ToolBar.ActionManager);
            Assert.Equal(2, ToolBar.ControlCount);
            Assert.Equal("&Copy", ToolBar.Items[1].Control.Caption);
            // Laid out in a row from the margin, each control after the one before.
            Assert.Equal(ToolBar.HorzMargin + ToolBar.Items[0].Control.Width + ToolBar.Spacing, ToolBar.Items[1].Control.Left);
            Assert.Equal(ToolBar.VertMargin, ToolBar.Items[1].Control.Top);

            // A bar given a manager takes a new bar item of it, once.
            var Other = new TActionToolBar(Form);
            Other.ActionManager = Manager;
            Other.ActionManager = Manager;
            Assert.Equal(3, Manager.ActionBars.Count);
            Assert.Same(Other, Manager.ActionBars[2].ActionBar);
        }
    }
}
