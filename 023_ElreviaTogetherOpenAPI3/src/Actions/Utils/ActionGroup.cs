namespace Elrevia.Together.OpenAPI3.Actions.Utils
{
	/// <summary>Standard implementation of the IActionGroup interface.</summary>
	public class ActionGroup : IActionGroup
	{
		/// <summary>
		/// This is kept only as a name. The parent group is looked up in the registry each time
		/// ParentGroup is read.
		/// </summary>
		private string groupName;
		private int priority;
		private bool isSubmenu;
		private string caption;
		private string parent;

		/// <summary>
		/// Constructs an instance of the <code>ActionGroup</code> class.
		/// </summary>
		/// <param name="name">
		/// Name of the group to be created. This is a unique name of a group. Within the action menu (if the group
		/// corresponds to a menu), representing this action group as a submenu.
		/// </param>
		/// <param name="priority">
		/// Priority of the of the action within its group. All actions with lower priority appear above actions
		/// with higher priority.
		/// </param>
		/// <param name="isSubmenu">
		/// Specifies whether the action group is placed "as is" in the parent menu or it is be represented as a submenu.
		/// </param>
		/// <param name="caption">Caption string to be shown if the group is represented as submenu.</param>
		/// <param name="parentGroup">Name of the parent group within a menu.</param>
		public ActionGroup(string name, int priority, bool isSubmenu, string caption, string parentGroup)
		{
			groupName = name;
			this.priority = priority;
			this.isSubmenu = isSubmenu;
			this.caption = caption;
			// This stores the name of the parent group and not the group object, so the lookup can
			// happen after all groups are registered.
			parent = parentGroup;
		}

		/// <summary>Constructs an instance of the <code>ActionGroup</code> class.</summary>
		/// <param name="name">
		/// Name of the group to be created. This is a unique name of a group. Within the action menu (if the group
		/// corresponds to a menu), representing this action group as a submenu.
		/// </param>
		/// <param name="priority">
		/// Specifies priority of the group in the as a parent submenu - i.e. a group displays actions that corresponds
		/// to subitems of menu's item with a given priority (since an item could be represented as a submenu).
		/// </param>
		public ActionGroup(string name, int priority)
			: this(name, priority, false, null, null)
		{
		}

		/// <summary>Constructs an instance of the <code>ActionGroup</code> class.</summary>
		/// <param name="name">
		/// Name of the group to be created. This is a unique name of a group. Within the action menu (if the group
		/// corresponds to a menu), representing this action group as a submenu.
		/// </param>
		/// <param name="priority">
		/// Specifies priority of the group in the as a parent submenu - i.e. a group displays actions that corresponds
		/// to subitems of menu's item with a given priority (since an item could be represented as a submenu).
		/// </param>
		/// <param name="parentGroup">Name of the parent group within a menu.</param>
		public ActionGroup(string name, int priority, string parentGroup)
			: this(name, priority, false, null, parentGroup)
		{
		}

		/// <summary>Constructs an instance of the <code>ActionGroup</code> class.</summary>
		/// <param name="name">
		/// Name of the group to be created. This is a unique name of a group. Within the action menu (if the group
		/// corresponds to a menu), representing this action group as a submenu.
		/// </param>
		/// <param name="priority">
		/// Specifies priority of the group in the as a parent submenu - i.e. a group displays actions that corresponds
		/// to subitems of menu's item with a given priority (since an item could be represented as a submenu).
		/// </param>
		/// <param name="isSubmenu">
		/// Specifies whether the action group is placed "as is" in the parent menu or it is be represented as a submenu.
		/// </param>
		/// <param name="caption">
		/// Caption string to be shown if the group is represented as submenu.
		/// </param>
		public ActionGroup(string name, int priority, bool isSubmenu, string caption)
			: this(name, priority, isSubmenu, caption, null)
		{
		}

		/// <summary>
		/// Name of the group. This is a unique name of a group. Within the action menu (if the group
		/// corresponds to a menu), representing this action group as a submenu.
		/// </summary>
		public string Name
		{
			get { return groupName; }
		}

		///<summary>
		/// Specifies priority of the group in the as a parent submenu - i.e. a group displays actions that corresponds
		/// to subitems of menu's item with a given priority (since an item could be represented as a submenu).
		/// </summary>
		public int Priority
		{
			get { return priority; }
		}

		/// <summary>Indicates whether an action group is deployed as a submenu.</summary>
		public bool IsSubmenu
		{
			get { return isSubmenu; }
		}

		/// <summary>
		/// Caption string to be shown if the group is represented as submenu.
		/// </summary>
		public string Caption
		{
			get { return caption; }
		}

		//<summary>Gets the parent group to which all actions of the current action group are belong.</summary>
		public IActionGroup ParentGroup
		{
			get
			{
				IActionGroup parentGroup = null;
				if (parent != null)
				{
					// There is no caching. If the registry service is missing, ActionRegistry
					// returns null and this call throws.
					parentGroup = ActionsAccess.ActionRegistry.GetGroup(parent);
				}
				return parentGroup;
			}
		}
	}
}
