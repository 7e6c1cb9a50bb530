using Elrevia.Together.ModelBasics.DesignPerformers.Adapters;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Xunit;

namespace Elrevia.Tests.P078
{
    /// <summary>
    /// The sub-properties that 070's extends and generic parameter adapters hand out: a name they
    /// don't hold (055's export asks every parameter for "$g$spec") reads as no property.
    /// </summary>
    public class PropertyMapAdapterTests
    {
        [Fact]
        public void ANameNotInTheMapGivesNull()
        {
            PropertyMap map = new PropertyMapAdapter(new[] { "$ExtendsText" }, new Property[] { new PropertyAdapter("$ExtendsText", "TShape", null) });
            Assert.Equal("TShape", map.getPropertyValue("$ExtendsText"));
            Assert.Null(map.getPropertyValue("$g$spec"));
            Assert.Null(map.getProperty("$g$spec"));
        }
    }
}
