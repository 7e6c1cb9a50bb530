/*
 * Describes one toolbar button by pairing an action with the context it was built for.
 */
using System.Drawing;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Toolbar;

namespace Elrevia.Together.Actions.Toolbar
{
    internal class ActionToolbarItem : IActionToolbarItem
    {
        IAction m_action;
        /// <summary>
        /// The build context, reused for every descriptor lookup; clicks use a new context built by
        /// the toolbar instead.
        /// </summary>
        IActionContext m_context;

        public ActionToolbarItem 
        ( 
            IAction action , 
            IActionContext context
        )
        {
            m_action = action;
            m_context = context;
        }

        public string Tooltip
        {
            get
            {
                // Each property asks the action for a fresh descriptor on every read, so hint,
                // text and small image follow the descriptor for this context.
                return m_action.GetUIDescriptor( m_context ).GetUIResourceText( ActionUIResource.Hint );
            }
        }

        public string ButtonText
        {
            get
            {
                return m_action.GetUIDescriptor( m_context ).GetUIResourceText( ActionUIResource.ButtonText );
            }
        }

        public System.Drawing.Image Icon
        {
            get
            {
                return m_action.GetUIDescriptor( m_context ).GetUIResourceImage( ActionUIResource.SmallImage );
            }
        }

        public IAction Action
        {
            get
            {
                return m_action;
            }
        }
     }
}
