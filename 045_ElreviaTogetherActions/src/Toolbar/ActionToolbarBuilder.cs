/*
 * Turns a context's actions into an ActionToolbar with one button per visible action, in set
 * order; a null action set yields an empty toolbar.
 */
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Toolbar;

namespace Elrevia.Together.Actions.Toolbar
{
    internal class ActionToolbarBuilder : IActionToolbarBuilder
    {
        public ActionToolbarBuilder()
        {
        }

        public IActionToolbar BuildToolbar
        ( 
            IActionSet actions , 
            IActionContext context 
        )
        {
            // The toolbar keeps only the context's use area, for later refreshes and clicks.
            ActionToolbar objActionToolbar = new ActionToolbar ( context.UseArea ) ;

            if( actions != null )
            {
                for ( int i = 0 ; i < actions.Count ; i++ )
                {
                    IAction objAction = actions[ i ];
                    // Visibility is checked once here, so actions that become visible later need a
                    // rebuilt toolbar.
                    if( objAction.GetUIDescriptor( context ).Visible ) 
                    {
                        objActionToolbar.AddToolbarButton
                        ( 
                            new ActionToolbarItem ( objAction , context ) 
                        );
                    }
                }
            }

            return objActionToolbar;
        }

        public IActionToolbar BuildToolbar( IActionContext context )
        {
            IActionSet list = ActionsAccess.ActionRegistry.GetActions ( context );

            return BuildToolbar ( list , context );
        }
    
    }
}
