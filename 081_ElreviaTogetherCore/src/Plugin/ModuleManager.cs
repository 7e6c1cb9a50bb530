using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Together.Core.Plugin
{
	/// <summary>
	/// The IModuleManager behind ModuleManagerAccess.Manager. It is a service started with the
	/// core (NeedStartup), and hands itself to ModuleManagerAccess when it is created. Modules are
	/// known by name; a loaded module's providers are listed by GetLoadedProviders. The plug-ins
	/// load their providers through the extension manager under their module's group name: each
	/// group is a module here until it is unloaded, or until a module of that name loads itself.
	/// </summary>
	internal sealed class ModuleManager : IModuleManager, INotificationListener
	{
		private ArrayList m_Modules = new ArrayList();
		private ArrayList m_Loaded = new ArrayList();

		public ModuleManager()
		{
			ModuleManagerAccess.Manager = this;
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_ExtensionProvider, this);
		}

		public string Id { get { return "ModuleManager"; } }

		public void Notify(NotificationEventArgs Args)
		{
			if ((EXTENSION_PROVIDER_EVENTS)Args.Message == EXTENSION_PROVIDER_EVENTS.UnloadExtensionProviderGroup)
			{
				// The group's providers are gone; a module that loaded itself stays.
				IModule group = GetModule((string)Args.Info);
				if (group is ProviderGroup)
				{
					m_Modules.Remove(group);
					m_Loaded.Remove(group);
				}
				return;
			}
			foreach (IExtensionProvider provider in (IExtensionProvider[])Args.Info)
			{
				if (provider == null)
					continue;
				ProviderGroup group = GetModule(provider.GroupName) as ProviderGroup;
				if (group == null && GetModule(provider.GroupName) == null)
					Load(group = new ProviderGroup(provider.GroupName));
				if (group != null)
					group.Add(provider);
			}
		}

		/// <summary>The providers that the plug-ins loaded under one group name.</summary>
		private sealed class ProviderGroup : BaseModule
		{
			public ProviderGroup(string name) : base(name) { }
			public void Add(IExtensionProvider provider) { registerExtensionProvider(provider.Type, provider); }
		}

		public void Load(IModule module)
		{
			if (module == null)
				throw new ArgumentNullException("module");
			IModule known = GetModule(module.Name);
			if (known != null && known != module)
			{
				m_Modules.Remove(known);
				m_Loaded.Remove(known);
			}
			if (!m_Modules.Contains(module))
				m_Modules.Add(module);
			if (!m_Loaded.Contains(module))
				m_Loaded.Add(module);
		}

		public void Load(IModule[] modules)
		{
			foreach (IModule module in modules)
				Load(module);
		}

		public void UnloadModule(string name)
		{
			IModule module = GetLoadedModule(name);
			if (module != null)
				m_Loaded.Remove(module);
		}

		public IModule GetModule(string name)
		{
			return Find(m_Modules, name);
		}

		public IEnumerator GetModules(string type)
		{
			return OfType(m_Modules, type).GetEnumerator();
		}

		public IModule GetLoadedModule(string name)
		{
			return Find(m_Loaded, name);
		}

		public IEnumerator GetLoadedModules(string type)
		{
			return OfType(m_Loaded, type).GetEnumerator();
		}

		public IEnumerator GetLoadedProviders(string type)
		{
			ArrayList result = new ArrayList();
			foreach (IModule module in m_Loaded)
			{
				IExtensionProvider[] providers = module.GetExtensionProviders(type);
				if (providers != null)
					result.AddRange(providers);
			}
			return result.GetEnumerator();
		}

		private static IModule Find(ArrayList modules, string name)
		{
			foreach (IModule module in modules)
			{
				if (module.Name == name)
					return module;
			}
			return null;
		}

		private static ArrayList OfType(ArrayList modules, string type)
		{
			ArrayList result = new ArrayList();
			foreach (IModule module in modules)
			{
				if (type == null || Array.IndexOf(module.ProviderTypes, type) >= 0)
					result.Add(module);
			}
			return result;
		}
	}
}
