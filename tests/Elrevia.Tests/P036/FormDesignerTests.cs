using IdeHost;
using Xunit;

namespace Elrevia.Tests.P036
{
    /// <summary>The form designer's entry, as the core calls it at its start.</summary>
    public class FormDesignerTests
    {
        [Fact]
        public void TheFormDesignersEntryRegistersTFormSoThatFormFilesFindItByName()
        {
            Jobs036.RegisterVclEditors();
            Assert.Equal("TForm", Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.Classes.Unit.GetClass("TForm")));
            Assert.Equal("TForm", Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Vcl.Classes.Unit.FindClass("TForm")));
        }
    }
}
