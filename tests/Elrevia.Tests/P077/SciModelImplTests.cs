using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Xunit;

namespace Elrevia.Tests.P077
{
    public class SciModelImplTests
    {
        // The start (035's SciGate) runs SciModelImpl.Init before the language plug-ins register.
        // The model the start made (with its plug-ins) is put back for the tests that follow.
        [Fact]
        public void InitInstallsOneModelForBothApis()
        {
            SciModel started = SciModelAccess.Model;
            com.elrevia.tg.sci.SciModel startedJava = com.elrevia.tg.sci.SciModelAccess.getModel();
            SciModelImpl.Init();
            try
            {
                SciModel model = SciModelAccess.Model;
                Assert.Same(SciModelImpl.Instance, model);
                Assert.Same(model, com.elrevia.tg.sci.SciModelAccess.getModel());
                Assert.Empty(model.Projects());
                Assert.False(model.IsLanguageSupported(SciLanguage.MSIL));
            }
            finally
            {
                Started.Put(started);
                com.elrevia.tg.sci.SciModelAccess.setModel(startedJava);
            }
        }

        class Started : SciModelAccess
        {
            internal static void Put(SciModel model) { SetModel(model); }
        }
    }
}
