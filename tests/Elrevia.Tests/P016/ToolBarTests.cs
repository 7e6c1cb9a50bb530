using System;
using System.Reflection;
using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The tool bar's button rules that run without its native window (ToolbarWindow32, comctl32):
    /// where a button dropped on the bar goes, and which menu-bar button the keys switch to. Bar
    /// and buttons are made by their constructors; the buttons are put in the bar's list as
    /// InsertButton does, which itself goes on to the bar's window (InitCommonControls, comctl32).
    /// </summary>
    public class ToolBarTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A bar of buttons 23 by 22: each (left, top, wrap, grouped, enabled).</summary>
        static TToolBar Bar(params object[][] Buttons)
        {
            TToolBar Bar = new TToolBar(null);
            Elrevia.Vcl.Classes.TList List = (Elrevia.Vcl.Classes.TList)typeof(TToolBar).GetField("FButtons", Any).GetValue(Bar);
            foreach (object[] B in Buttons)
            {
                TToolButton Button = new TToolButton(null);
                Button.Left = (int)B[0];
                Button.Top = (int)B[1];
                Button.Wrap = (bool)B[2];
                Button.Grouped = B.Length > 3 && (bool)B[3];
                Button.Enabled = B.Length <= 4 || (bool)B[4];
                typeof(TToolButton).GetField("FToolBar", Any).SetValue(Button, Bar);
                List.Add(Button);
            }
            return Bar;
        }

        static int DropAt(TToolBar Bar, int OldIndex, int X, int Y)
        {
            return (int)typeof(TToolBar).GetMethod("FindButtonPos", Any).Invoke(Bar, new object[] { OldIndex, X, Y });
        }

        [Fact]
        public void AButtonDroppedGoesBeforeTheFirstButtonAtOrRightOfItInTheNearestRow()
        {
            // Row one: 0, 1, 2 (2 wraps); row two: 3, 4.
            TToolBar B = Bar(new object[] { 0, 0, false }, new object[] { 23, 0, false }, new object[] { 46, 0, true },
                             new object[] { 0, 22, false }, new object[] { 23, 22, false });
            Assert.Equal(1, DropAt(B, -1, 10, 2));
            Assert.Equal(5, DropAt(B, -1, 30, 25));     // past the last of row two
            Assert.Equal(3, DropAt(B, -1, 0, 30));
            Assert.Equal(2, DropAt(B, 0, 30, 0));       // button 0 moved right of button 1
            Assert.Equal(1, DropAt(B, 1, 30, 0));       // just right of its own place: no move
            Assert.Equal(4, B[4].Index);
        }

        [Fact]
        public void TheMenuKeysSwitchToTheNextEnabledMenuButtonWrappingAtTheEnds()
        {
            // File, a plain button, Edit (disabled), View: menu-bar buttons are grouped.
            TToolBar B = Bar(new object[] { 0, 0, false, true }, new object[] { 23, 0, false, false },
                             new object[] { 46, 0, false, true, false }, new object[] { 69, 0, false, true });
            Type Unit = typeof(TToolBar).Assembly.GetType("Elrevia.Vcl.ComCtrls.Unit");
            MethodInfo Next = Unit.GetMethod("FindNextMenuButton", Any);
            Unit.GetField("MenuToolBar", Any).SetValue(null, B);
            try
            {
                Unit.GetField("MenuButtonIndex", Any).SetValue(null, 0);
                Assert.Same(B[3], Next.Invoke(null, new object[] { true }));
                Assert.Same(B[3], Next.Invoke(null, new object[] { false }));
                Unit.GetField("MenuButtonIndex", Any).SetValue(null, 3);
                Assert.Same(B[0], Next.Invoke(null, new object[] { true }));
            }
            finally
            {
                Unit.GetField("MenuToolBar", Any).SetValue(null, null);
            }
        }

        [Fact]
        public void AnEnabledDropDownButtonIsNotGreyedButADisabledOneIs()
        {
            TToolButton Button = Bar(new object[] { 0, 0, false })[0];
            Button.EnableDropdown = true;
            MethodInfo State = typeof(TToolButton).GetMethod("GetButtonState", Any);
            Assert.Equal(4, (byte)State.Invoke(Button, null));           // enabled only
            Button.Enabled = false;
            Assert.Equal(4 | 16, (byte)State.Invoke(Button, null));      // its arrow stays enabled, the button greyed
        }
    }
}
