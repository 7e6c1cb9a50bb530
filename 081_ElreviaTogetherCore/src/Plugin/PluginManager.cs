/*
 * Reads a plugin list from Config/Plugins.config under the installation directory, creates each
 * plugin type declared by a TogetherPluginAttribute, and drives those plugins through their
 * lifecycle. Start calls OnPreload on each instance and keeps it in the shared static m_Plugins
 * list. Launch then runs OnLoad and OnPostload over that same list, sending a notification after
 * each phase. Launch only walks what Start stored, so Start must run first.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Collections;
using System.Xml;
using System.IO;

using Elrevia.Together.OpenAPI3.Extensibility; 
using Elrevia.Together.OpenAPI3.ServiceProvider; 
using Elrevia.Together.OpenAPI3.Config; 
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Together.Core.Plugin 
{
	public abstract class PluginManager
	{
		public static void Start()
		{
			Start(false);
		}

		/// <summary>
		/// Builds one path per Plugin element: FullPath wins over RelativePath, and an element with
		/// neither leaves a null entry. If the config file is absent the result is null, so Start's
		/// foreach throws and its outer catch traces it.
		/// </summary>
		private static String[] 
		LoadFromConfig()
		{ 
			String installDir = PluginConfigAccess.getInstance().GetInstallationDirectory(); 
			
			String configPluginPath = Path.Combine(Path.Combine(installDir, "Config"), "Plugins.config");

			String[] pluginFiles = null;

  			if(File.Exists(configPluginPath))
			{
				XmlDocument configDoc = new XmlDocument();
				configDoc.Load(configPluginPath);

    		    XmlNodeList pluginNodes = configDoc.GetElementsByTagName("Plugin");
       	        pluginFiles = new String[pluginNodes.Count];
				for(int i=0;i<pluginFiles.Length;i++)
				{
					XmlNode fullPath = pluginNodes[i].Attributes.GetNamedItem("FullPath");
					if(fullPath!=null)
					{
					  	pluginFiles[i]=fullPath.Value;	 
					}
				    
					else
				    {
					   	XmlNode relativePath = pluginNodes[i].Attributes.GetNamedItem("RelativePath");	
					   	if(relativePath!=null)
						{
					     	// For example, installDir C:\App and RelativePath Plugins\A.dll give
					     	// C:\App\Plugins\A.dll; Path.Combine returns a rooted RelativePath
					     	// unchanged.
					     	pluginFiles[i]=Path.Combine(installDir, relativePath.Value);
						}
					}
				}
			}
			return pluginFiles; 
		}

		//Install: indica se i plugin vanno predisposti all'installazione
		public static void Start(bool Install)
		{
			try 
			{
				//trovo le dll da caricare
				string[] pluginFiles = LoadFromConfig();

				//carico le dll
				foreach (string pluginFile in pluginFiles) 
				{
				   // Per-file try, so a bad assembly or plugin is traced and the next file still
				   // loads; a null entry fails File.Exists and is skipped as not found.
				   try
				   {
					   //se il file non esiste non va caricato
					   if(!File.Exists(pluginFile))
					   {
						   DebugMonitor.Trace(pluginFile, "Assembly "+pluginFile+" not found");
						   continue;
					   }
					   //carico l'assembly
					   Assembly assembly = Assembly.Load(AssemblyName.GetAssemblyName(pluginFile));

					   //cerco tutti i plugin in questo assembly
					   foreach (object pluginAttribute in 
								assembly.GetCustomAttributes(typeof(TogetherPluginAttribute), false)) 
					   {
							//cast dell'attribute a plugin type
							TogetherPluginAttribute plugin = pluginAttribute as TogetherPluginAttribute;
						    // Activator needs a public parameterless constructor. OnPreload runs
						    // before the add, so a plugin that throws there is not kept, and the
						    // assembly's remaining attributes are skipped.
						    if (plugin != null) 
							{
								//carico il plugin in memoria, trattasi dell'implementazione dell'interfaccia ITogetherPlugin
								object iPluginObject = Activator.CreateInstance(plugin.Plugin);
								ITogetherPlugin iPlugin = iPluginObject as ITogetherPlugin;
								if (iPlugin != null) 
								{
									iPlugin.OnPreload(); 
									m_Plugins.Add(iPluginObject);

								}
							}
					   }
					
			   
					}
					catch(Exception e)
					{
						DebugMonitor.TraceException(e, e);
					}
				}
			}
			catch(Exception e)
			{
				DebugMonitor.TraceException(e, e);
			}


			//Install
			if(!Install)
			{
				NotificationDispatcher.Instance.SendNotification(
					new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Plugin,PLUGIN_EVENTS.PLUGIN_PluginsPreloadFinished,null)); 

			}
			else
			{
				foreach(ITogetherPlugin plugin in m_Plugins)
				{
					try
					{
						plugin.OnInstall(); 
					}
					catch(Exception e)
					{
						DebugMonitor.TraceException(e, e);
					}
				}
				NotificationDispatcher.Instance.SendNotification(
						new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Plugin,PLUGIN_EVENTS.PLUGIN_PluginsLoaded,null)); 
			}
				
		}

		public static void Launch()
		{

			// The flag is set before any callback, so a second call does nothing, even if a plugin
			// failed the first time.
			if(s_Launched == false)
			{
				s_Launched = true; 
				foreach(ITogetherPlugin plugin in m_Plugins)
				{
					try
					{
						plugin.OnLoad(); 
					}
					catch(Exception e)
					{
						DebugMonitor.TraceException(e, e);
					}

				}
				NotificationDispatcher.Instance.SendNotification(
					new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Plugin,PLUGIN_EVENTS.PLUGIN_PluginsLoaded,null)); 

				foreach(ITogetherPlugin plugin in m_Plugins)
				{
					try
					{
						plugin.OnPostload(); 
					}
					catch(Exception e)
					{
						DebugMonitor.TraceException(e, e);
					}
				}
				NotificationDispatcher.Instance.SendNotification(
					new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Plugin,PLUGIN_EVENTS.PLUGIN_PluginsPostloadFinished,null));  
			}
		}
		
		protected static ArrayList m_Plugins  = new ArrayList();
        protected static bool  s_Launched   = false;
	}
}
