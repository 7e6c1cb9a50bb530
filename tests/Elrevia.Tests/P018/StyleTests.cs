/*
 * Tests action-bar styles: registering and unregistering them by name in ActionBarStyles, applying
 * a style to a manager so its bars get the style's colour map and controls, and the standard and
 * XP styles that their units register. It also checks that the XP popup menu copies a menu's items
 * into action clients. Class constructors of the style units are run through RuntimeHelpers, so
 * their styles exist before they are used. Most tests build their manager with
 * IdeHost.Jobs018.MakeManager on a new form.
 */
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
            /// <summary>
            /// Returns the colour map class reference taken from TXPColorMap, which the test then
            /// expects to find on the bar.
            /// </summary>
            public override TCustomActionBarColorMap.bd GetColorMapClass(TCustomActionBar ActionBar) => Elrevia.Vcl.ActnColorMaps.TXPColorMap.cg.hj;
            public override TCustomActionControl.aw GetControlClass(TCustomActionBar ActionBar, TActionClientItem AnItem) => TCustomActionControl.aw.ki;
            public override TCustomActionPopupMenu.TPopupMenuClass GetPopupClass(TCustomActionBar ActionBar) => TCustomActionPopupMenu.TPopupMenuClass.Instance;
        }

        [Fact]
        public void AStyleIsRegisteredOnceByNameAndGivesTheBarsItsColorMap()
        {
            var Style = new TestStyle();
            Elrevia.Vcl.ActnMenus.Unit.RegisterActnBarStyle(Style);
            // A second style with the same name does not replace the first, so the list still
            // holds Style.
            Elrevia.Vcl.ActnMenus.Unit.RegisterActnBarStyle(new TestStyle());
            int Index = Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOf("P018 Style");
            Assert.Same(Style, Elrevia.Vcl.ActnMan.Unit.ActionBarStyles[Index]);

            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TActionManager Manager = IdeHost.Jobs018.MakeManager(Form);
            var Bar = new TCustomActionBar(Form);
            // A plain action bar is linked to the second bar entry before the style is set, so the
            // style builds that bar's colour map and controls.
            Manager.ActionBars[1].ActionBar = Bar;
            Manager.Style = Elrevia.Vcl.ActnMan.Unit.ActionBarStyles[Index];
            Assert.IsType<Elrevia.Vcl.ActnColorMaps.TXPColorMap>(Bar.ColorMap);
            // The control made for an item points back at that item and takes its caption from the
            // item's action.
            Assert.Same(Bar.Items[1], Bar.Items[1].Control.ActionClient);
            Assert.Equal("&Copy", Bar.Items[1].Control.Caption);

            Elrevia.Vcl.ActnMenus.Unit.UnRegisterActnBarStyle(Style);
            // Unregistering removes the name; the list may also be gone entirely, which the
            // assertion allows.
            Assert.True(Elrevia.Vcl.ActnMan.Unit.ActionBarStyles == null || Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOf("P018 Style") == -1);
        }

        [Fact]
        public void TheStandardStyleIsRegisteredByItsUnitAndNamesTheStandardControlsAndColorMap()
        {
            // Runs the unit's class constructor, which makes StandardStyle; registering it again
            // leaves that same object under its name.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdStyleActnCtrls.Unit).TypeHandle);
            var Style = Elrevia.Vcl.StdStyleActnCtrls.Unit.StandardStyle;
            Elrevia.Vcl.ActnMenus.Unit.RegisterActnBarStyle(Style);
            Assert.Same(Style, Elrevia.Vcl.ActnMan.Unit.ActionBarStyles[Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOf("Standard")]);

            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TActionManager Manager = IdeHost.Jobs018.MakeManager(Form);
            var ToolBar = new Elrevia.Vcl.ActnCtrls.TActionToolBar(Form);
            var MenuBar = new TActionMainMenuBar(Form);
            // A tool bar's item with sub-items drops them down; a plain one is a button; a menu bar's items are menu buttons.
            Assert.Equal(typeof(Elrevia.Vcl.StdActnMenus.TStandardDropDownButton), Style.GetControlClass(ToolBar, Manager.ActionBars[0].Items[0]).InstanceType());
            Assert.Equal(typeof(Elrevia.Vcl.StdActnMenus.TStandardButtonControl), Style.GetControlClass(ToolBar, Manager.ActionBars[1].Items[0]).InstanceType());
            Assert.Equal(typeof(Elrevia.Vcl.StdActnMenus.TStandardMenuButton), Style.GetControlClass(MenuBar, Manager.ActionBars[0].Items[0]).InstanceType());
            Assert.Equal(typeof(Elrevia.Vcl.StdActnMenus.TStandardCustomizePopup), Style.GetPopupClass(ToolBar).InstanceType());
            // A colour map made from the class given for a tool bar uses the button face colour
            // and the menu colour.
            var Map = (TCustomActionBarColorMap)Style.GetColorMapClass(ToolBar).__n44d8890f883820620ec58307(Form);
            Assert.Equal(Elrevia.Vcl.Graphics.TColor.clBtnFace, Map.Color);
            Assert.Equal(Elrevia.Vcl.Graphics.Unit.clMenu, Map.MenuColor);
        }

        [Fact]
        public void TheXPStyleIsRegisteredByItsUnitBesideTheStandardAndNamesTheXPControlsAndColorMap()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.XPStyleActnCtrls.Unit).TypeHandle);
            var Style = Elrevia.Vcl.XPStyleActnCtrls.Unit.XPStyle;
            Elrevia.Vcl.ActnMenus.Unit.RegisterActnBarStyle(Style);
            Assert.Same(Style, Elrevia.Vcl.ActnMan.Unit.ActionBarStyles[Elrevia.Vcl.ActnMan.Unit.ActionBarStyles.IndexOf("XP Style")]);
            // Once the XP unit has started, the default style name is "XP Style".
            Assert.Equal("XP Style", Elrevia.Vcl.ActnMan.Unit.DefaultActnBarStyle);

            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            TActionManager Manager = IdeHost.Jobs018.MakeManager(Form);
            var ToolBar = new Elrevia.Vcl.ActnCtrls.TActionToolBar(Form);
            var MenuBar = new TActionMainMenuBar(Form);
            Assert.Equal(typeof(Elrevia.Vcl.XPActnCtrls.TXPStyleDropDownBtn), Style.GetControlClass(ToolBar, Manager.ActionBars[0].Items[0]).InstanceType());
            // This class reference is checked by creating an instance rather than by comparing
            // InstanceType.
            Assert.IsType<Elrevia.Vcl.XPActnCtrls.TXPStyleButton>(Style.GetControlClass(ToolBar, Manager.ActionBars[1].Items[0]).Create(Form));
            Assert.Equal(typeof(Elrevia.Vcl.XPActnCtrls.TXPStyleMenuButton), Style.GetControlClass(MenuBar, Manager.ActionBars[0].Items[0]).InstanceType());
            Assert.Equal(typeof(Elrevia.Vcl.XPActnCtrls.TXPStyleCustomizePopup), Style.GetPopupClass(ToolBar).InstanceType());
            // A menu bar gets the XP popup menu, while a tool bar gets the customize popup.
            Assert.Equal(typeof(Elrevia.Vcl.XPActnCtrls.TXPStylePopupMenu), Style.GetPopupClass(MenuBar).InstanceType());
            Assert.IsType<Elrevia.Vcl.ActnColorMaps.TXPColorMap>(Style.GetColorMapClass(ToolBar).__n44d8890f883820620ec58307(Form));
        }

        [Fact]
        public void ThePopupActionBarsXPPopupCopiesAMenuLeavingASubmenusItemsForItsPopup()
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            var Root = new Elrevia.Vcl.Menus.TMenuItem(Form);
            // The root menu has "&Edit" and a separator, and "&Edit" then gets "&Undo" and
            // "&Redo".
            foreach (string Caption in new[] { "&Edit", "-" }) {
                var MenuItem = new Elrevia.Vcl.Menus.TMenuItem(Form);
                MenuItem.Caption = Caption;
                Root.Add(MenuItem);
            }
            foreach (string Caption in new[] { "&Undo", "&Redo" }) {
                var MenuItem = new Elrevia.Vcl.Menus.TMenuItem(Form);
                MenuItem.Caption = Caption;
                Root[0].Add(MenuItem);
            }
            // A new bar is added to the manager only to get an empty action-client list to load
            // into.
            TActionClients Clients = IdeHost.Jobs018.MakeManager(Form).ActionBars.Add().Items;
            new Elrevia.Vcl.ActnPopup.TCustomActionPopupMenuEx(null).LoadMenu(Clients, Root);

            Assert.Equal(2, Clients.Count);
            // Each client keeps the menu item it came from in Tag.
            Assert.Same(Root[0], Clients[0].Tag);
            // The submenu holds one placeholder, not yet a menu item's copy; the separator no action.
            Assert.Equal(1, Clients[0].Items.Count);
            Assert.False(Clients[0].Items[0].Tag is Elrevia.Vcl.Menus.TMenuItem);
            Assert.Equal("-", Clients[1].Caption);
            Assert.Null(Clients[1].Action);
        }
    }
}
