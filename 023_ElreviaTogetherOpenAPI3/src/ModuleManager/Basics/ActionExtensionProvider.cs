using System;
using System.Collections;
using System.Reflection;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>
	/// Implementation of the IActionExtensionProvider interface.<br/>
	/// Provides some utility methods that allow the user to add new actions,
	/// action infos and action groups to this provider.
	/// </summary>
	public class ActionExtensionProvider : ExtensionProvider, IActionExtensionProvider
	
	{
		#region private members

		/// <summary>
		/// list of actions
		/// </summary>
		private IList actions = new ArrayList();

		/// <summary>
		/// list of action infos
		/// </summary>
		private IList actionInfos = new ArrayList();

		/// <summary>
		/// list of action groups
		/// </summary>
		private IList actionGroups = new ArrayList();

		#endregion

		#region constructors

		/// <summary>
		/// ctor<br/>
		/// Create a new instance of the action extension provider.
		/// </summary>
		/// <param name="groupName">name for the extension group to which this action extension provider
		/// will be a part of</param>
		/// <tocexclude/>
		public ActionExtensionProvider(string groupName) : base("Module.ExtType.Action", groupName)
		{
		}

		#endregion

		#region IActionExtensionProvider Members

		/// <summary>
		/// Returns an array of IActions
		/// </summary>
		public IAction[] Actions
		{
			// Each read builds a new array from the list, so callers can change the result without
			// touching the provider. With nothing added, the result is an empty array, not null.
			get
			{
				// CopyTo throws if an added element is not an IAction. AddAction only accepts
				// IAction, so this holds unless a null was added, which copies as null.
				IAction[] actions = new IAction[this.actions.Count];
				this.actions.CopyTo(actions,0);
				return actions;
			}
		}

		/// <summary>
		/// Returns an array of IActionInfos
		/// </summary>
		public IActionInfo[] ActionInfos
		{
			// Like Actions, this returns a fresh copy, which is empty when nothing was added.
			get
			{
				IActionInfo[] actionInfos = new IActionInfo[this.actionInfos.Count];
				this.actionInfos.CopyTo(actionInfos,0);
				return actionInfos;
			}
		}

		/// <summary>
		/// Returns an array of IActionGroups
		/// </summary>
		public IActionGroup[] ActionGroups
		{
			// Like Actions, this returns a fresh copy, which is empty when nothing was added.
			get
			{
				IActionGroup[] actionGroups = new IActionGroup[this.actionGroups.Count];
				this.actionGroups.CopyTo(actionGroups,0);
				return actionGroups;
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Adds the specified action to this extension provider.
		/// </summary>
		/// <param name="action">the action object that should be added to this extension provider</param>
		protected void AddAction(IAction action)
		{
			// Duplicates and nulls are kept as given, in insertion order. The provider never
			// checks identity.
			this.actions.Add(action);
		}

		/// <summary>
		/// Adds the specified action info to this extension provider.
		/// </summary>
		/// <param name="actionInfo">the <see cref="IActionInfo"/> to add</param>
		protected void AddActionInfo(IActionInfo actionInfo)
		{
			// Entries keep the order they were added in. Duplicates and nulls are not filtered.
			this.actionInfos.Add(actionInfo);
		}

		/// <summary>
		/// Adds the specified action group to this extension provider.
		/// </summary>
		/// <param name="actionGroup">the <see cref="IActionGroup"/> to add</param>
		protected void AddActionGroup(IActionGroup actionGroup)
		{
			// Entries keep the order they were added in. Duplicates and nulls are not filtered.
			this.actionGroups.Add(actionGroup);
		}
		#endregion

		#region protected properties

		/// <summary>
		/// Gets the resources needed for this action extension provider
		/// </summary>
		/// <returns>the resources</returns>
		protected IResProvider ResProvider 
		{
			// GetCallingAssembly resolves to the assembly of the code reading this property,
			// usually the plug-in subclass. That is why this is a property read at the call site
			// and not a value cached in the base class.
			get { 
				return ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetCallingAssembly()); 
			}
		}

		#endregion
	}
}
