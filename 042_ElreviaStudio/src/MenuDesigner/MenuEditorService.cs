/*
 * Shows a menu designer site over the designer host's root control for the one menu being edited,
 * and removes that site when another menu replaces it. SetMenu is the only place that creates a
 * site, and it calls Dispose first to release the previous one. The other members only read the
 * current menu or site, or pass a selection on to it.
 */
namespace Elrevia.Studio.MenuDesigner
{
    using System;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// The design surface's menu editor: it shows the menu designer site for the menu being
    /// edited, over the root control of the designer.
    /// </summary>
    public class MenuEditorService : IMenuEditorService, IDisposable
    {
        private IDesignerHost designerHost;
        private MenuDesignerSite site;
        private Menu menu;

        public MenuEditorService(IDesignerHost designerHost)
        {
            this.designerHost = designerHost;
        }

        Menu IMenuEditorService.GetMenu()
        {
            return menu;
        }

        bool IMenuEditorService.IsActive()
        {
            return site != null && site.Visible;
        }

        void IMenuEditorService.SetMenu(Menu menu)
        {
            // Setting the same menu again keeps the existing site instead of rebuilding it.
            if (menu == this.menu)
                return;
            // Releases the old site and clears the menu before the new menu is taken, so passing
            // null simply closes the editor.
            Dispose();
            this.menu = menu;
            if (menu != null)
            {
                // The root component is passed as null when it isn't a Control; a null site from
                // the factory leaves the editor inactive.
                site = DesignerSiteFactory.CreateInstance(designerHost.RootComponent as Control, designerHost, menu);
                if (site != null)
                    site.Show(0, 0);
            }
        }

        void IMenuEditorService.SetSelection(MenuItem item)
        {
            if (site != null)
                site.Select(item);
        }

        bool IMenuEditorService.MessageFilter(ref Message m)
        {
            // No message is ever intercepted; all messages go on to normal handling.
            return false;
        }

        public void Dispose()
        {
            if (site != null)
            {
                // The site is hidden, then disposed, then dropped, so IsActive returns false
                // afterwards.
                site.Visible = false;
                ((IDisposable)site).Dispose();
                site = null;
            }
            menu = null;
        }
    }
}
