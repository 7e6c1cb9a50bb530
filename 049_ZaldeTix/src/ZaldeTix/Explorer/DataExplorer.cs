/*
 * Exposes a data explorer control and its tree-view context menu to a COM host through index-based
 * menu calls. GetDataExplorerControl creates the control that the menu calls read from.
 * GetMenuCommandCount rebuilds a flat list of menu items. GetMenuCommand and ExecuteMenuCommand
 * then index into that list, so the count call has to come first whenever the menu may have
 * changed.
 */
using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Studio.Interop;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace ZaldeTix.Explorer
{
    [ComVisible(true), Guid("2D1A6F53-0F78-461F-99C5-D5DA6EB14E81"), ClassInterface(ClassInterfaceType.None)]
    public class DataExplorer : IDataExplorer
    {
        /// <summary>
        /// Set by GetDataExplorerControl and cleared by DisposeDataExplorerControl;
        /// FlattenContextMenu reads it, so counting menu commands needs a live control.
        /// </summary>
        private ZaldeTix.Explorer.DataExplorerControl m_de = null;
        /// <summary>
        /// Flat list of MenuItem objects, refilled on every count; the indexes the host passes in
        /// refer to positions in this list.
        /// </summary>
        ArrayList contextMenuItems;

        public DataExplorer()
            : base()
        {
            contextMenuItems = new ArrayList();
        }

        #region IDataExplorer Members

        IInteropWindow IDataExplorer.GetDataExplorerControl()
        {
            m_de = new DataExplorerControl();
            return new InteropWindow(m_de, true);
            
        }

        void IDataExplorer.DisposeDataExplorerControl()
        {
            m_de.Dispose();
            m_de = null;
       
        }

        #endregion


        /// <summary>
        /// Gets the command at the specified index
        /// </summary>
        public IInteropMenuCommand GetMenuCommand(int index)
        {
            if (null != contextMenuItems && contextMenuItems.Count > index)
            {
                // A command with no handler or ID, carrying only the item's enabled and visible
                // state plus its text for the host.
                MenuCommand c = new MenuCommand(null, null);
                c.Enabled = ((MenuItem)contextMenuItems[index]).Enabled;
                c.Visible = ((MenuItem)contextMenuItems[index]).Visible;
                c.Supported = true;
                return new InteropMenuCommand(c, ((MenuItem)contextMenuItems[index]).Text);
            }
            return null;
        }

        /// <summary>
        /// Execute the Menu command with the specified index
        /// </summary>
        /// <param name="index"></param>
        public void ExecuteMenuCommand(int index)
        {
            if (null != contextMenuItems && contextMenuItems.Count > index)
            {
                ((MenuItem)contextMenuItems[index]).PerformClick();
            }

        }

        /// <summary>
        /// Gets the menu command count
        /// </summary>
        /// <returns></returns>
        public int GetMenuCommandCount()
        {
            if (contextMenuItems != null)
            {
               FlattenContextMenu();
               return contextMenuItems.Count;
            }
            return -1;
        }


        /// <summary>
        /// When we flatten for sub menu's we need to recalculate every time the commands are counted. 
        /// </summary>
        private void FlattenContextMenu()
        { 
           // Submenus are flattened one level: a top item with children is replaced by its direct
           // children, so [Refresh, New{Table, View}] becomes [Refresh, Table, View], count 3;
           // deeper children are not expanded.
           contextMenuItems.Clear();
           ContextMenu cm = m_de.currentTreeViewContextMenu();
           bool valid = cm != null && cm.MenuItems.Count > 0 ? true : false;
            if (valid)
            {
                foreach (MenuItem mi in cm.MenuItems)
                {
                   if (mi.MenuItems.Count > 0)
                   {
                       foreach (MenuItem innerItem in mi.MenuItems)
                       {
                           contextMenuItems.Add(innerItem);
                       }
                   }
                   else
                      contextMenuItems.Add(mi);
                }
            }
        }
    }
}
