using System;
using Elrevia.Together.Model3.Uniquename.Registry;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Moq;
using Xunit;

namespace Elrevia.Tests.P085
{
    /// <summary>The model's batch delete step: deletes what may be deleted, skips the rest.</summary>
    public class BatchDeleteTests
    {
        static BatchActionProcessor Processor()
        {
            Type type = typeof(TriHash).Assembly.GetType("Elrevia.Together.Model3.Elements.Batch.BatchDeleteProcessor", true);
            return (BatchActionProcessor)Activator.CreateInstance(type, true);
        }

        [Fact]
        public void DeletesAnElementThatMayBeDeleted()
        {
            Mock<Element> element = new Mock<Element>();
            element.Setup(e => e.canDelete()).Returns(true);
            Assert.Equal(BatchActionResult.Success, Processor().ProcessElement(element.Object));
            element.Verify(e => e.delete(), Times.Once());
        }

        [Fact]
        public void SkipsARefusedOrFailingDeleteSoTheBatchGoesOn()
        {
            Mock<Element> refused = new Mock<Element>();
            Assert.Equal(BatchActionResult.Skip, Processor().ProcessElement(refused.Object));
            refused.Verify(e => e.delete(), Times.Never());

            Mock<Element> failing = new Mock<Element>();
            failing.Setup(e => e.canDelete()).Returns(true);
            failing.Setup(e => e.delete()).Throws(new InvalidOperationException("locked"));
            Assert.Equal(BatchActionResult.Skip, Processor().ProcessElement(failing.Object));
        }
    }
}
