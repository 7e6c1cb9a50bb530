using System;
using System.Drawing;
using System.Collections;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Resources;


namespace Elrevia.Together.OpenAPI3.Actions.Utils
{
	/// <summary>
	/// Default implementation of <code>IActionUIDescriptorEx</code> interface. It is based on ResourceDescriptor
	/// that encapsulates resource for an action UI desctriptor.
	/// </summary>
	public class ActionUIDescriptor : IActionUIDescriptorEx, IActionUIDescriptor
	{
		/// <summary>
		/// This resolves a text or image lazily from a key, or uses the literal value, and caches
		/// the first non-null result.
		/// </summary>
		class ResourceDescriptor
		{
			private object key;
			private Together.OpenAPI3.Resources.IResProvider resProvider;
			private Type type;


			private object resource = null;

			internal ResourceDescriptor(object key, IResProvider resProvider, System.Type type)
			{
				this.key = key;
				this.resProvider = resProvider;
				this.type = type;
			}

			internal object getResource()
			{
				// A null result is not cached, so a missing resource is looked up again on every
				// call.
				if (resource == null)
				{
					// Without a provider, or with a key that is not a string, the key itself is
					// the resource. A literal Image or string therefore passes straight through.
					if (resProvider != null && key is string)
					{
						if (type == typeof(string))
						{
							resource = resProvider.GetString((string) key);
						}
						else if (type == typeof(Image))
						{
							resource = resProvider.GetBitmap((string) key);
						}
					}
					else
					{
						resource = key;
					}
				}
				return resource;
			}
		}

		/// <summary>
		/// This maps ActionUIResource to ResourceDescriptor. Clone shares this table, so a Set call
		/// on a clone also changes the original.
		/// </summary>
		private Hashtable resKeys = new Hashtable();

		private int priority;
		private int shortcut;
		private string groupName;
		private bool bChecked = false;
		private bool bVisible = true;
		private IActionGroup actionGroup;

		/// <summary>Instantiates an instance of the default action UI descriptor.</summary>
		public ActionUIDescriptor(string group, int priority, int shortcut)
		{
			groupName = group;
			this.priority = priority;
			this.shortcut = shortcut;
		}

		/// <summary>Instantiates an instance of the default action UI descriptor.</summary>
		public ActionUIDescriptor(string group, int priority)
			: this(group, priority, 0)
		{
		}

		/// <summary>
		/// Instantiates an instance of the default action UI descriptor based on action group
		/// as menu/toolbar seperator.
		/// </summary>
		/// <param name="group">action group to be encapsulated in the descriptor.</param>
		/// <param name="priority">priority within  aparent menu/toolbar of an action group.</param>
		public ActionUIDescriptor(IActionGroup group, int priority)
			: this(group, priority, 0)
		{
		}


		/// <summary>
		/// Instantiates an instance of the default action UI descriptor based on action group
		/// as menu/toolbar seperator.
		/// </summary>
		/// <param name="group">action group to be encapsulated in the descriptor.</param>
		/// <param name="priority">priority within  aparent menu/toolbar of an action group.</param>
		/// <param name="shortcut">shortcut key code, see the <code>System.Windows.Forms</code> package for the codes.</param>
		/// <seealso cref="System.Windows.Forms.Keys" />
		public ActionUIDescriptor(IActionGroup group, int priority, int shortcut)
		{
			actionGroup = group;
			this.priority = priority;
			this.shortcut = shortcut;
		}

		/// <summary>
		/// The parameterless constructor leaves the group name null and the priority and shortcut
		/// at 0.
		/// </summary>
		public ActionUIDescriptor()
		{
		}

		/// <returns>localized string or null if a localized string was not set.</returns>
		/// <param name="enKey">key which localized string should be returned</param>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor.SetUIResourceText(ActionUIResource, object, IResProvider)"></seealso>
		public string GetUIResourceText(ActionUIResource enKey)
		{
			// A missing key or a value of another type gives null.
			if (!(resKeys[enKey] is ResourceDescriptor descr))
				return null;
			// A resource that resolved to something other than a string also gives null.
			return descr.getResource() as string;
		}

		/// <summary>
		/// Specifies localized string for a particular localized string type.
		/// </summary>
		/// <param name="enKey">kind of a localized string.</param>
		/// <param name="textOrKey">Resource Key or literal string</param>
		/// <param name="resProvider">Resource Provider. Is required for Resource Keys.</param>
		public void SetUIResourceText(ActionUIResource enKey, object textOrKey, Together.OpenAPI3.Resources.IResProvider resProvider)
		{
			resKeys[enKey] = new ResourceDescriptor(textOrKey, resProvider, typeof(string));

		}

		// Image
		/// <summary>
		/// Gets localized images for a plugin action.
		/// </summary>
		/// <returns>bitmap value or null if bitmap was not set.</returns>
		///<param name="enKey">key which value is required.</param>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor.SetUIResourceImage(ActionUIResource, object, IResProvider)"></seealso>
		public Image GetUIResourceImage(ActionUIResource enKey)
		{
			if (!(resKeys[enKey] is ResourceDescriptor descr))
				return null;
			// This returns null when the key was registered as text, or when the bitmap could not
			// be loaded.
			return descr.getResource() as Image;
		}

		/// <summary>
		/// Sets localized images for a plugin action.
		/// </summary>
		/// <param name="enKey">key which value should be returned.</param>
		/// <param name="imageOrKey">image value or Resource Key</param>
		/// <param name="resProvider">Resource Provider. Is required for Resource Keys.</param>
		public void SetUIResourceImage(ActionUIResource enKey, object imageOrKey, Together.OpenAPI3.Resources.IResProvider resProvider)
		{
			resKeys[enKey] = new ResourceDescriptor(imageOrKey, resProvider, typeof(Image));

		}

		/// <summary>Retrieves the action group of the action.</summary>
		/// <value>Action group associated to an action.</value>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.IActionRegistry"></seealso>
		public IActionGroup ActionGroup
		{
			get
			{
				if (actionGroup == null)
				{
					// The lookup is cached only once it succeeds. A null result is retried on the
					// next access, and a missing registry service throws.
					actionGroup = ActionsAccess.ActionRegistry.GetGroup(groupName);
				}
				return actionGroup;
			}
		}

		/// <summary>
		/// Gets a value indicating the position of the action's item in the action menu. If two actions have the
		/// same priority with the same group together will try to place the items in a random order.
		/// </summary>
		public int Priority
		{
			get { return priority; }
		}

		/// <summary>
		/// Gets key code corresponding to the action's shortcut key. You should use the enum constants rather
		/// than their int value, for example, Keys.F5. They are based on Microsoft Keys enum.
		/// </summary>
		public int ShortcutCode
		{
			get { return shortcut; }
		}

		/// <summary>
		/// Gets a value indicating whether the action is checked (e.g. it will work until a condition is met and work
		/// automatically e.g. an action "zoom in" will continue to zoom until it not stopped by "cancel zooming" action).
		/// The actions that are checked (e.g. assigned a true value of the IsChecked property) while the action is used are
		/// shown in a pressed state - if the action is used in a menu it has a check mark on the action's item, if the action 
		/// is used as a bar button -  a button is shown in pressed mode.
		/// </summary>
		public bool Checked
		{
			get { return bChecked; }
		}

		/// <summary>
		/// Gets a value indicating whether the action UI should be visible. It means that a shortcut key or menu
		/// shortcut will be works, however the action's button or menu item will be hidden.
		/// </summary>
		public bool Visible
		{
			get { return bVisible; }
		}

		/// <summary>
		/// Creates a copy of an action UI descriptor with all data members shared. You must change the data that
		/// needs to be changed through calling an appropriate Set* method.
		/// </summary>
		/// <returns>Copy of the IActionUIDescriptor.</returns>
		public IActionUIDescriptorEx Clone()
		{
			ActionUIDescriptor ret;
			// The group is resolved through the registry first, so the clone holds the group
			// object when one exists and otherwise keeps only the name.
			if (ActionGroup == null)
			{
				ret = new ActionUIDescriptor(groupName, priority, shortcut);
			}
			else
			{
				ret = new ActionUIDescriptor(actionGroup, priority, shortcut);
			}
			// The resource table is shared and not copied, so both descriptors see later resource
			// changes. The checked and visible flags are not copied and start at their defaults.
			ret.resKeys = resKeys;
			return ret;
		}

		/// <summary>Assigns a priority to the action.</summary>
		/// <param name="priority">value of a priority for the action.</param>
		public void SetPriority(int priority)
		{
			this.priority = priority;
		}

		/// <summary>Assigns/unassigns "checked" state for the action.</summary>
		/// <param name="flag">value of "checked" state for the action.</param>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor.Checked"></seealso>
		public void SetChecked(bool flag)
		{
			this.bChecked = flag;
		}

		/// <summary>Assigns/unassigns "visible" state for the action.</summary>
		/// <param name="flag">value of "visible" state for the action.</param>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor.Visible"></seealso>
		public void SetVisibility(bool flag)
		{
			this.bVisible = flag;
		}

		/// <summary>Sets an action group name of the action.</summary>
		/// <param name="group">action group name.</param>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.IActionRegistry"></seealso>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.IActionGroup">Elrevia.Together.OpenAPI3.Actions.IActionGroup</seealso>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor.ActionGroup"></seealso>
		public void SetActionGroup(string group)
		{
			groupName = group;
			// The cached group is cleared so that the next ActionGroup read looks up the new name.
			actionGroup = null;
		}

		/// <summary>Sets the shortcut code for the action.</summary>
		/// <param name="code">new key code for the action.</param>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor.ShortcutCode" />
		public void SetShortcutCode(int code)
		{
			shortcut = code;
		}
	}
}
