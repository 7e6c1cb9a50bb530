/*
 * Startup entry points for the plugin inside the IDE. IDERegister sets up the log and tracer, then
 * registers IDE-side implementations with the core service provider. It then starts the provider
 * and then the core. Only after that does it attach the event listener, gate, message filter,
 * selection listener, menus and message pane. go is a separate later step: it launches plugins,
 * finishes menu setup and notifies the interop layer.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.Core;
using Elrevia.Together.Actions;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector.Utils;
using Elrevia.Together.OpenAPI3.Selection;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.Inspector;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Studio.Together.Impl;
using Elrevia.Studio.Together.Impl.Config;
using Elrevia.Studio.Together.Impl.Output;
using Elrevia.Studio.Together.Impl.Progress;
using Elrevia.Studio.Together.Impl.Project;
using Elrevia.Studio.Together.Impl.MessagePane;
using Elrevia.Studio.Together.Impl.Undo;
using Elrevia.Studio.Together.Impl.Toolbox;
using Elrevia.Studio.Together.Menu;
using Elrevia.Studio.Together.Property;
using Elrevia.Studio.Together.Selection;

using Elrevia.Together.Core.Plugin;

namespace Elrevia.Studio.Together	
{
	/// <summary>
	/// Returns false for every message, so the filter lets all messages through unchanged.
	/// </summary>
	class MessageFilter : IMessageFilter {
		public bool PreFilterMessage(ref Message m) {
			return false;
		}
	}
	
	public partial class Register
	{			
		public const string TEST_EXECUTABLE_SUFFIX = "Tests.exe";
		
		public static void IDERegister()
		{			
			const int LOGSIZE = 10;
			
			GlobalLog.Setup(LOGSIZE);		
						
			ModelTracer.Startup();			
		
			// The cast throws if the core provider does not implement IServiceProviderManager.
			IServiceProviderManager serviceProviderManager = (IServiceProviderManager)TogetherCore.GetServiceProvider();			
						
		  serviceProviderManager.AddService(typeof(IIdeService), new QUAVABEXIdeServiceImpl());
		  serviceProviderManager.AddService(typeof(Elrevia.Together.OpenAPI3.Actions.ToolBox.IToolboxManager), new QUAVABEXToolboxManager());
		  serviceProviderManager.AddService(typeof(Elrevia.Together.OpenAPI3.IDECore.Progress.IIdeProgressIndicator), new QUAVABEXIdeProgressIndicatorImpl());
		  serviceProviderManager.AddService(typeof(Elrevia.Together.OpenAPI3.IDECore.Output.IIdeOutput), new QUAVABEXIdeOutputImpl());    
		  serviceProviderManager.AddService(typeof(Elrevia.Together.OpenAPI3.Config.ITogetherConfigManager), new QUAVABEXTogetherConfigManager());
		  serviceProviderManager.AddService(typeof(Elrevia.Together.OpenAPI3.Config.IPluginConfig), new QUAVABEXPluginConfig());
		  
		  serviceProviderManager.AddService(typeof(Elrevia.Together.OpenAPI3.IDECore.SourceCodeEditor.IIdeSourceCodeEditor), new QUAVABEXIdeSourceCodeEditor());
      LicenseManagerAccess.LicenseManager = new QUAVABEXLicenseManagerImpl();      
  
		  // Every service and the license manager are registered before Startup is called.
		  serviceProviderManager.Startup();
								
		  new SciUndoProvider();		
		  new ActionManager();
		  
		  // The core starts only after the service provider has started.
		  TogetherCore.Start();

		  QUAVABEXEventListener.Instance.Init();		  
		  SciGate.Initialize();		     
 
			Application.AddMessageFilter(new MessageFilter());
			
			// Its constructor subscribes the instance to selection notifications, so no reference
			// needs to be kept.
			new SelectionListener();
			
			new ProjectManagerContextMenu();			
			new MessagePaneManagerImpl(new QUAVABEXMessagePaneProvider());

			MenuHelper.Instance.ImmediateInitialize();
			TVSRefactoringItem.initialize();
		}

		/// <summary>
		/// Plugins are launched before the delayed menu initialization runs.
		/// </summary>
		internal static void go() {
			PluginManager.Launch();
			MenuHelper.Instance.DelayedInitialize();

			Elrevia.Studio.Together.Interop.TogetherInterop2.CSharpLoaded();
		}
	}  
}
