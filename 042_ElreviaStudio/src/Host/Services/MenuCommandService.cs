/*
 * Sends designer context-menu requests to an IElreviaPopupMenuService taken from the host's
 * services; when no such service is registered, the request is dropped and no menu appears.
 */
using System.ComponentModel.Design;

namespace Elrevia.Studio.Host.Services {
    public class MenuCommandService : System.ComponentModel.Design.MenuCommandService {

        public MenuCommandService(IDesignerHost host) : base(host) {
        }

        public override void ShowContextMenu(CommandID menuID, int x, int y) {
            IElreviaPopupMenuService popupMenuService =  (IElreviaPopupMenuService)GetService(typeof(IElreviaPopupMenuService));
            if (popupMenuService != null) {
                popupMenuService.ShowContextMenu(menuID, x, y);
            }
        }
    } // MenuCommandService
} // Elrevia.Studio.Host.Services
