/*
 * Checks the stack of open menus that a menu loop keeps. The main menu bar is pushed and then a
 * popup; popping returns and hides the popup and leaves the bar on top as the only entry.
 */
using Elrevia.Vcl.ActnMenus;
using Xunit;

namespace Elrevia.Tests.P018
{
    /// <summary>The stack of menus open in a menu loop.</summary>
    public class MenuStackTests
    {
        [Fact]
        public void ThePoppedPopupIsHiddenAndTheRootMenuStaysAtTheBottom()
        {
            var Form = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
            var Bar = new TActionMainMenuBar(Form);
            var Stack = new TMenuStack(Bar);
            Stack.Push(Bar);
            var Popup = new TCustomActionPopupMenu(Bar);
            Popup.Visible = true;
            Stack.Push(Popup);
            Assert.Same(Popup, Stack.Peek());
            Assert.Same(Popup, Stack.Pop());
            Assert.False(Popup.Visible);
            Assert.Same(Bar, Stack.Peek());
            Assert.Equal(1, Stack.Count());
        }
    }
}
