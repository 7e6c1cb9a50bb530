using System;
using System.Collections.Generic;
using System.Collections;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.Actions
{
	/// <summary>
	/// Collects action extension providers as they load and pushes their groups, actions and action
	/// infos into the shared action registry once plug-in loading completes (023's plug-in events
	/// have no unload event).
	/// </summary>
	public class ActionManager : INotificationListener, IDisposable
	{
		#region Member variables

		/// <summary>
		/// Holds providers only until the next plug-in load completes; the set is cleared
		/// after each push.
		/// </summary>
		private Hashset _actionProviders = new Hashset();

		#endregion
		
		#region Constructors

		public ActionManager()
		{
			NotificationDispatcher.Instance.SubscribeToCategory(
				EVENT_CATEGORY.EVTCTG_ExtensionProvider,
				this);
			NotificationDispatcher.Instance.SubscribeToCategory(
				EVENT_CATEGORY.EVTCTG_Plugin,
				this);
				
			// Groups go in before actions because adding an action checks every group its UI
			// descriptors name for a parent loop, and infos go last because an info for an action
			// that is not yet registered is ignored.
			__AddActionGroupsFromExtensions();
			__AddActionsFromExtensions();
			__AddActionInfosFromExtensions();
		}

		#endregion

		#region Elrevia.Together.OpenAPI3.Notify.INotificationListener

		public void Notify(NotificationEventArgs Args)
		{
			switch (Args.Category)
			{
				case EVENT_CATEGORY.EVTCTG_ExtensionProvider:
					if ((EXTENSION_PROVIDER_EVENTS) Args.Message 
						== EXTENSION_PROVIDER_EVENTS.ExtensionProvidersLoaded)
					{
						IEnumerator extensions =
							ExtensionManagerAccess.Manager.GetLoadedExtensions("Module.ExtType.Action");
						while (extensions.MoveNext())
						{
							// A loaded extension that is not an IActionExtensionProvider is added
							// as null here.
							this._actionProviders.Add(extensions.Current as IActionExtensionProvider);
						}
					}
					break;
					
				case EVENT_CATEGORY.EVTCTG_Plugin:
					switch ((PLUGIN_EVENTS) Args.Message)
					{
						case PLUGIN_EVENTS.PLUGIN_PluginsLoaded:
							// Runs in the same order as the constructor, so groups exist before
							// the actions that reference them and actions exist before their
							// infos.
							__AddActionGroupsFromExtensions();
							__AddActionsFromExtensions();
							__AddActionInfosFromExtensions();
							// Clearing stops the next load event from re-adding the same
							// providers; actions already registered would be rejected by id
							// anyway.
							_actionProviders.Clear();
							break;
					}
					break;
			} // switch
		} // notify

		public string Id
		{
			get { return this.GetType().FullName; }
		}

		/// <summary>
		/// Adds all action groups provided by all registered extension
		/// providers
		/// </summary>
		void __AddActionGroupsFromExtensions()
		{	
			foreach (IActionExtensionProvider provider in this._actionProviders)
			{
				// add the action groups
				IActionGroup[] actionGroups = provider.ActionGroups;
				if (actionGroups != null)
				{
					for (int i=0; i < actionGroups.Length; i++)
					{
						ActionsAccess.ActionRegistry.AddActionGroup(actionGroups[i]);
					}
				}
			} // foreach
		}
		
		/// <summary>
		/// Adds all actions provided by all registered extension providers
		/// </summary>
		void __AddActionsFromExtensions()
		{	
			foreach (IActionExtensionProvider provider in this._actionProviders)
			{
				// add the actions
				IAction[] actions = provider.Actions;
				if (actions != null)
				{
					for (int i=0; i < actions.Length; i++)
					{
						// One failing action is swallowed so the rest of this provider's actions,
						// and the remaining providers, still get registered.
						try
						{
							ActionsAccess.ActionRegistry.AddAction(actions[i]);
						}
						catch (Exception)
						{
						}
					}
				}
			} // foreach 
		}
		
		/// <summary>
		/// Adds all action infos provided by all registered extension providers
		/// </summary>
		void __AddActionInfosFromExtensions()
		{
			foreach (IActionExtensionProvider provider in this._actionProviders)
			{
				// add the action infos
				IActionInfo[] actionInfos = provider.ActionInfos;
				if (actionInfos != null)
				{
					for (int i=0; i < actionInfos.Length; i++)
					{
						// An info whose action is unknown returns false rather than throwing; the
						// catch only keeps one faulty info from stopping the loop.
						try
						{
							ActionsAccess.ActionRegistry.AddActionInfo(actionInfos[i]);
						}
						catch(Exception)
						{
						}
					}
				}
			} // foreach 
		}

        public void Dispose()
        {
            NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_ExtensionProvider, this);
            NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_Plugin, this);
        }
		
		#endregion
	} // ActionManager
}
