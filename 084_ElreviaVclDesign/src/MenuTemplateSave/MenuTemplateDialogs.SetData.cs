// The template dialogs' SetData (no file held it; written from the template unit's calls and each
// dialog's GetData): the selection box lists the manager's templates by description, each with
// its template as the item's object; the save dialog also shows the description proposed.
using Elrevia.Vcl.Design.MenuTmpl;

namespace Elrevia.Vcl.Design.MenuTemplateDefault
{
    public partial class TMenuTemplateDefaultDialog
    {
        public void SetData(TMenuTemplateManager TemplateManager)
        {
            Elrevia.Vcl.Design.MenuTemplateSave.TMenuTemplateSaveDialog.ListTemplates(SelectionBox, TemplateManager);
        }
    }
}

namespace Elrevia.Vcl.Design.MenuTemplateImport
{
    public partial class TMenuTemplateImportDialog
    {
        public void SetData(TMenuTemplateManager TemplateManager)
        {
            Elrevia.Vcl.Design.MenuTemplateSave.TMenuTemplateSaveDialog.ListTemplates(SelectionBox, TemplateManager);
        }
    }
}

namespace Elrevia.Vcl.Design.MenuTemplateSave
{
    public partial class TMenuTemplateSaveDialog
    {
        public void SetData(TMenuTemplateManager TemplateManager, string ADescription)
        {
            ListTemplates(SelectionBox, TemplateManager);
            Description.Text = ADescription;
        }

        internal static void ListTemplates(Elrevia.Vcl.StdCtrls.TListBox Box, TMenuTemplateManager TemplateManager)
        {
            Box.Items.Clear();
            for (int I = 0; I < TemplateManager.TemplatesSize; I++)
                Box.Items.AddObject(TemplateManager[I].Description, TemplateManager[I]);
        }
    }
}
