/*
 * Holds the ordered items of one menu level, filled by ActionMenuBuilder through AddMenuItem;
 * Count and the indexer read items back in insertion order, separators and submenus included.
 */
using System.Collections;
using Elrevia.Together.OpenAPI3.Actions.Menu;

namespace Elrevia.Together.Actions.Menu
{
    internal class ActionMenu : IActionMenu
    {
        ArrayList m_arMenuItems = new ArrayList();

        public ActionMenu()
        {
        }

        public int Count
        {
            get
            {
                return m_arMenuItems.Count;
            }
        }

        public IActionMenuItem this[int nIndex]
        {
            get
            {
                return m_arMenuItems[nIndex] as IActionMenuItem ;
            }
        }

        internal void AddMenuItem(IActionMenuItem begin)
        {
            m_arMenuItems.Add(begin);
        }
    }
}
