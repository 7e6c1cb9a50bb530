namespace Elrevia.Vcl.Design.MtMisc
{
    // The unit's local records (no file held them; written from the procedures that share them by
    // reference): the owner a menu is cloned into, and the work menu saved as a template with its
    // description and the template manager.

    internal struct ComponentOwner
    {
        public System.ComponentModel.Component AOwner;
    }

    internal struct WorkMenuInfo
    {
        public Elrevia.Vcl.Menus.TMenuItem WorkMenu;
        public Elrevia.Vcl.Design.MenuTmpl.TMenuTemplateManager TemplateManager;
        public string Description;
    }
}
