using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Uniquename.Registry;
using Moq;
using Xunit;

namespace Elrevia.Tests.P085
{
    /// <summary>The unique-name registry's index (TriHash): one entry reachable by id, uin and item.</summary>
    public class UinRegistryIndexTests
    {
        static IUINRegistryItem Item() { return new Mock<IUINRegistryItem>().Object; }

        [Fact]
        public void RebindingAUinToAnotherIdDropsTheOldEntryEverywhere()
        {
            TriHash index = new TriHash();
            IUINRegistryItem first = Item(), second = Item();
            int stale;
            index.bind(1, "source:P:a.B", first, out stale);
            Assert.Equal(-1, stale);
            Assert.Same(first, index.getRegistryItem("source:P:a.B"));

            index.bind(2, "source:P:a.B", second, out stale);
            Assert.Equal(1, stale);
            Assert.Null(index.getUin(1));
            Assert.Null(index.getRegistryItem(1));
            Assert.Equal("source:P:a.B", index.getUin(2));
            Assert.Same(second, index.getRegistryItem("source:P:a.B"));
        }

        [Fact]
        public void ARenamedItemKeepsItsIdAndLosesTheOldUin()
        {
            TriHash index = new TriHash();
            IUINRegistryItem item = Item();
            int stale;
            index.bind(7, "source:P:a.B", item, out stale);
            index.bind(7, "source:P:a.B", item, out stale);
            Assert.Equal(-1, stale);

            index.bind(7, "source:P:a.C", item, out stale);
            Assert.Equal(-1, stale);
            Assert.Null(index.getRegistryItem("source:P:a.B"));
            Assert.Equal("source:P:a.C", index.getUin(7));

            index.remove(item);
            Assert.Null(index.getUin(7));
            Assert.Null(index.getRegistryItem("source:P:a.C"));
        }
    }
}
