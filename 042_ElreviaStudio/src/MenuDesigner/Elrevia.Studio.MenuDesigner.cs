/*
 * Declares a menu designer that works on DesignerItem entries. It exposes the items and the parent
 * item of the level being edited, the selected item, and a way to open a sub-menu designer for one
 * item. A separate enum chooses between horizontal and vertical layout.
 */
namespace Elrevia.Studio.MenuDesigner
{
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [ComVisible(false)]
    public enum ComponentState
    {
        csDesigning = 1,
        /// <summary>
        /// This value is zero, so a default ComponentState is csLoading, not csDesigning.
        /// </summary>
        csLoading = 0
    }

    [ComVisible(false)]
    public interface IMenuDesigner
    {
        void Commit(DesignerItem Item);
        void Refresh();
        void Redraw();
        void Show(int X, int Y);
        void ShowSubMenuDesigner(DesignerItem Item);

        bool Mark { get; set; }

        DesignerItem SelectedItem { get; set; }
        
        System.Windows.Forms.Menu Menu { get; set; }
        System.Windows.Forms.Control ContainerControl { get; set; }
        System.ComponentModel.Design.IDesignerHost DesignerHost { get; }
        
        DesignerItemList Items { get; }
        
        DesignerItem ParentItem { get; }

        bool Visible { get; set; }
    }
    [ComVisible(false)]
    internal enum Layout
    {
        mlHorizontal,
        mlVertical
    }
}
