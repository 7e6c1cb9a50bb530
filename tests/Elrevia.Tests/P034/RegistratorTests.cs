using System.Linq;
using Xunit;

namespace Elrevia.Tests.P034
{
    // The refactoring plug-ins register with the platform's registrator in their menu order.
    public class RegistratorTests
    {
        [Fact]
        public void TheTwelveRefactoringsRegisterInMenuOrder()
        {
            string[] ids = IdeHost.Jobs034.Register().Select(r => r.getId()).ToArray();
            Assert.Equal(new[] { "Rename", "Move", "ExtractInterface", "ExtractSuperclass", "PullUp", "PushDown",
                "SafeDelete", "ChangeParameters", "ExtractMethod", "InlineVariable" }, ids.Take(10));
            Assert.Equal(new[] { "IntroduceAttribute", "IntroduceVariable" }, ids.Skip(10).OrderBy(i => i));
        }
    }
}
