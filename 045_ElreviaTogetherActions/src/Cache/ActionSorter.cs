/*
 * Orders actions for display by comparing their action group priorities first and their own UI
 * descriptor priorities second, both read through the IActionContext given at construction.
 * Compare asks getPriorities for one number per action. For toolbars and the main menu, that
 * number comes from getCommonActionGroup, which walks each action's group chain up to the first
 * group name the two chains share and returns the groups just below it. A lower priority sorts
 * first, and a missing group counts as int.MaxValue - 1, so an action without a group sorts after
 * actions that have one.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Actions;

namespace Elrevia.Together.Actions.Cache
{
	internal class ActionSorter : IComparer
	{

		#region Fields.
		//===============
		private IActionContext actionContext;
		#endregion
		
		#region Construction.
		//=====================
		public ActionSorter(IActionContext context)
		{
			// The same context decides the use area and is passed to each GetUIDescriptor call for
			// the life of the sorter.
			this.actionContext = context;
		}
		#endregion
		
		#region IComparer Implementation.
		//=================================

		// IComparer implementation.
		public int Compare(object x, object y)
		{
			int c = 0;

			// Any exception, including one caused by a non-IAction argument that leaves action1 or
			// action2 null, is swallowed before c is set, so Compare returns 0 and such pairs
			// count as equal.
			try
			{
				IAction action1 = x as IAction;
				IAction action2 = y as IAction;
				int pr1 = 0;
				int pr2 = 0;

				// Compare with respect to ActionGroup Priority first.
				this.getPriorities(action1, action2, out pr1, out pr2);
				// Group priorities are equal when both groups are missing, when both are the same
				// group (for example two actions in one popup group), or when distinct groups
				// happen to share a priority.
				if(pr1 == pr2)
				{
					// Same ActionGroup Priority => compare with respect to Action Priority.
					int prAction1 = this.getActionPriority(action1);
					int prAction2 = this.getActionPriority(action2);
					if(prAction1 < prAction2)
					{
						c = -1;	// 1 before 2.
					}
					else if(prAction1 > prAction2)
					{
						c = 1;	// 1 after 2. 
					}
					else
					{
						c = 0;	// 1 equal 2.
					}
					return c;
				}
				
				//Different ActionGroup Priorities.
				if(pr1 < pr2)
				{
					c = -1; // 1 before 2.
				}
				else
				{
					c = 1; // 1 after 2.
				}

			}
			catch(System.Exception)
			{
			}

			return c;
		}

		#endregion

		#region Other Methods.
		//========================
		private int getActionPriority(IAction anAction)
		{
			int priority = 0;
		
			priority = anAction.GetUIDescriptor(this.actionContext).Priority;

				
			return priority;

		}

		private void getPriorities(IAction action1, IAction action2, 
			out int priority1, out int priority2)
		{
			IActionGroup actionGroup1 = null;
			IActionGroup actionGroup2 = null;
			IActionGroup[] actionGroups = null;

			// Toolbar and main menu areas compare the groups just below the
			// nearest shared ancestor. Popup menus compare only each action's own group, and any
			// other area leaves both groups null.
			switch(this.actionContext.UseArea)
			{
				case ActionUseArea.InDiagramToolBar:     // Same as below.
				case ActionUseArea.InModelViewToolBar:   // Same as below.
				case ActionUseArea.InMainMenu:
				{
					actionGroups = this.getCommonActionGroup(action1, action2);
					
					if(actionGroups.Length == 2)
					{
						actionGroup1 = actionGroups[0];
						actionGroup2 = actionGroups[1];
					}
					break;
				}
			
				case ActionUseArea.InDiagramContextMenu:
				case ActionUseArea.InModelViewContextMenu:
				{
					actionGroup1 = action1.GetUIDescriptor(this.actionContext).ActionGroup;
					actionGroup2 = action2.GetUIDescriptor(this.actionContext).ActionGroup;
					break;
				}
			
				default:
					break;
			} // End switch.

			// Example: a popup action whose descriptor has no group gets int.MaxValue - 1 and so
			// follows any group with a lower priority.
			priority1 = null != actionGroup1 ? actionGroup1.Priority : int.MaxValue - 1;
			priority2 = null != actionGroup2 ? actionGroup2.Priority : int.MaxValue - 1;
		} //End getPriorities.
		
		private IActionGroup[] getCommonActionGroup( IAction action1, IAction action2 )
		{
			// Both slots start null, so if either action is null the pair comes back empty and
			// getPriorities gives both the fallback priority.
			IActionGroup[] resultActionGroups = new IActionGroup[2];
		
			if( null != action1 && null != action2 )
			{
				ArrayList actionGroups1 = new ArrayList();
				ArrayList actionGroups2 = new ArrayList();

				// 1.
				IActionGroup currentGroup;
				// Each list runs from the action's own group at index 0 up to its root, following
				// ParentGroup.
				for( currentGroup = action1.GetUIDescriptor(this.actionContext).ActionGroup;
					null != currentGroup;
					currentGroup = currentGroup.ParentGroup )
				{
					actionGroups1.Add(currentGroup);
				}
			
				// 2.
				for( currentGroup = action2.GetUIDescriptor(this.actionContext).ActionGroup;
					null != currentGroup;
					currentGroup = currentGroup.ParentGroup)
				{
					actionGroups2.Add(currentGroup);
				}
			
				// 3.
				IActionGroup actionGroup1;
				IActionGroup actionGroup2;
				bool found = false;
				int i1 = 0,
					i2 = 0;
				// Finds the first group in action1's chain, nearest first, whose name matches any
				// group in action2's chain. After a break, i1 and i2 hold the match positions;
				// without a match, i1 ends at actionGroups1.Count. A null name on action2's side
				// never matches.
				for(i1 = 0; i1 < actionGroups1.Count; i1++)
				{
					actionGroup1 = actionGroups1[i1] as IActionGroup;
					for(i2 = 0; i2 < actionGroups2.Count; i2++)
					{
						actionGroup2 = actionGroups2[i2] as IActionGroup;
						if(null != actionGroup2.Name
							&& actionGroup2.Name.Equals(actionGroup1.Name))
						{
							found = true;
							break;
						}
					}
					if(found)
					{
						break;
					}
				} // for(;;)

				// 4.
				if(found) 
				{
					// Example: chains [A, P, R] and [B, P, R] match P at i1 = 1 and i2 = 1, so the
					// next branch returns A and B. A match at 0 and 0 means both actions sit in
					// the same group.
					if(i1 == 0 && i2 == 0)
					{
						resultActionGroups[0] = actionGroups1[0] as IActionGroup;
						resultActionGroups[1] = actionGroups2[0] as IActionGroup;
					}
					else if(i1 > 0 && i2 > 0)
					{
						resultActionGroups[0] = actionGroups1[i1 - 1] as IActionGroup;
						resultActionGroups[1] = actionGroups2[i2 - 1] as IActionGroup;
					}
					else
					{
						// Here one action's own group is the shared one, so that side gets null
						// and thus the fallback priority, which places that action after the
						// other.
						resultActionGroups[0] = (i1 > 0)? 
							actionGroups1[i1 - 1] as IActionGroup: null;
						resultActionGroups[1] = (i2 > 0)? 
							actionGroups2[i2 - 1] as IActionGroup: null;
					} // end else not ==0
				} // end if found
				else
				{
					// With no shared name, the two root groups are compared.
					resultActionGroups[0] = 
						(actionGroups1.Count > 0)? 
						actionGroups1[actionGroups1.Count - 1] 
						as IActionGroup: null;
					resultActionGroups[1] = (actionGroups2.Count > 0)? 
						actionGroups2[actionGroups2.Count - 1] 
						as IActionGroup: null;
				} // end else not found
			
			} //End if not null's.
			
			return resultActionGroups;		
		} //End method.
		#endregion

	} //End Class.
}
