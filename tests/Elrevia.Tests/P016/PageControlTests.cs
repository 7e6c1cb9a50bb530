using System.Reflection;
using System.Runtime.Serialization;
using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The page control's page rules that run without its native tab control (comctl32, which
    /// holds the tabs themselves): the pages here are put in its page list as InsertPage does,
    /// on a control and pages whose constructors (a canvas: GetDC) have not run.
    /// </summary>
    public class PageControlTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void Set(object O, string Name, object Value)
        {
            for (System.Type T = O.GetType(); T != null; T = T.BaseType)
            {
                FieldInfo F = T.GetField(Name, Any | BindingFlags.DeclaredOnly);
                if (F != null) { F.SetValue(O, Value); return; }
            }
            throw new System.MissingFieldException(Name);
        }

        /// <summary>A page control with pages whose tabs are shown as given, page i's image 10 + i.</summary>
        internal static TPageControl Pages(params bool[] TabShown)
        {
            TPageControl Control = (TPageControl)FormatterServices.GetUninitializedObject(typeof(TPageControl));
            Elrevia.Vcl.Classes.TList List = new Elrevia.Vcl.Classes.TList();
            Set(Control, "bhj", List);
            for (int I = 0; I < TabShown.Length; I++)
            {
                TTabSheet Page = (TTabSheet)FormatterServices.GetUninitializedObject(typeof(TTabSheet));
                Set(Page, "FPageControl", Control);
                Set(Page, "FTabVisible", TabShown[I]);
                Set(Page, "FTabVisibleSet", TabShown[I]);
                Set(Page, "ImageIndex_", 10 + I);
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
