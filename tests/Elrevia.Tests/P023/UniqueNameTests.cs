/*
 * Exercises unique-name descriptors. A plain descriptor gets a UIN that starts with U and stays
 * the same across calls. A descriptor built from another is a reference: its UIN is the reference
 * prefix followed by the original's UIN, and it repeats the original's metaclass and name. A
 * DescriptorBranch keeps its elements ordered from the root down.
 */
using Elrevia.Together.OpenAPI3.Model.Utils.FQName;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Xunit;

namespace Elrevia.Tests.P023
{
    public class UniqueNameTests
    {
        [Fact]
        public void DescriptorsGiveStableUinsAndReferencesPointAtTheirOrigin()
        {
            UniqueNameDescriptorAdapter package = new UniqueNameDescriptorAdapter("Package", "shop");
            UniqueNameDescriptorAdapter order = new UniqueNameDescriptorAdapter("Class", "Order");
            string uin = order.getUin();
            Assert.StartsWith("U", uin);
            Assert.Equal(uin, order.getUin());
            Assert.False(order.IsReference());

            UniqueNameDescriptorAdapter reference = new UniqueNameDescriptorAdapter(order);
            Assert.Equal(UniqueNameDescriptorAdapter.UIN_PREFIX_REFERENCE + uin, reference.getUin());
            Assert.True(reference.IsReference());
            Assert.Equal("Class", reference.getMetaclass());
            Assert.Equal("Order", reference.getName());

            // A branch runs from the root to the element named.
            DescriptorBranch branch = new DescriptorBranch();
            branch.AddLast(order);
            // Adding the package at the front after the class was added puts it at index 0, so
            // AddFirst and AddLast together build the path shop then Order.
            branch.AddFirst(package);
            Assert.Equal(2, branch.Count);
            Assert.Equal("shop", branch[0].getName());
            Assert.Equal("Order", branch[1].getName());
        }
    }
}
