using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.ModuleManager;

namespace Elrevia.Together.Core.Plugin
{
	/// <summary>
	/// The IModuleManager behind ModuleManagerAccess.Manager. It is a service started with the
	/// core (NeedStartup), and hands itself to ModuleManagerAccess when it is created. Modules are
	/// known by name; a loaded module's providers are listed by GetLoadedProviders.
	/// </summary>
	internal sealed class ModuleManager : IModuleManager
	{
		private ArrayList m_Modules = new ArrayList();
		private ArrayList m_Loaded = new ArrayList();

		public ModuleManager()
		{
			ModuleManagerAccess.Manager = this;
		}

		public void Load(IModule module)
		{
			if (module == null)
				throw new ArgumentNullException("module");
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
