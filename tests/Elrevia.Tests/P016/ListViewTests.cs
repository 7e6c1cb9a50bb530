using Elrevia.Vcl.ComCtrls;
using Xunit;

namespace Elrevia.Tests.P016
{
    public class ListViewTests
    {
        [Fact]
        public void ASubItemsImageStaysWithItsTextAsTheListChanges()
        {
            // An item's sub-items, as TListItem makes them (its list view's items are native, so no item here).
            TSubItems Sub = new TSubItems(null);
            Sub.Add("size"); Sub.Add("date");
            Assert.Equal(-1, Sub[0]);                   // no image until one is set
            Sub[1] = 5;
            Sub.Insert(0, "name");
            Assert.Equal(5, Sub[2]);                    // "date" keeps its image
            Sub.Exchange(0, 2);
            Assert.Equal("date", Sub.get_Strings(0));
            Assert.Equal(5, Sub[0]);
            Sub.Delete(0);
            Assert.Equal(new[] { -1, -1 }, new[] { Sub[0], Sub[1] });
            Sub.Clear();
            Sub.Add("again");
            Assert.Equal(-1, Sub[0]);
        }
    }
}
