using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Xunit;

namespace Elrevia.Tests.P077
{
    public class SciModelImplTests
    {
        // The start (035's SciGate) runs SciModelImpl.Init before the language plug-ins register.
        [Fact]
        public void InitInstallsOneModelForBothApis()
        {
            SciModelImpl.Init();
            SciModel model = SciModelAccess.Model;
            Assert.Same(SciModelImpl.Instance, model);
            Assert.Same(model, com.elrevia.tg.sci.SciModelAccess.getModel());
            Assert.Empty(model.Projects());
            Assert.False(model.IsLanguageSupported(SciLanguage.MSIL));
        }
    }
}
