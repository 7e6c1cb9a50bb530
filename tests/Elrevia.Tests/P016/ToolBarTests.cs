using System;
using System.Reflection;
using System.Runtime.Serialization;
using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The tool bar's button rules that run without its native window (ToolbarWindow32, comctl32):
    /// where a button dropped on the bar goes, and which menu-bar button the keys switch to. The
    /// bar and its buttons are ones whose constructors (a canvas: GetDC) have not run, their
    /// buttons put in the bar's list as InsertButton does.
    /// </summary>
    public class ToolBarTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static void Set(object O, string Name, object Value)
        {
            for (Type T = O.GetType(); T != null; T = T.BaseType)
            {
                FieldInfo F = T.GetField(Name, Any | BindingFlags.DeclaredOnly);
                if (F != null) { F.SetValue(O, Value); return; }
            }
            throw new MissingFieldException(Name);
        }

        /// <summary>A bar of buttons 22 high: each (left, top, wrap, grouped, enabled).</summary>
        static TToolBar Bar(params object[][] Buttons)
        {
            TToolBar Bar = (TToolBar)FormatterServices.GetUninitializedObject(typeof(TToolBar));
            Elrevia.Vcl.Classes.TList List = new Elrevia.Vcl.Classes.TList();
            Set(Bar, "FButtons", List);
            foreach (object[] B in Buttons)
            {
                TToolButton Button = (TToolButton)FormatterServices.GetUninitializedObject(typeof(TToolButton));
                Set(Button, "FLeft", B[0]);
                Set(Button, "FTop", B[1]);
                Set(Button, "FWidth", 23);
                Set(Button, "FHeight", 22);
                Set(Button, "FWrap", B[2]);
                Set(Button, "FGrouped", B.Length > 3 && (bool)B[3]);
                Set(Button, "FEnabled", B.Length <= 4 || (bool)B[4]);
                Set(Button, "FVisible", true);
                Set(Button, "FToolBar", Bar);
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
    }
}
