using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Classes;
using Xunit;

namespace Elrevia.Tests.P018
{
    /// <summary>Action-bar styles registered by name and applied to a manager's bars.</summary>
    public class StyleTests
    {
        /// <summary>A style that names the XP colour map and the plain action control.</summary>
        class TestStyle : TActionBarStyleEx
        {
            public override string GetStyleName() => "P018 Style";
            public override TCustomActionBarColorMap.bd GetColorMapClass(TCustomActionBar ActionBar) => Elrevia.Vcl.ActnColorMaps.TXPColorMap.cg.hj;
            public override TCustomActionControl.aw GetControlClass(TCustomActionBar ActionBar, TActionClientItem AnItem) => TCustomActionControl.aw.ki;
            public override TCustomActionPopupMenu.TPopupMenuClass GetPopupClass(TCustomActionBar ActionBar) => TCustomActionPopupMenu.TPopupMenuClass.Instance;
        }

        [Fact]
        public void AStyleIsRegisteredOnceByNameAndGivesTheBarsItsColorMap()
        {
            var Style = new TestStyle();
            Elrevia.Vcl.ActnMenus.Unit.RegisterActnBarStyle(Style);
            Elrevia.Vcl.ActnMenus.Unit.RegisterActnBarStyle(new TestStyle());
            int Index = Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOf("P018 Style");
            Assert.Same(Style, Elrevia.Vcl.ActnMan.Unit.ActionBarStyles[Index]);

            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TActionManager Manager = IdeHost.Jobs018.MakeManager(Form);
            var Bar = new TCustomActionBar(Form);
            Manager.ActionBars[1].ActionBar = Bar;
            Manager.Style = Elrevia.Vcl.ActnMan.Unit.ActionBarStyles[Index];
            Assert.IsType<Elrevia.Vcl.ActnColorMaps.TXPColorMap>(Bar.ColorMap);
            Assert.Same(Bar.Items[1], Bar.Items[1].Control.ActionClient);
            Assert.Equal("&Copy", Bar.Items[1].Control.Caption);

            Elrevia.Vcl.ActnMenus.Unit.UnRegisterActnBarStyle(Style);
            Assert.True(Elrevia.Vcl.ActnMan.Unit.ActionBarStyles == null || Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOf("P018 Style") == -1);
        }
    }
}
