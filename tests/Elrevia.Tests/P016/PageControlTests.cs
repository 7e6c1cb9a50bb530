using System.Reflection;
using System.Runtime.Serialization;
using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The page control's page rules that run without its native tab control (comctl32, which
    /// holds the tabs themselves). A page control's constructor sets its width, which realigns it
    /// and asks the native tab control for its display rect: its window, which stops at
    /// InitCommonControls (comctl32, not stood in for). So the control here is one whose
    /// constructor has not run; its pages are made by theirs and put in its page list as
    /// InsertPage does before it shows their tabs.
    /// </summary>
    public class PageControlTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A page control with pages whose tabs are shown as given, page i's image 10 + i.</summary>
        internal static TPageControl Pages(params bool[] TabShown)
        {
            TPageControl Control = (TPageControl)FormatterServices.GetUninitializedObject(typeof(TPageControl));
            Elrevia.Vcl.Classes.TList List = new Elrevia.Vcl.Classes.TList();
            typeof(TPageControl).GetField("bhj", Any).SetValue(Control, List);
            for (int I = 0; I < TabShown.Length; I++)
            {
                TTabSheet Page = new TTabSheet(null) { TabVisible = TabShown[I], ImageIndex = 10 + I };
                typeof(TTabSheet).GetField("FPageControl", Any).SetValue(Page, Control);
                typeof(TTabSheet).GetField("FTabVisible", Any).SetValue(Page, TabShown[I]);
                List.Add(Page);
            }
            return Control;
        }

        [Fact]
        public void ATabCountsOnlyTheShownPagesBeforeItAndItsImageIsItsPages()
        {
            TPageControl Control = Pages(true, false, true, true);
            Assert.Equal(0, Control[0].TabIndex);
            Assert.Equal(-1, Control[1].TabIndex);                 // a hidden page has no tab
            Assert.Equal(1, Control[2].TabIndex);
            Assert.Equal(2, Control[3].TabIndex);
            Assert.Equal(3, Control[3].get_PageIndex());
            Assert.Equal(12, (int)typeof(TPageControl).GetMethod("GetImageIndex", Any).Invoke(Control, new object[] { 1 }));
        }

        [Fact]
        public void TheNextPageWrapsAroundAndSkipsHiddenTabsWhenAsked()
        {
            TPageControl Control = Pages(true, false, true, true);
            Assert.Same(Control[2], Control.FindNextPage(Control[0], true, true));
            Assert.Same(Control[1], Control.FindNextPage(Control[0], true, false));
            Assert.Same(Control[0], Control.FindNextPage(Control[3], true, true));
            Assert.Same(Control[3], Control.FindNextPage(Control[0], false, true));
            Assert.Same(Control[0], Control.FindNextPage(null, true, true));   // no page: the first
            Assert.Null(Pages(false, false).FindNextPage(null, true, true));
        }

        [Fact]
        public void APageWithoutATabMovesInThePageOrderAndAnIndexPastTheLastIsAnError()
        {
            TPageControl Control = Pages(true, false, true);
            TTabSheet Hidden = Control[1];
            Hidden.set_PageIndex(2);
            Assert.Same(Hidden, Control[2]);
            Assert.Equal(1, Control[1].TabIndex);
            Assert.ThrowsAny<System.Exception>(() => Hidden.set_PageIndex(3));
        }
    }
}
