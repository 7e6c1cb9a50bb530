using System.Runtime.Serialization;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>The form a splitter hooks its Escape key on: a control outside any form has none, and that is an error.</summary>
    public class ParentFormTests
    {
        [Fact]
        public void AControlWithoutAFormHasNoValidParentForm()
        {
            TControl Control = (TControl)FormatterServices.GetUninitializedObject(typeof(TControl));
            Assert.Null(Elrevia.Vcl.Forms.Unit.GetParentForm(Control, true));
            Assert.ThrowsAny<EInvalidOperation>(() => Elrevia.Vcl.Forms.Unit.ValidParentForm(Control, true));
        }
    }
}
