/*
 * Extends the base interop project with ASP.NET support: construction registers an IWebApplication
 * for the project in the project's service container, the service is removed when the project
 * module closes, and ASP files are opened through a module's code DOM provider.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Data;
using System.Windows.Forms;
using System.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.AspHost;
using Elrevia.Studio.Interop;
using Elrevia.mshtml;
using Elrevia.Studio.AspDesigner;
using ZaldeTix.Design;
using ActiveDatabaseSoftware.ActiveQueryBuilder;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropProject implements the IAspInteropProject interface.
	/// </summary>
	internal class AspInteropProject : InteropProject, IAspInteropProject
	{
		private IServiceContainer serviceContainer;
		
		public AspInteropProject(IOTAProject project) : base(project)
		{
			// The container is kept in a field so OnProjectClosed can remove the service after the
			// constructor returns.
			serviceContainer = ((IOTAServiceProvider)Project).ServiceContainer;
			IWebApplication webApp = new WebApplication(Project);
			serviceContainer.AddService(typeof(IWebApplication), webApp);
			((IOTAModule)project).Closed += OnProjectClosed;
		}

		private void OnProjectClosed(object sender, EventArgs args)
		{
			if (serviceContainer != null)
			{
				serviceContainer.RemoveService(typeof(IWebApplication));
			}
		}

		IAspInteropFile IAspInteropProject.OpenAspFile(IOTAModule fileModule)
		{
			// Returns null when the module offers no IOTACodeDomProvider or the provider has no
			// CodeDomFile.
			IOTACodeDomProvider provider = (IOTACodeDomProvider)((IOTAServiceProvider)fileModule).GetService(typeof(IOTACodeDomProvider));
			if (provider != null)
			{
				IOTACodeDomFile file = provider.CodeDomFile;
				if (file != null)
				{
					return new AspInteropFile(file, Project, fileModule);
				}
			}
			return null;
		}
	}
}
