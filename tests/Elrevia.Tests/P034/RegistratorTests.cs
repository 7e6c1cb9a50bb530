using System.Linq;
using Xunit;

namespace Elrevia.Tests.P034
{
    // The plug-in start loads the refactoring module (029), whose preload registers the refactoring
    // plug-ins with the platform's registrator, in their menu order, and loads their actions.
    [Collection("TogetherCore")]
    public class RegistratorTests
    {
        public RegistratorTests(Elrevia.Tests.P081.StartedCore core) { }

        [Fact]
        public void TheTwelveRefactoringsRegisterInMenuOrder()
        {
            string[] ids = IdeHost.Jobs034.Register().Select(r => r.getId()).ToArray();
            Assert.Equal(new[] { "Rename", "Move", "ExtractInterface", "ExtractSuperclass", "PullUp", "PushDown",
                "SafeDelete", "ChangeParameters", "ExtractMethod", "InlineVariable" }, ids.Take(10));
            Assert.Equal(new[] { "IntroduceAttribute", "IntroduceVariable" }, ids.Skip(10).OrderBy(i => i));
            foreach (string id in ids)
                Assert.True(Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ActionRegistry.IsExists("$refactoring.tools." + id), id);
        }
    }
}
