/*
 * A property editor whose displayed text depends only on whether the menu item has children. It
 * shows SPictureMenu when Count is nonzero and SPictureNone when the item has none. GetAttributes
 * returns the fixed flag value 4 whatever the item holds.
 */
namespace Elrevia.Vcl.Design.MnuBuild
{
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Menus;

    public partial class TMenuItemProperty : TPropertyEditor
    {
        public TMenuItemProperty([In] IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount)
        {
        }

        public override string GetValue()
        {
            // The cast assumes the property value is a TMenuItem; any other object makes the cast
            // throw.
            if (((TMenuItem) GetObjValue()).Count != 0)
            {
                return Elrevia.Vcl.Design.MnuConst.Unit.SPictureMenu;
            }

            return Elrevia.Vcl.Design.MnuConst.Unit.SPictureNone;
        }

        public override TPropertyAttributes GetAttributes()
        {
            return (TPropertyAttributes) 4;
        }
    }
}
