using System;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using System.Collections;
using System.Collections.Generic;

namespace Elrevia.Together.Actions.Cache
{
    /// <summary>
    /// This is a utility class used to sort toolbar buttons and menu items. We
    /// sort actions based on the group they belongs to. Groups can be unnamed
    /// or named. If a group is unnamed it means that all actions that belongs
    /// to that group have no relative position between each other, hence they
    /// should appear in the place they were added to the registry.
    /// </summary>
    internal class HiearchicActionSorter 
    {
        /// <summary>
        /// Returns a plain list composed of the specified actions, sorted according to the
        /// groups they belong to, and the relative priorities within these groups.
        /// </summary>
        /// <param name="actions">the list of action to be sorted</param>
        /// <param name="context">the context of these actions</param>
        /// <returns>a sorted list of actions</returns>
        public static List<IAction> PlainSort( List<IAction> actions , IActionContext context ) 
        {
            // The result is flat: group nodes are expanded in place, so only actions remain, in
            // tree order.
            List<IAction> list = new List<IAction>();
          
            SortInternal(Sort(actions , context) , list );

            return list;
        }

        private static void SortInternal( ICollection col , List< IAction > list )
        {
            // Children come from a SortedList keyed by priority, so each level is visited lowest
            // priority first.
            foreach( Node node in col ) 
            {
                if( node is ActionNode ) 
                {
                    list.Add( ((ActionNode)node).Action );
                }
                else if( node is GroupNode ) 
                {
                    // Recursion into a subgroup places all of its actions before the next sibling
                    // of the group.
                    SortInternal( ((GroupNode)node).Children , list );
                }
            }
        }


        /// <summary>
        /// Sorts the specified actions according to their groups & group priorities;
        /// and then according to actions priority.
        /// </summary>
        /// <param name="actions">the list of action to be sorted.</param>
        /// <param name="context">the context in which this sorting is made; need it is to make sure
        /// that actions will tell their groups according to this context.
        /// </param>
        public static ICollection Sort ( List<IAction> actions , IActionContext context )
        {
            // The root holds the top-level groups; it has no group of its own, so its ID is null
            // and its priority is 0.
            GroupNode root = new GroupNode();
            // Groups are keyed by name, so two distinct group objects with the same name share one
            // node, and the first one seen fixes its parent and priority.
            Hashtable htGroups = new Hashtable();

            foreach( IAction action in actions ) 
            {
                // The descriptor is asked for with the same context as the menu, so an action may
                // land in a different group depending on that context.
                IActionUIDescriptor uiDescriptor = action.GetUIDescriptor( context );

                GroupNode group = uiDescriptor.ActionGroup == null ? root : GetGroupNode( uiDescriptor.ActionGroup , htGroups , root );

                // Actions with a group are placed under its group node; a descriptor with a null
                // ActionGroup places the action directly under the root.
                group.AddChildNode( new ActionNode( action , uiDescriptor.Priority ) );
            }
            return root.Children;
        }

        /// <summary>
        /// This method returns a group node either by creating it or fetching it from
        /// the given group hashtable.
        /// </summary>
        /// <param name="action">the group represented by this node; we need this to compute the name, priority etc.</param>
        /// <param name="groups">a hashtable holding groups</param>
        /// <param name="parentNode">the parent node; if the node does not exists in the hasable, this parameter will hold the parent of the newly created node.</param>
        /// <returns>the newly created node or the node retrieved from the hashtable.</returns>
        private static GroupNode GetGroupNode( IActionGroup action , Hashtable groups , GroupNode parentNode ) 
        {
            // A name already in the table returns the existing node, so a parent chain is built
            // only once per group name.
            object key = action.Name != null ? action.Name : action;
            GroupNode groupNode = groups[key] as GroupNode;

            if( groupNode == null ) 
            {
                groupNode = new GroupNode( action );

                IActionGroup parentGroup = action.ParentGroup;

                if( parentGroup == null ) 
                {
                    // A group with no parent goes straight under the root.
                    parentNode.AddChildNode( groupNode );
                }
                else 
                {
                    // Parents are resolved recursively before the child is attached, so a chain
                    // such as A > B > C creates A, then B, then C; a cycle in ParentGroup would
                    // recurse without end.
                    GroupNode parent = GetGroupNode ( parentGroup , groups , parentNode );
                    parent.AddChildNode(groupNode);
                }

                // The node is recorded only after its parents are linked, so the recursive calls
                // above never see it.
                groups[key] = groupNode;
            }
            return groupNode;
        }

        public abstract class Node 
        {
            private string m_strId;
            private int m_eiPriority;

            /// <summary>
            /// Creates a new tree node with the specified id.
            /// </summary>
            /// <param name="id">the id of the node</param>
            /// <param name="priority">the priority of the node</param>
            public Node( string id , int priority ) 
            {
                m_strId = id;
                m_eiPriority = priority;
            }

            /// <summary>
            /// Defines a unique ID for this node.
            /// </summary>
            public string ID
            {
                get
                {
                    return m_strId;
                }
            }

            /// <summary>
            /// Gets the priority of this node, that denotes how ordering is performed.
            /// </summary>
            public int Priority
            {
                get
                {
                    return m_eiPriority;
                }
            }
        }

        /// <summary>
        /// This class is used to represent an action node in the tree.
        /// </summary>
        public class ActionNode : Node 
        {
            private IAction m_action;

            /// <summary>
            /// Creates a new action node with the specified action.
            /// </summary>
            /// <param name="action">the action that will be stored in this node.</param>
            /// <param name="priority">the priority of the action.</param>
            public ActionNode( IAction action , int priority ) 
            : base ( action.Id , priority )
            {
                m_action = action;
            }

            /// <summary>
            /// Returns the action encapsulated by this node.
            /// </summary>
            public IAction Action 
            {
                get
                {
                    return m_action;
                }
            }

            /// <summary>
            /// Provides a default implementation of the Object.ToString inherited method.
            /// </summary>
            /// <returns>a string representation of this ActionNode.</returns>
            public override string ToString() 
            {
                return string.Format("[Action:{0},Priority:{1}]" , m_action.Id , Priority );
            }
        }

        /// <summary>
        /// This class defines a node in the action tree that holds a group.
        /// </summary>
        public class GroupNode : Node
        {
            private IActionGroup m_group;
            private SortedList m_htChildren = new SortedList();

            /// <summary>
            /// Creates a new group node with the specified group.
            /// </summary>
            /// <param name="group">the group that will be held by this node.</param>
            public GroupNode( IActionGroup group ) 
            : base ( group.Name , group.Priority )
            {
                m_group = group;
            }

            /// <summary>
            /// Creates an undefined group node; used internaly.
            /// </summary>
            internal GroupNode() 
            : base ( null , 0 )
            {
            }

            /// <summary>
            /// Adds a child node to this group node.
            /// </summary>
            /// <param name="node">the child node to add.</param>
            internal void AddChildNode( Node node ) 
            {
                // Equal priorities do not replace each other: the key is bumped until a free slot
                // is found. For example, three children with priority 10 get keys 10, 11 and 12 in
                // the order they were added, and a later child of priority 11 is then pushed to
                // 13.
                int nIndex = node.Priority;
                while( m_htChildren.ContainsKey( nIndex ) ) 
                {
                    DebugMonitor.Trace
                    (
                        this ,
                        "ACTION_ERROR" ,
                        string.Format( 
                                "Node {0} has the same priority as node {1}, trying to increment priority ",
                                node.ToString() , 
                                m_htChildren[nIndex].ToString() )
                    );

                    nIndex++;
                }

                // Keys are unique at this point, so Add cannot throw for a duplicate.
                m_htChildren.Add ( nIndex , node );
            }

            /// <summary>
            /// This method returns the values held by this node, ordered by priority. 
            /// The values can be of type ActionNode or GroupNode.
            /// </summary>
            public ICollection Children 
            {
                get
                {
                    // SortedList.Values are returned in ascending key order, which is the
                    // displayed order.
                    return m_htChildren.Values;
                }
            }

            /// <summary>
            /// Returns the action group encapsulated by this node.
            /// </summary>
            public IActionGroup Group 
            {
                get
                {
                    return m_group;
                }
            }

            /// <summary>
            /// Provides a default implementation of the Object.ToString inherited method.
            /// </summary>
            /// <returns>a string representation of this GroupNode.</returns>
            public override string ToString() 
            {
                return string.Format("[Group:{0},Priority:{1}]" , 
                    m_group != null ? m_group.Name : "<null>" , 
                    m_group != null ? m_group.Priority.ToString() : "<null>");
            }

        }
    }
}
