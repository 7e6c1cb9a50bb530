using System.Collections.Generic;
using Elrevia.Vcl.ListActns;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class ListActionTests
    {
        // Records what a list action hands the control it is linked to.
        class RecordingLink : TListActionLink
        {
            public readonly List<string> Added = new List<string>();
            public RecordingLink(TCustomListAction Action) : base(null) { SetAction(Action); }
            protected override void AddItem(TListControlItem AnItem) => Added.Add(AnItem.Caption + "/" + AnItem.ImageIndex);
            protected override void AddItem(string ACaption, int AImageIndex, object DataPtr) => Added.Add(ACaption + "/" + AImageIndex + "/" + DataPtr);
            public void Refresh() => RefreshControl();
        }

        static TStaticListItems Items(params string[] Captions)
        {
            TStaticListAction Action = new TStaticListAction(null);
            foreach (string C in Captions) Action.Items.Add().Caption = C;
            return Action.Items;
        }

        static string Order(TListControlItems List)
        {
            var S = new List<string>();
            for (int I = 0; I < List.Count; I++) S.Add(List[I].Caption);
            return string.Join(",", S);
        }

        [Fact]
        public void ItemsSortByCaptionWithOrWithoutCaseOrByTheirOwnCompare()
        {
            TStaticListItems List = Items("pear", "Apple", "fig", "apple", "Date");
            List.SortType = TListItemsSortType.stNone;
            Assert.Equal("pear,Apple,fig,apple,Date", Order(List));   // stNone keeps the order
            List.SortType = TListItemsSortType.stText;
            Assert.Equal("apple", Order(List).Split(',')[0].ToLower());
            Assert.Equal("Date,fig,pear", string.Join(",", Order(List).Split(',')[2], Order(List).Split(',')[3], Order(List).Split(',')[4]));

            List.OnCompare += (L, A, B) => B.Caption.Length - A.Caption.Length;   // longest first
            List.Sort();
            Assert.Equal(5, List[0].Caption.Length);
            Assert.Equal("fig", List[4].Caption);
        }

        [Fact]
        public void AStaticActionHandsOnItsItemsAndOnGetItemMayChangeThem()
        {
            TStaticListAction Action = new TStaticListAction(null);
            Action.Items.Add().Caption = "one";
            TListControlItem Two = Action.Items.Add();
            Two.Caption = "two"; Two.ImageIndex = 3;
            Action.OnGetItem += (TCustomListAction Sender, int Index, ref TListControlItem Item) => { if (Index == 0) Item.Caption = "ONE"; };

            RecordingLink Link = new RecordingLink(Action);
            Link.Refresh();
            Assert.Equal(new[] { "ONE/-1", "two/3" }, Link.Added);
            Assert.Equal("ONE", Action[0]);                             // the handler changed the stored item

            Action.OnGetItem += (TCustomListAction Sender, int Index, ref TListControlItem Item) => Item.Caption = "x" + Index;
            Link.Added.Clear();
            Link.Refresh();
            Assert.Equal(new[] { "x0/-1", "x1/3" }, Link.Added);
        }

        [Fact]
        public void AVirtualActionAsksForEachItemUpToItsCount()
        {
            TVirtualListAction Action = new TVirtualListAction(null);
            RecordingLink Link = new RecordingLink(Action);
            Assert.Empty(Link.Added);                                  // no count handler: no items

            Action.OnGetItemCount += (TCustomListAction Sender, ref int Count) => Count = 3;
            Link.Refresh();
            Assert.Empty(Link.Added);                                  // no item handler: none given

            Action.OnGetItem += (TCustomListAction Sender, int Index, ref string Value, ref int ImageIndex, ref object Data) =>
            {
                if (Index != 1) { Value = "item" + Index; ImageIndex = Index * 10; Data = Index; }
            };
            Link.Refresh();
            // The handler leaves item 1 alone, so it repeats item 0.
            Assert.Equal(new[] { "item0/0/0", "item0/0/0", "item2/20/2" }, Link.Added);
        }

        [Fact]
        public void ExecutingOnAControlSetsTheActionsItemAndTellsOnItemSelected()
        {
            TStaticListAction Action = new TStaticListAction(null);
            Action.Items.Add().Caption = "a";
            object Selected = "none";
            Action.OnItemSelected += (S, C) => Selected = C;
            Action.ExecuteTarget(null);
            Assert.Null(Selected);
            Action.Active = false;
            Action.ItemIndex = 0;                                       // inactive: not stored
            Assert.Equal(-1, Action.ItemIndex);
            Action.Active = true;
            Action.ItemIndex = 0;
            Assert.Equal(0, Action.ItemIndex);
        }
    }
}
