using System.Runtime.Serialization;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ExtCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// A notebook shows one page at a time, and its page list's Move swaps two pages. The notebook
    /// and its pages are made without their constructors (a control's runs the Graphics unit's
    /// start, GetDC).
    /// </summary>
    public class NotebookTests
    {
        const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

        static TNotebook Notebook(int Pages)
        {
            TNotebook N = (TNotebook)FormatterServices.GetUninitializedObject(typeof(TNotebook));
            TList List = new TList();
            typeof(TNotebook).GetField("FPageList", Any).SetValue(N, List);
            typeof(TNotebook).GetField("FPageIndex", Any).SetValue(N, -1);
            for (int I = 0; I < Pages; I++)
                List.Add(FormatterServices.GetUninitializedObject(typeof(TPage)));
            return N;
        }

        static TList List(TNotebook N) { return (TList)typeof(TNotebook).GetField("FPageList", Any).GetValue(N); }

        static TPage Page(TNotebook N, int I) { return (TPage)List(N)[I]; }

        [Fact]
        public void OnlyTheChosenPageShowsAndAnIndexPastThePagesChangesNothing()
        {
            TNotebook N = Notebook(3);
            N.PageIndex = 1;
            Assert.True(Page(N, 1).Visible);
            N.PageIndex = 2;
            Assert.Equal((false, true), (Page(N, 1).Visible, Page(N, 2).Visible));
            N.PageIndex = 5;
            Assert.Equal(2, N.PageIndex);
        }

        [Fact]
        public void MovingAPageSwapsItWithTheOneAtTheTarget()
        {
            TNotebook N = Notebook(3);
            object A = List(N)[0], C = List(N)[2];
            TStrings Pages = (TStrings)System.Activator.CreateInstance(typeof(TNotebook).Assembly.GetType("Elrevia.Vcl.ExtCtrls.TPageAccess"), List(N), N);
            Pages.Move(0, 2);
            Assert.Same(C, List(N)[0]);
            Assert.Same(A, List(N)[2]);
        }
    }
}
