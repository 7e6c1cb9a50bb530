/*
 * Drives the design attribute and operation inplace performers through PerformerAction calls on a
 * mocked Entity whose property reads and writes go to a plain dictionary. After each call the test
 * reads the dictionary back to see exactly which properties the parsed text set.
 */
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties.Inplace;
using Moq;
using Xunit;

namespace Elrevia.Tests.P086
{
    /// <summary>
    /// The design class diagram's inplace performers as the model calls them for a member's
    /// "$inplace_string" (086's ModelProvider registers them): the edited UML text is split into the
    /// member's visibility, type or return type, parameters, initial value and name.
    /// </summary>
    public class DesignClassInplaceTests
    {
        /// <summary>
        /// Builds an Entity mock over the given dictionary. getPropertyValue returns the stored
        /// value, or null for an absent key. canSetPropertyValue always allows the write.
        /// setPropertyValue writes into the dictionary and returns a throwaway Property. The
        /// registration class reaches the performer only through
        /// getMetaInfo().TheRegistrationClass.
        /// </summary>
        static Entity Member(Dictionary<string, string> properties, string registrationClass)
        {
            Mock<MetaInfo> meta = new Mock<MetaInfo>();
            meta.Setup(m => m.TheRegistrationClass).Returns(registrationClass);
            Mock<Entity> entity = new Mock<Entity>();
            entity.Setup(e => e.getMetaInfo()).Returns(meta.Object);
            entity.Setup(e => e.getPropertyValue(It.IsAny<string>())).Returns((string name) => properties.TryGetValue(name, out string value) ? value : null);
            entity.Setup(e => e.canSetPropertyValue(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<Element>())).Returns(true);
            entity.Setup(e => e.setPropertyValue(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<Element>()))
                .Returns((string name, string value, Element template) => { properties[name] = value; return new Mock<Property>().Object; });
            return entity.Object;
        }

        [Fact]
        public void AnEditedAttributeAndOperationTextReachTheirProperties()
        {
            var attribute = new Dictionary<string, string> { { "$name", "a" } };
            IPerformer attributePerformer = new DesignAttributeInplacePropertyPerformer();
            Entity attributeEntity = Member(attribute, "rc:design:Attribute");
            // Text that is only whitespace is refused, while a full attribute line is accepted.
            Assert.False((bool)attributePerformer.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, attributeEntity, "$inplace_string", "  ", null));
            Assert.True((bool)attributePerformer.Perform(PerformerAction.CAN_SET_PROPERTY_VALUE, attributeEntity, "$inplace_string", "- count : int = 0", null));
            attributePerformer.Perform(PerformerAction.SET_PROPERTY, attributeEntity, "$inplace_string", "- count : int = 0", null);
            // Traced, "- count : int = 0" splits as follows: count overwrites $name, the minus
            // sign becomes private, int after the colon becomes $typeName, and 0 after the equals
            // sign becomes $InitialValue.
            Assert.Equal(new[] { "count", "private", "int", "0" }, new[] { attribute["$name"], attribute["@visibility"], attribute["$typeName"], attribute["$InitialValue"] });

            var operation = new Dictionary<string, string> { { "$name", "op" } };
            IPerformer operationPerformer = new DesignOperationInplacePropertyPerformer();
            operationPerformer.Perform(PerformerAction.SET_PROPERTY, Member(operation, "rc:design:Operation"), "$inplace_string", "+ run(a:int, b:T):bool", null);
            // For an operation, the plus sign becomes public and bool after the closing
            // parenthesis goes to $ReturnTypeName. The text between the parentheses is kept as
            // written, "a:int, b:T", in $UmlTextParams rather than being split into parameters.
            Assert.Equal(new[] { "run", "public", "bool", "a:int, b:T" }, new[] { operation["$name"], operation["@visibility"], operation["$ReturnTypeName"], operation["$UmlTextParams"] });
        }
    }
}
