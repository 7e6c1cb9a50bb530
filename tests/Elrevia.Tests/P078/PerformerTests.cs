/*
 * Registers a plug-in model extension for a "Subsystem" metaclass and checks the order in which
 * the model calls the post-create, post-property, pre-delete and post-delete performers. The
 * assembly attribute makes the plug-in load, and its OnPreload loads the shared SubsystemStore
 * into the extension manager. The store registers itself as the create and delete performer, adds
 * a name property performer, and adds listeners that each append a string to the store's Heard
 * list. Each test sets the store's Name before creating, because FIND_UIN_ENTRY answers with it.
 * It then clears Heard just before the step it checks and compares Heard with the expected
 * sequence.
 */
using System.Collections;
using Elrevia.Tests.P081;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Xunit;

[assembly: Elrevia.Together.OpenAPI3.ServiceProvider.TogetherPlugin(typeof(Elrevia.Tests.P078.SubsystemPlugin))]

namespace Elrevia.Tests.P078
{
    /// <summary>A plug-in whose model extension stands on 078's basic performers, loaded in the
    /// preload as a language module loads its own.</summary>
    public class SubsystemPlugin : Elrevia.Together.OpenAPI3.Extensibility.TogetherPlugin
    {
        /// <summary>
        /// A single static store is shared by the plug-in and the test class, so the tests read the
        /// same Heard list and set the same Name that the loaded extension uses.
        /// </summary>
        public static readonly PerformerTests.SubsystemStore Store = new PerformerTests.SubsystemStore();
        public override void OnPreload() { ExtensionManagerAccess.Manager.Load(Store); }
        public override void OnLoad() { }
    }

    /// <summary>085's model hands what it did to the post performers (078) and a property to
    /// the property performer (BasicPropertyPerformer) registered for it.</summary>
    [Collection("TogetherCore")]
    public class PerformerTests
    {
        class Meta : NodeMetaData { public Meta(string metaclass) : base(metaclass) { } }

        /// <summary>
        /// Acts as both extension provider and performer. Perform returns true for LINK and for
        /// both delete hooks, and for FIND_UIN_ENTRY it returns a Subsystem descriptor named with
        /// the current Name. Every other action gets null.
        /// </summary>
        public class SubsystemStore : ModelExtensionProvider, IPerformer
        {
            public ArrayList Heard = new ArrayList();
            public string Name;
            public SubsystemStore() : base("Module.P078")
            {
                addMetaData(new Meta("Subsystem"));
                addPerformer("Create", "Subsystem", "Model", null, null, null, this);
                addPerformer("CProperty", "$name", "Subsystem", new NameProperty());
                // All four listeners share the store's Heard list, so one ArrayList records
                // creation, rename and deletion in the order the model calls them.
                addPerformer("PostCreate", "Subsystem", "Model", null, new CreateListener { Heard = Heard });
                addPerformer("PostProperty", "$name", "Subsystem", new PropertyListener { Heard = Heard });
                addPerformer("Delete", "Subsystem", "Model", null, this);
                addPerformer("PreDelete", "Subsystem", "Model", null, new DeleteListener { Heard = Heard });
                addPerformer("PostDelete", "Subsystem", "Model", null, new PostDeleteListener { Heard = Heard });
            }

            public object Perform(PerformerAction action, params object[] data)
            {
                if (action == PerformerAction.LINK || action == PerformerAction.BEFORE_DELETE_ENTITY || action == PerformerAction.AFTER_DELETE_ENTITY)
                    return true;
                if (action == PerformerAction.FIND_UIN_ENTRY)
                    return new UniqueNameDescriptorAdapter("Subsystem", Name);
                return null;
            }
        }

        /// <summary>
        /// The value is read from the element's unique name. CanSetValue allows only a non-empty
        /// value, so "" gives false, as the first test asserts. SetValue returns an adapter
        /// carrying the new value, which the test reads back through getValue.
        /// </summary>
        class NameProperty : BasicPropertyPerformer
        {
            protected override string GetValue(Element element, string propName) { return element.getUniqueName().getName(); }
            protected override ICollection PropertyNames(Element element) { return new string[] { "$name" }; }
            protected override bool CanSetValue(Element element, string propName, string propValue, Element template) { return propValue.Length > 0; }
            protected override Property SetValue(Element element, string propName, string propValue, Element template)
            {
                return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propName, propValue, element);
            }
        }

        class CreateListener : BasicPostCreatePerformer
        {
            public ArrayList Heard;
            protected override void PostCreate(Entity parent, Entity child, Entity template)
            {
                // Records the child's name and the parent's metaclass, e.g. "created Engine in
                // Model" when an entity named Engine is created under the model.
                Heard.Add("created " + child.getUniqueName().getName() + " in " + parent.getUniqueName().getMetaclass());
            }
        }

        class PropertyListener : BasicPostPropertyPerformer
        {
            public ArrayList Heard;
            protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
            {
                // Old value first, then new, e.g. "$name Engine -> Motor" after the rename in the
                // first test.
                Heard.Add(propName + " " + oldValue + " -> " + newValue);
            }
        }

        class DeleteListener : BasicPreDeletePerformer
        {
            public ArrayList Heard;
            /// <summary>
            /// Adds ", deleted" only if the entity already reports isDeleted. The expected
            /// "deleting Gearbox" therefore shows that this call comes while the entity is not yet
            /// deleted.
            /// </summary>
            protected override void PreDelete(Entity entity) { Heard.Add("deleting " + entity.getUniqueName().getName() + (entity.isDeleted() ? ", deleted" : "")); }
        }

        class PostDeleteListener : BasicPostDeletePerformer
        {
            public ArrayList Heard;
            protected override void PostDelete(Entity entity) { Heard.Add("deleted " + entity.getUniqueName().getName()); }
        }

        /// <summary>
        /// The same instance the plug-in loaded, taken from the plug-in's static field.
        /// </summary>
        readonly SubsystemStore store = SubsystemPlugin.Store;

        public PerformerTests(StartedCore core) { }

        [Fact]
        public void TheModelTellsThePostPerformersOfACreationAndARenameWithTheOldAndNewName()
        {
            // Name must be set before creation, because the store's FIND_UIN_ENTRY answer names
            // the new entity. Heard is cleared because the list is shared across tests.
            store.Name = "Engine";
            store.Heard.Clear();
            // Created with a null parent; the expected "in Model" shows that the parent passed to
            // the post-create performer has metaclass Model.
            Entity subsystem = ModelAccess.getInstance().createChildEntity("Subsystem", null);
            Assert.Equal("Engine", subsystem.getPropertyValue("$name"));
            // Refused by CanSetValue because the value is empty.
            Assert.False(subsystem.canSetPropertyValue("$name", "", null));
            Assert.Equal("Motor", subsystem.setPropertyValue("$name", "Motor", null).getValue());
            Assert.Equal(new object[] { "created Engine in Model", "$name Engine -> Motor" }, store.Heard.ToArray());
        }

        [Fact]
        public void TheModelTellsThePreDeletePerformerBeforeADeletionAndThePostDeletePerformerAfterIt()
        {
            store.Name = "Gearbox";
            Entity subsystem = ModelAccess.getInstance().createChildEntity("Subsystem", null);
            // Cleared after creation, so only the two delete events are compared.
            store.Heard.Clear();
            subsystem.delete();
            Assert.True(subsystem.isDeleted());
            Assert.Equal(new object[] { "deleting Gearbox", "deleted Gearbox" }, store.Heard.ToArray());
        }
    }
}
