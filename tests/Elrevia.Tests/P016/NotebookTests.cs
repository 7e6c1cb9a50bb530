using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ExtCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// A notebook shows one page at a time, and its page list's Move swaps two pages. The notebook
    /// is made by its constructor, its pages by its page list (no property hands that list out).
    /// </summary>
    public class NotebookTests
    {
        static TList List(TNotebook N)
        {
            return (TList)typeof(TNotebook).GetField("FPageList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(N);
        }

        static TStrings Pages(TNotebook N, params string[] Captions)
        {
            TStrings Pages = (TStrings)System.Activator.CreateInstance(typeof(TNotebook).Assembly.GetType("Elrevia.Vcl.ExtCtrls.TPageAccess"), List(N), N);
            foreach (string S in Captions)
                Pages.Add(S);
            return Pages;
        }

        static TPage Page(TNotebook N, int I) { return (TPage)List(N)[I]; }

        [Fact]
        public void OnlyTheChosenPageShowsAndAnIndexPastThePagesChangesNothing()
        {
            TNotebook N = new TNotebook(null);
            Pages(N, "A", "B", "C");
            Assert.Equal((2, false, true), (N.PageIndex, Page(N, 1).Visible, Page(N, 2).Visible));   // the page added last
            N.PageIndex = 1;
            Assert.Equal((true, false), (Page(N, 1).Visible, Page(N, 2).Visible));
            N.PageIndex = 5;
            Assert.Equal(1, N.PageIndex);
        }

        [Fact]
        public void MovingAPageSwapsItWithTheOneAtTheTarget()
        {
            TNotebook N = new TNotebook(null);
            TStrings P = Pages(N, "A", "B", "C");
            P.Move(0, 2);
            Assert.Equal("C,B,A", string.Join(",", P.Get(0), P.Get(1), P.Get(2)));
        }
    }
}
