/*
 * Fills static list actions with captions and checks how their items sort and how ItemIndex is
 * kept. Make builds each action, and the assertions read the captions back through the action's
 * indexer.
 */
using Elrevia.Vcl.ListActns;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class ListActionTests
    {
        /// <summary>
        /// Adds one item per caption, in the order given.
        /// </summary>
        static TStaticListAction Make(params string[] Captions)
        {
            TStaticListAction Action = new TStaticListAction(null);   // runs the ListActns unit's start
            foreach (string Caption in Captions)
                Action.Items.Add().Caption = Caption;
            return Action;
        }

        [Fact]
        public void AStaticListActionSortsItsItemsByCaptionIgnoringCaseThenOneIsPicked()
        {
            TStaticListAction Action = Make("pear", "Apple", "fig");
            Action.Items[1].ImageIndex = 2;
            Action.Items.SortType = TListItemsSortType.stText;
            Assert.Equal(new[] { "Apple", "fig", "pear" }, new[] { Action[0], Action[1], Action[2] });
            // "Apple", which was item 1 and carried ImageIndex 2, moves to position 0 with its
            // image index.
            Assert.Equal(2, Action.Items[0].ImageIndex);
            Action.ItemIndex = 2;
            Assert.Equal(2, Action.ItemIndex);
        }

        [Fact]
        public void AnInactiveListActionKeepsNoPickAndACompareHandlerOrdersTheItems()
        {
            TStaticListAction Action = Make("bb", "a", "ccc");
            Action.Active = false;
            Action.ItemIndex = 1;
            Assert.Equal(-1, Action.ItemIndex);
            // The handler orders by caption length, longest first, because it subtracts the first
            // item's length from the second's.
            Action.Items.OnCompare += (Items, I1, I2) => I2.Caption.Length - I1.Caption.Length;
            Action.Items.SortType = TListItemsSortType.stText;
            Assert.Equal(new[] { "ccc", "bb", "a" }, new[] { Action[0], Action[1], Action[2] });
        }
    }
}
