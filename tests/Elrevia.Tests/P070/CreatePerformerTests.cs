/*
 * Drives a BasicCreateNodePerformer subclass through its public Perform entry point. The subclass
 * overrides CanCreate and Create, and the test checks that LINK returns whatever CanCreate answers
 * while FIND_UIN_ENTRY returns the descriptor that Create builds.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Xunit;

namespace Elrevia.Tests.P070
{
    /// <summary>085's launcher asks a create performer LINK (may it create) and then FIND_UIN_ENTRY
    /// (create); 070's create performers answer through 078's BasicCreateNodePerformer.</summary>
    public class CreatePerformerTests
    {
        class ClassPerformer : BasicCreateNodePerformer
        {
            /// <summary>
            /// Public and unset, so LINK first answers false; the test then flips it to see the
            /// answer follow.
            /// </summary>
            public bool Allowed;
            protected override bool CanCreate(Entity parent, string childMetaclass, Entity template) { return Allowed; }
            protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
            {
                return new UniqueNameDescriptorAdapter(childMetaclass, "Class1");
            }
            protected override void bindModelElement(Entity entity) { }
        }

        [Fact]
        public void TheLaunchersCreateActionsReachTheCreatePerformer()
        {
            var performer = new ClassPerformer();
            // Only the second entry is non-null. The overrides here never read parent or template,
            // so nulls in those places go unused by this subclass.
            object[] arguments = { null, "Class", null, null, null };
            Assert.Equal(false, performer.Perform(PerformerAction.LINK, arguments));
            performer.Allowed = true;
            Assert.Equal(true, performer.Perform(PerformerAction.LINK, arguments));
            var descriptor = (UniqueNameDescriptor)performer.Perform(PerformerAction.FIND_UIN_ENTRY, arguments);
            // Create names every new child Class1 whatever its metaclass, so the descriptor's name
            // is known in advance.
            Assert.Equal("Class1", descriptor.getName());
        }
    }
}
