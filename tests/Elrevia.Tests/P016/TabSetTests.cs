using System;
using System.Reflection;
using System.Runtime.Serialization;
using Elrevia.Vcl.Tabs;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// The tab set's tab list and index rules. A tab set's constructor draws its edge bitmaps and
    /// puts them in an image list, which stops at ImageList_Create (comctl32, not stood in for),
    /// so the tab set here is one whose constructor has not run, holding the tab list it makes
    /// itself (CreateTabs).
    /// </summary>
    public class TabSetTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static TTabSet TabSet(params string[] Tabs)
        {
            TTabSet Set = (TTabSet)FormatterServices.GetUninitializedObject(typeof(TTabSet));
            object List = typeof(TTabSet).GetMethod("CreateTabs", Any).Invoke(Set, null);
            typeof(TTabSet).GetField("FTabs", Any).SetValue(Set, List);
            typeof(TTabList).GetField("FOwner", Any).SetValue(List, Set);
            typeof(TTabSet).GetField("FTabIndex", Any).SetValue(Set, -1);
            foreach (string S in Tabs)
                Set.Tabs.Add(S);
            return Set;
        }

        [Fact]
        public void TheSelectionStaysOnItsTabWhileTabsAreInsertedAndDeleted()
        {
            TTabSet Set = TabSet("Unit1", "Unit2", "Unit3");
            Set.TabIndex = 1;                                   // Unit2
            Set.Tabs.Insert(0, "Project");
            Assert.Equal(2, Set.TabIndex);                      // still Unit2
            Set.Tabs.Insert(3, "Unit2a");                       // after it: no change
            Assert.Equal(2, Set.TabIndex);
            Set.Tabs.Delete(0);
            Assert.Equal(1, Set.TabIndex);
            Assert.Equal("Unit2", Set.Tabs.get_Strings(Set.TabIndex));

            Set.Tabs.Delete(1);                                 // the selected tab: its place is kept
            Assert.Equal("Unit2a", Set.Tabs.get_Strings(Set.TabIndex));
            Set.TabIndex = 2;
            Set.Tabs.Delete(2);                                 // the last, selected: the new last
            Assert.Equal(1, Set.TabIndex);
            Set.Tabs.Clear();
            Assert.Equal(-1, Set.TabIndex);
        }

        [Fact]
        public void OnChangeMayRefuseATabAndAnIndexOutsideTheTabsIsAnError()
        {
            TTabSet Set = TabSet("A", "B", "C");
            Set.TabIndex = 0;
            int Asked = -1;
            Set.OnChange += delegate (object Sender, int NewTab, ref bool AllowChange) { Asked = NewTab; AllowChange = NewTab != 2; };
            Set.TabIndex = 2;
            Assert.Equal(2, Asked);
            Assert.Equal(0, Set.TabIndex);
            Set.TabIndex = 1;
            Assert.Equal(1, Set.TabIndex);
            Assert.ThrowsAny<Exception>(() => Set.TabIndex = 3);
            Set.TabIndex = -1;                                  // no tab selected is allowed
            Assert.Equal(-1, Set.TabIndex);
        }

        [Fact]
        public void ASideTabSetsSmallestClientRectIsATopOnesTurned()
        {
            TTabSet Set = TabSet();
            typeof(TTabSet).GetField("FStartMargin", Any).SetValue(Set, 5);
            typeof(TTabSet).GetField("FEndMargin", Any).SetValue(Set, 15);
            typeof(TTabSet).GetField("FTabHeight", Any).SetValue(Set, 16);
            var Top = Set.MinClientRect(0, false);
            Assert.Equal((0, 0, 20, 21), (Top.Left, Top.Top, Top.Right, Top.Bottom));   // margins wide, tab height + 5 high
            typeof(TTabSet).GetField("FTabPosition", Any).SetValue(Set, Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft);
            var Left = Set.MinClientRect(0, false);
            Assert.Equal((0, 0, 21, 20), (Left.Left, Left.Top, Left.Right, Left.Bottom));
        }
    }
}
