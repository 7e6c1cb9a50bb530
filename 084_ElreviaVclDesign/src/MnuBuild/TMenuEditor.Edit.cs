namespace Elrevia.Vcl.Design.MnuBuild
{
    // The menu editor's and the Items property editor's Edit (no file held them: the verb
    // "Menu Designer..." called Edit, whose default runs the verb again): they open the builder.
    public partial class TMenuEditor
    {
        public override void Edit()
        {
            TMenuBuilder.ShowMenu(((Elrevia.Vcl.Menus.TMenu)GetComponent()).Items, GetDesigner());
        }
    }

    public partial class TMenuItemProperty
    {
        public override void Edit()
        {
            TMenuBuilder.ShowMenu((Elrevia.Vcl.Menus.TMenuItem)GetObjValue(), Designer);
        }
    }
}
