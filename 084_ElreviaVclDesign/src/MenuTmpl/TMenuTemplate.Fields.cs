using System.ComponentModel;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.MenuTmpl
{
    /// <summary>
    /// The template's and the manager's fields and class reference instances (no file held them;
    /// written from their methods): a template keeps its description, its one menu item and, while
    /// a template is read, the components read; the manager its modified mark.
    /// </summary>
    public partial class TMenuTemplate
    {
        internal string FDescription;
        internal Elrevia.Vcl.Menus.TMenuItem FItem;
        internal TList FComponents;

        /// <summary>
        /// The first read's name handling: a component read under a name its new owner already
        /// holds takes that name with the lowest free number, so a pasted template keeps the
        /// owner's names unique.
        /// </summary>
        internal void HandleSetName(TReader Reader, Component Component, ref string Name)
        {
            Component Owner = Reader.Owner;
            if (Owner == null || string.IsNullOrEmpty(Name) || TComponentHelper.FindComponent(Owner, Name) == null)
                return;
            string Base = Name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            int Number = 1;
            while (TComponentHelper.FindComponent(Owner, Base + Number) != null)
                Number++;
            Name = Base + Number;
        }

        public partial class MenuTemplateClass
        {
            public static MenuTemplateClass InstanceClass;
        }
    }

    public partial class TMenuTemplateManager
    {
        internal bool modifiedFlag;
        protected internal bool Disposed_;

        public partial class MetaClass
        {
            public static MetaClass classInstance;
        }
    }
}
