using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.SqlEdit;
using Xunit;

namespace Elrevia.Tests.P063
{
    public class FormFileTests
    {
        [Fact]
        public void TheSqlEditorMakesItsControlsFromItsFormFile()
        {
            var Form = new TSQLEditForm(null);
            try
            {
                // each control within the panel it is read within, the events wired to the form's methods
                Assert.Same(Form.TableListPanel, Form.TableList.Parent);
                Assert.Same(Form.MetaInfoPanel, Form.TableListPanel.Parent);
                Assert.Equal(TModalResult.mrOk, Form.OkButton.ModalResult);
                Assert.Equal("TableListClick", Form.TableList.get_OnClick().Method.Name);
                // the splitter's own OnCanResize, not the control's of the same name
                Assert.Equal("MetaInfoSQLSplitterCanResize", Form.MetaInfoSQLSplitter.get_OnCanResize().Method.Name);
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
