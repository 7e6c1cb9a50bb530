/*
 * Checks that a module built on BaseModule keeps its name and returns providers grouped by the
 * type they were registered under. The nested module registers every provider it receives as an
 * action provider. A type that nothing was registered under gives null, not an empty array.
 */
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Xunit;

namespace Elrevia.Tests.P023
{
    public class BaseModuleTests
    {
        // A module as 045's ActionsModule writes it: a name and providers registered by type.
        class ActionsLikeModule : BaseModule
        {
            public ActionsLikeModule(params IExtensionProvider[] providers) : base("Module.Test")
            {
                foreach (IExtensionProvider p in providers)
                    registerExtensionProvider(ExtensionProviderType.ACTION, p);
            }
        }

        class Provider : ExtensionProvider
        {
            public Provider() : base(ExtensionProviderType.ACTION, "Module.Test") { }
        }

        [Fact]
        public void ProvidersAreGivenByTheTypeTheyWereRegisteredUnder()
        {
            Provider first = new Provider(), second = new Provider();
            // first is passed twice, so the assertions below show that registration order and
            // duplicates are both kept in the provider list.
            ActionsLikeModule module = new ActionsLikeModule(first, second, first);

            Assert.Equal("Module.Test", module.Name);
            Assert.Equal(new[] { ExtensionProviderType.ACTION }, module.ProviderTypes);
            Assert.Equal(new IExtensionProvider[] { first, second, first }, module.GetExtensionProviders(ExtensionProviderType.ACTION));
            Assert.Null(module.GetExtensionProviders(ExtensionProviderType.MODEL));
        }
    }
}
