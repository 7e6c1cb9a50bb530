using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Together.Core.Plugin
{
	/// <summary>
	/// The IExtensionProviderManager service behind ExtensionManagerAccess.Manager: holds the
	/// extension providers that modules load, in load order, and tells the listeners of
	/// EVTCTG_ExtensionProvider when providers are loaded or a group is unloaded.
	/// </summary>
	internal sealed class ExtensionProviderManager : IExtensionProviderManager
	{
		private ArrayList m_Providers = new ArrayList();

		public void Load(params IExtensionProvider[] providers)
		{
			foreach (IExtensionProvider provider in providers)
			{
				if (provider != null && !m_Providers.Contains(provider))
					m_Providers.Add(provider);
			}
			NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(
				EVENT_CATEGORY.EVTCTG_ExtensionProvider, EXTENSION_PROVIDER_EVENTS.ExtensionProvidersLoaded, providers));
		}

		public void Load(IExtensionProvider provider)
		{
			Load(new IExtensionProvider[] { provider });
		}

		public void Unload(string groupName)
		{
			for (int i = m_Providers.Count - 1; i >= 0; i--)
			{
				if (((IExtensionProvider)m_Providers[i]).GroupName == groupName)
					m_Providers.RemoveAt(i);
			}
			NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(
				EVENT_CATEGORY.EVTCTG_ExtensionProvider, EXTENSION_PROVIDER_EVENTS.UnloadExtensionProviderGroup, groupName));
		}

		public IEnumerator GetLoadedExtensions(String type)
		{
			ArrayList result = new ArrayList();
			foreach (IExtensionProvider provider in m_Providers)
			{
				if (provider.Type == type)
					result.Add(provider);
			}
			return result.GetEnumerator();
		}
	}
}
