/*
 * Holds the buttons of one toolbar built for a use area, and runs their actions when clicked. Both
 * the ToolBar click event and the ToolStrip item-clicked event lead into one handler, which
 * matches the clicked item's Tag against each action Id. Clicks and RefreshActionsState each build
 * a new context from the stored use area rather than reusing the build context, so enablement
 * follows the current state.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Toolbar;

namespace Elrevia.Together.Actions.Toolbar
{
    internal class ActionToolbar : IActionToolbar
    {
        /// <summary>
        /// Buttons in the order the builder added them; the refresh and the click lookup both walk
        /// them in this order.
        /// </summary>
        ArrayList m_arToolbarButtons = new ArrayList();

        OnRefreshActionsStateHandler m_eventOnRefreshActionsState;

        /// <summary>
        /// The only part of the build context the toolbar keeps; every later context is rebuilt
        /// from it.
        /// </summary>
        ActionUseArea m_enUseArea;

        public ActionToolbar( ActionUseArea useArea )
        {
            m_enUseArea = useArea;
        }

        public int Count
        {
            get
            {
                return m_arToolbarButtons.Count;
            }
        }

        public IActionToolbarItem this [ int index ]
        {
            get
            {
                return m_arToolbarButtons[ index ] as IActionToolbarItem;
            }
        }

        public event OnRefreshActionsStateHandler OnRefreshActionsState
        {
            // Synchronized makes both accessors lock on the toolbar instance, so concurrent
            // subscribe and unsubscribe calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_eventOnRefreshActionsState += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_eventOnRefreshActionsState -= value;
            }
        }

        public void RefreshActionsState()
        {
            // With no subscriber, nothing is computed.
            if ( m_eventOnRefreshActionsState != null )
            {
                // One context serves all buttons; for a toolbar with three buttons, subscribers
                // are raised three times, once per action with its CanApply result.
                IActionContext objContext = ActionsAccess.ContextCreator.CreateContext( m_enUseArea );

                int nMaximum = m_arToolbarButtons.Count;
                for ( int nIndex = 0 ; nIndex < nMaximum ; nIndex++ )
                {
                    IAction actAction = ((IActionToolbarItem)m_arToolbarButtons [ nIndex ]).Action;
                    bool bIsEnabled = actAction.CanApply ( objContext );
                    m_eventOnRefreshActionsState ( this , actAction , bIsEnabled );
                }
            }
        }

        internal void AddToolbarButton(IActionToolbarItem begin)
        {
            m_arToolbarButtons.Add(begin);
        }


        /// <summary>
        /// Returns an event handler attached with this toolbar; note that an ActionToolbar
        /// uses a single event handler for every button.
        /// </summary>
        public ToolBarButtonClickEventHandler ToolBarButtonClickEventHandler
        {
            get
            {
                return new ToolBarButtonClickEventHandler( handleButtonClick );
            }
        }

        /// <summary>
        /// Returns an event handler attached with this toolbar; note that an ActionToolbar
        /// uses a single event handler for every button.
        /// </summary>
        public ToolStripItemClickedEventHandler ToolStripItemClickedEventHandler
        {
            get
            {
                return new ToolStripItemClickedEventHandler(handleButtonClick);
            }
        }

        private void handleButtonClick( object sender , ToolBarButtonClickEventArgs evt )
        {
            // The cast to EventArgs selects the general overload below instead of calling this
            // same method again.
            handleButtonClick(sender, (System.EventArgs)evt);
        }

        private void handleButtonClick(object sender, ToolStripItemClickedEventArgs evt)
        {
            // The same cast as above, to reach the shared handler.
            handleButtonClick( sender, (System.EventArgs) evt);
        }

        private void handleButtonClick(object sender, System.EventArgs evt)
        {
            string strClickedItemTag;

            if (evt is ToolBarButtonClickEventArgs )
            {
                ToolBarButtonClickEventArgs clickedArgs = evt as ToolBarButtonClickEventArgs;
                // The Tag is expected to be a string holding the action Id; the cast throws for a
                // Tag of any other type.
                strClickedItemTag = (string)clickedArgs.Button.Tag;
            }
            else if (evt is ToolStripItemClickedEventArgs)
            {
                ToolStripItemClickedEventArgs clickedArgs = evt as ToolStripItemClickedEventArgs;
                strClickedItemTag = (string) clickedArgs.ClickedItem.Tag;
            }
            else 
            {
                // Other event argument types are ignored.
                return;
            }
            int nMaximum = m_arToolbarButtons.Count;
            // Built at click time, so CanApply and the action see the state at the moment of the
            // click.
            IActionContext objContext = ActionsAccess.ContextCreator.CreateContext( m_enUseArea );
            for ( int nCounter = 0 ; nCounter < nMaximum ; nCounter++ )
            {
                IAction objAction = ((IActionToolbarItem)m_arToolbarButtons [ nCounter ]).Action;
                // The first button whose action Id equals the Tag wins; later buttons with the
                // same Id are never reached.
                if ( strClickedItemTag.Equals(objAction.Id) ) 
                {
                    if(!objAction.CanApply(objContext)) 
                    {
                        // A matching action that cannot apply ends the search without running
                        // anything.
                        break;
                    }
                    ActionsUtil.ExecuteUndoableAction ( objAction , objContext );
                    return;
                }               
            }
        }
    }
}
