/*
 * Shows that the model keeps a property value and reads it again only after
 * ProcessExternalPropertyChange. LedgerPlugin loads the shared LedgerStore at preload. The store
 * registers a "Ledger" metaclass, itself as the create performer, and a "$note" property whose
 * value is read from the store's Note field. The test changes Note without telling the model and
 * still sees the old value, then reports the change by entity ID and sees the new one.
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

[assembly: Elrevia.Together.OpenAPI3.ServiceProvider.TogetherPlugin(typeof(Elrevia.Tests.P082.LedgerPlugin))]

namespace Elrevia.Tests.P082
{
    /// <summary>A plug-in whose ledgers keep a note outside the model (as a source file keeps a tag).</summary>
    public class LedgerPlugin : Elrevia.Together.OpenAPI3.Extensibility.TogetherPlugin
    {
        /// <summary>
        /// Static so the test can change Note on the same store instance the plug-in loaded.
        /// </summary>
        public static readonly ExternalChangeTests.LedgerStore Store = new ExternalChangeTests.LedgerStore();
        public override void OnPreload() { ExtensionManagerAccess.Manager.Load(Store); }
        public override void OnLoad() { }
    }

    /// <summary>The model told of a property changed outside it (what 082's HyperLinkUtils, 057's
    /// design storage and 070's tag properties call) reads the new value.</summary>
    [Collection("TogetherCore")]
    public class ExternalChangeTests
    {
        class Meta : NodeMetaData { public Meta(string metaclass) : base(metaclass) { } }

        public class LedgerStore : ModelExtensionProvider, IPerformer
        {
            public string Note = "first";
            public LedgerStore() : base("Module.P082")
            {
                addMetaData(new Meta("Ledger"));
                addPerformer("Create", "Ledger", "Model", null, null, null, this);
                addPerformer("CProperty", "$note", "Ledger", new NoteProperty { Store = this });
            }
            public object Perform(PerformerAction action, params object[] data)
            {
                if (action == PerformerAction.LINK) return true;
                // Every Ledger created gets the same name, "Accounts".
                if (action == PerformerAction.FIND_UIN_ENTRY) return new UniqueNameDescriptorAdapter("Ledger", "Accounts");
                return null;
            }
        }

        class NoteProperty : BasicPropertyPerformer
        {
            public LedgerStore Store;
            /// <summary>
            /// Ignores the element and returns Note, so the model's answer shows whether it asked
            /// this performer again.
            /// </summary>
            protected override string GetValue(Element element, string propName) { return Store.Note; }
            protected override ICollection PropertyNames(Element element) { return new string[] { "$note" }; }
        }

        public ExternalChangeTests(StartedCore core) { }

        [Fact]
        public void AnExternalPropertyChangeDropsTheValueTheModelKept()
        {
            Entity ledger = ModelAccess.getInstance().createChildEntity("Ledger", null);
            Assert.Equal("first", ledger.getPropertyValue("$note"));
            LedgerPlugin.Store.Note = "second";
            // Still "first": the model answers from the value it kept, not from the store.
            Assert.Equal("first", ledger.getPropertyValue("$note"));

            // The change is reported by the entity's ID, the property name and the new value.
            ModelAccess.getInstance().ProcessExternalPropertyChange(ledger.getUniqueName().getID(), "$note", "second");

            Assert.Equal("second", ledger.getPropertyValue("$note"));
        }
    }
}
