/*
 * Checks shortcut encoding and its text in both directions, menu lookup by shortcut, the menu item
 * errors and an action's secondary shortcuts. Expected text is built from the Consts unit's
 * resource strings through Cap, so the tests follow whatever the key names are.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Unit = Elrevia.Vcl.Menus.Unit;
using Forms = Elrevia.Vcl.Forms;
using Xunit;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // they set the Forms unit's Application and Screen
    public class MenuShortCutTests
    {
        /// <summary>
        /// Loads a named resource string from the Consts unit.
        /// </summary>
        internal static string Cap(string Name)
        {
            return Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:" + Name);
        }

        [Fact]
        public void ShortCutAddsTheModifierBitsAndTheTextNamesThemShiftCtrlAlt()
        {
            TShortCut CtrlShiftA = Unit.ShortCut(65, TShiftState.ssCtrl | TShiftState.ssShift);
            // Worked example: key 65 is 0x41, Shift adds 0x2000 and Ctrl adds 0x4000, which gives
            // 0x6041; the text names Shift before Ctrl.
            Assert.Equal(0x6041, (int)CtrlShiftA);
            Assert.Equal(Cap("SmkcShift") + Cap("SmkcCtrl") + "A", Unit.ShortCutToText(CtrlShiftA));
            // A key code too wide for the low byte yields no shortcut at all.
            Assert.Equal((TShortCut)0, Unit.ShortCut(0x141, TShiftState.ssCtrl));
            Assert.Equal(Cap("SmkcAlt") + "F12", Unit.ShortCutToText(Unit.ShortCut(123, TShiftState.ssAlt)));
            Assert.Equal("7", Unit.ShortCutToText((TShortCut)103));
            Assert.Equal(Cap("SmkcDel"), Unit.ShortCutToText((TShortCut)46));
            Assert.Equal(Cap("SmkcBkSp"), Unit.ShortCutToText((TShortCut)8));
        }

        [Fact]
        public void TextToShortCutReadsTheModifiersAndCaretAsCtrl()
        {
            // Ctrl is 0x4000 plus the Tab key's 9, and a leading caret reads the same as the Ctrl
            // name.
            Assert.Equal(0x4009, (int)Unit.TextToShortCut(Cap("SmkcCtrl") + Cap("SmkcTab")));
            Assert.Equal(0x4009, (int)Unit.TextToShortCut("^" + Cap("SmkcTab")));
            // Alt's 0x8000 plus Shift's 0x2000 plus BkSp's 8 gives 0xA008.
            Assert.Equal(0xA008, (int)Unit.TextToShortCut(Cap("SmkcAlt") + Cap("SmkcShift") + Cap("SmkcBkSp")));
            Assert.Equal((TShortCut)0, Unit.TextToShortCut(""));
        }

        [Fact]
        public void KeysWithoutAFixedNameAreNamedByTheKeyboardAndReadBack()
        {
            TShortCut CtrlSemicolon = Unit.ShortCut(0xBA, TShiftState.ssCtrl);
            Assert.Equal(Cap("SmkcCtrl") + ";", Unit.ShortCutToText(CtrlSemicolon));
            Assert.Equal(CtrlSemicolon, Unit.TextToShortCut(Cap("SmkcCtrl") + ";"));
            // Key names are read regardless of case: Shift's 0x2000 plus F5's 0x74.
            Assert.Equal(0x2074, (int)Unit.TextToShortCut(Cap("SmkcShift") + "f5"));
            // a key the keyboard has no scan code for has no name, so no text even with Ctrl
            Assert.Equal("", Unit.ShortCutToText(Unit.ShortCut(0x07, TShiftState.ssCtrl)));
            // Only the keyboard's own name for the key is read back, so the spelled-out word gives
            // 0.
            Assert.Equal((TShortCut)0, Unit.TextToShortCut(Cap("SmkcCtrl") + "Semicolon"));
        }

        [Fact]
        public void FindItemFindsAnItemOfAMenuByItsShortCut()
        {
            // NewMenu is given this Application as owner, which the last assertion checks on an
            // item.
            Forms.Unit.Application = new Forms.TApplication(null);
            TShortCut CtrlS = Unit.ShortCut(83, TShiftState.ssCtrl);
            TMenuItem Save = Unit.NewItem("&Save", CtrlS, false, true, null, 0, "Save");
            TMenuItem Open = Unit.NewItem("&Open", Unit.ShortCut(79, TShiftState.ssCtrl), false, true, null, 0, "Open");
            TMainMenu Menu = Unit.NewMenu(Forms.Unit.Application, "MainMenu1",
                Unit.NewSubMenu("&File", 0, "File", new[] { Open, Save }));
            // The search reaches into the File submenu; Alt+S matches nothing, so it returns null.
            Assert.Same(Save, Menu.FindItem((int)CtrlS, TFindItemKind.fkShortCut));
            Assert.Null(Menu.FindItem((int)Unit.ShortCut(83, TShiftState.ssAlt), TFindItemKind.fkShortCut));
            Assert.Same(Forms.Unit.Application, TComponentHelper.get_Owner(Save));
        }

        [Fact]
        public void RemovingTwiceAndReinsertingAnItemWithAParentAreMenuErrors()
        {
            TMenuItem File = Unit.NewSubMenu("&File", 0, "File", new TMenuItem[0]);
            TMenuItem Edit = Unit.NewSubMenu("&Edit", 0, "Edit", new TMenuItem[0]);
            TMenuItem Save = Unit.NewItem("&Save", 0, false, true, null, 0, "Save");
            File.Add(Save);
            // An item that already has a parent can't be added to another, and removing it twice
            // fails; once it is removed, it can be added to another menu.
            Assert.Equal(Cap("SMenuReinserted"), Assert.Throws<EMenuError>(() => Edit.Add(Save)).Message);
            File.Remove(Save);
            Assert.Equal(Cap("SMenuNotFound"), Assert.Throws<EMenuError>(() => File.Remove(Save)).Message);
            Edit.Add(Save);
            Assert.Same(Edit, Save.Parent);
        }
        [Fact]
        public void AnActionsSecondaryShortCutsKeepTheParsedKeyBesideItsText()
        {
            Elrevia.Vcl.ActnList.TAction Save = new Elrevia.Vcl.ActnList.TAction(null);
            // An empty list is not stored; two entries are.
            Assert.False(Save.stored_SecondaryShortCuts());
            Save.SecondaryShortCuts.Add(Cap("SmkcCtrl") + Cap("SmkcTab"));
            Save.SecondaryShortCuts.Add(Cap("SmkcBkSp"));
            Assert.True(Save.stored_SecondaryShortCuts());
            Assert.Equal(Unit.ShortCut(9, TShiftState.ssCtrl), Save.SecondaryShortCuts[0]);
            Assert.Equal((TShortCut)8, Save.SecondaryShortCuts.GetShortCut(1));
            // Each entry keeps its parsed shortcut beside the text it was added with.
            Assert.Equal(Cap("SmkcBkSp"), Save.SecondaryShortCuts.get_Strings(1));
        }
    }
}
