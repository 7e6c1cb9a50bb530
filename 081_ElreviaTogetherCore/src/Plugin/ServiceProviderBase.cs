/*
 * Builds a service registry from plugin assemblies listed as Service elements in
 * Config\Plugins.config under the installation folder. Each TogetherServiceAttribute on an
 * assembly maps its interfaces to one shared ImplementerFactory. Startup loads the assemblies,
 * then creates the instances flagged for startup, then drops that startup list. AddService
 * registers factories directly, and GetService looks up the factory by type and returns its shared
 * or fresh instance.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Reflection;

using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Together.Core.Plugin{
	/// <summary>
	/// Summary description for ServiceProviderBase.
	/// </summary>
	internal sealed class ServiceProviderBase:ServiceProvider, IServiceProviderManager{

		/*
		 * Services handling
		 **/
		private Hashtable m_Implementers = new Hashtable();
		/// <summary>
		/// Factories whose instance must be created during Startup, filled both by Startup and by
		/// AddService with a type.
		/// </summary>
		private ArrayList m_ServicesToStartup = new ArrayList();

		#region Getting Service Implementer Paths
		private string[] GetServicesImplementers(){
			string InstallationFolder = PluginConfigAccess.getInstance().GetInstallationDirectory();
			// Example: installation folder C:\App gives C:\App\Config\Plugins.config.
			string ConfigFileName = Path.Combine(Path.Combine(InstallationFolder,"Config"),"Plugins.config");
			// Stays null when the config file is absent; Startup treats null as an empty list.
			string[] ImplementersArray = null;
			if (File.Exists(ConfigFileName)){
				XmlDocument doc = new XmlDocument();
				doc.Load(ConfigFileName);

				XmlNodeList NodesList = doc.GetElementsByTagName("Service");			

				ImplementersArray = new string[NodesList.Count];

				for (int i=0;i<ImplementersArray.Length;i++){
					// FullPath wins over RelativePath. An element with neither leaves a null
					// entry, which File.Exists reports as missing, so Startup traces and skips it.
					XmlNode pathNode = NodesList[i].Attributes.GetNamedItem("FullPath");
					if (pathNode!=null)
						ImplementersArray[i] = pathNode.Value;
					else{
						pathNode = NodesList[i].Attributes.GetNamedItem("RelativePath");
						if (pathNode!=null)
							ImplementersArray[i] = Path.Combine(InstallationFolder,pathNode.Value);
					}
				}
			}
			return ImplementersArray;
		}
		#endregion

		#region Startup

		public void Startup(){
			try{
				string[] implementerPathes = GetServicesImplementers();
				if (implementerPathes == null)
					implementerPathes = new string[0];
				foreach (string impltementerPath in implementerPathes){
					// Each assembly has its own try, so one that fails to load is traced and the
					// rest are still registered.
					try{
						if (!File.Exists(impltementerPath)){
							DebugMonitor.Trace(this,"Assembly " +impltementerPath+" not found");
							continue;
						}

						// create assembly instance
						Assembly assembly = Assembly.Load(AssemblyName.GetAssemblyName(impltementerPath));

						// get custom attributes
						object[] customAttributes = assembly.GetCustomAttributes(typeof(TogetherServiceAttribute),false);
						foreach(TogetherServiceAttribute serviceAttribute in customAttributes){
							try{
								ImplementerFactory implementerFactory = new ImplementerFactory(
									serviceAttribute.Description.ImplementerType,
									serviceAttribute.Description.IsSingleton);

								foreach (Type interfaceType in serviceAttribute.Interfaces)
									m_Implementers.Add(interfaceType,implementerFactory);

								if (serviceAttribute.Description.NeedStartup)
									m_ServicesToStartup.Add(implementerFactory);
							}
							catch (Exception exc){
								DebugMonitor.TraceException(this,exc);
							}
						}
					}
					catch(Exception exc){
						DebugMonitor.TraceException(this,exc);
					}
				}

				// Runs only after every listed assembly is registered, so all factories exist
				// before any startup instance is constructed.
				foreach (ImplementerFactory implm in m_ServicesToStartup){
					try{
						implm.StartupInstance();
					}
					catch(Exception exc){
						DebugMonitor.TraceException(this,exc);
					}
				}
				m_ServicesToStartup.Clear();
				m_ServicesToStartup = null;

			}
			catch(Exception exc){
				DebugMonitor.TraceException(this,exc);
			}
		}
		#endregion

		#region IServiceProviderManager Members

		public void AddService(Type ServiceType,object Implementer)
		{
			if (ServiceType == null)
				throw new ArgumentNullException("ServiceType");
			if (Implementer == null)
				throw new ArgumentNullException("Implementer");
			// Wraps the ready object in a singleton factory; a ServiceType already present makes
			// Hashtable.Add throw.
			m_Implementers.Add(ServiceType,new ImplementerFactory(Implementer));
		}

		public void AddService(Type ServiceType,Type ImplementerType,bool Singleton,bool NeedStartup)
		{
			if (ServiceType == null)
				throw new ArgumentNullException("ServiceType");
			if (ImplementerType == null)
				throw new ArgumentNullException("ImplementerType");

			ImplementerFactory implm = new ImplementerFactory(ImplementerType,Singleton);
			m_Implementers.Add(ServiceType,implm);
			if (NeedStartup)
				m_ServicesToStartup.Add(implm);
		}

		public override object GetService(Type ServiceType)
		{
			if (ServiceType == null)
				throw new ArgumentNullException("ServiceType");

			try{
				// An unregistered type yields a null factory, so the call throws
				// NullReferenceException, which is traced and turned into a null result.
				ImplementerFactory fact = m_Implementers[ServiceType] as ImplementerFactory;
				return fact.CreateInstance();
			}
			catch(Exception exc){
				DebugMonitor.TraceException(this,exc);
				return null;
			}
		}

		#endregion

		/// <summary>
		/// ImplementerFactory
		/// </summary>
		protected class ImplementerFactory{
			private readonly Type m_ImplementerType;
			private object m_Implementer;
			private readonly bool m_Singleton;

			public ImplementerFactory(object Implementer){
				if (Implementer == null)
					throw new ArgumentNullException("Implementer");
				m_Implementer = Implementer;
				m_Singleton = true;
			}

			public ImplementerFactory(System.Type ImplementerType, bool Singleton){
				if (ImplementerType == null)
					throw new ArgumentNullException("ImplementerType");
				m_Singleton = Singleton;
				m_ImplementerType = ImplementerType;
			}
	
			/// <summary>
			/// Runs the implementer's constructor ahead of first use. For a non-singleton the new
			/// object is discarded, and a factory already holding an instance does nothing.
			/// </summary>
			internal void StartupInstance(){
				if (m_Implementer == null){
					object obj = Activator.CreateInstance(m_ImplementerType);
					if (m_Singleton)
						m_Implementer = obj;
				}
			}

			/// <summary>
			/// A singleton is created on the first call unless StartupInstance or the object
			/// constructor already set it; a non-singleton gets a new object on every call.
			/// </summary>
			internal object CreateInstance(){
				if (m_Singleton){
					if (m_Implementer == null)
						m_Implementer = Activator.CreateInstance(m_ImplementerType);
					return m_Implementer;
				}
				else
					return Activator.CreateInstance(m_ImplementerType);
			}
		}
	}
}
