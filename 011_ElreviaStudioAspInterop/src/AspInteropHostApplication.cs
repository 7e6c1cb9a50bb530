/*
 * A COM-visible entry point that ties ASP.NET markup editing into the IDE host. The constructor
 * caches the interop host application and the IDE service container, then adds the web-forms
 * designer assemblies and types to the default type resolver. If any of that throws, the error is
 * shown in an exception dialog, with a plain message box as the fallback. Setting the designer
 * factory also builds a web-form document window factory when the document window factory
 * container service exists. Markup files and projects are wrapped in interop objects on request.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.AspHost;
using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Globalization;
using Microsoft.VisualStudio.Web.WebForms;
using System.Resources;
using System.Windows.Forms;
using System.Data;

namespace Elrevia.Studio.AspInterop
{
	[Guid("36961269-D5C1-4AB3-9217-CA699C9DFEF1")]
	[ComVisible(true)]
	public class AspInteropHostApplication : IAspInteropHostApplication, IDisposable
	{
		private InteropHostApplication hostApplication;
		private IServiceContainer serviceContainer;
		private IOTAAspDotNetHtmlDesignerFactory designerFactory;

		public AspInteropHostApplication()
		{
			this.hostApplication = InteropHostApplication.HostApplication;
			try
			{
				this.serviceContainer = ElreviaIDE.Services;
				TypeResolver.DefaultResolver.AddDynamicAssembly("Microsoft.VisualStudio.Web");
				TypeResolver.DefaultResolver.AddDynamicTypes(WebFormDesignerUtils.WebFormDesignerType.Assembly, typeof(WebFormCodeDomSerializer), typeof(RootCodeDomSerializer), typeof(ControlCodeDomSerializer), WebFormDesignerUtils.WebFormDesignerType);
				TypeResolver.DefaultResolver.AddDynamicAssembly("CrystalDecisions.VSShell");
			}
			catch(Exception ex)
			{
				// Stays false when the resource lookup path or the dialog itself throws, so the
				// raw exception message still reaches the user through a message box.
				bool exceptionCaught = false;
				try
				{
					// Remains null if the resource strings cannot be loaded, and the dialog then
					// receives a null message.
					string message = null;
					try
					{
						ResourceStringManager resourceStringManager = new ResourceStringManager("Elrevia.Studio.Interop.ResourceStrings", this.GetType().Assembly);
						message = resourceStringManager.GetString("strRestartIDE");
					}
					catch{}
					ExceptionForm exceptionForm= new ExceptionForm(ex, message);
					exceptionForm.ShowDialog();
					exceptionCaught = true;
				}
				catch{}
				if(!exceptionCaught)
					MessageBox.Show(ex.Message);
			}
		}
		#region IAspHostApplication Members

		IOTAAspDotNetHtmlDesignerFactory IAspInteropHostApplication.DesignerFactory
		{
			get
			{
				return this.designerFactory;
			}
			set
			{
				this.designerFactory = value;

				// When the container service is not registered, the factory is stored but no
				// document window factory is built.
				IDocumentWindowFactoryContainer container = (IDocumentWindowFactoryContainer)this.serviceContainer.GetService(typeof(IDocumentWindowFactoryContainer));
				if(container != null)
				{
					// The new object is not kept here; its constructor is the only code given the
					// container and the designer factory.
					new WebFormDocumentWindowFactory(container, this.designerFactory);
				}
			}
		}

		IAspInteropProject IAspInteropHostApplication.CreateProject(IOTAProject project)
		{
			return new AspInteropProject(project);
		}
		#endregion


		#region IDisposable Members

		/// <summary>
		/// Only drops the three references and does not dispose the objects behind them.
		/// </summary>
		void IDisposable.Dispose()
		{
			this.serviceContainer = null;
			this.designerFactory = null;
			this.hostApplication = null;
		}

		#endregion
		#region IAspInteropHostApplication Members


		/// <summary>
		/// Each of the six file types gets a host-side file over the editor file, wrapped in the
		/// matching interop type; any other enum value throws InvalidOperationException.
		/// </summary>
		IAspInteropMarkupFile IAspInteropHostApplication.OpenAspMarkupFile(AspInteropMarkupFileType fileType, IOTAVirtualFile editorFile)
		{
			AspInteropMarkupFileType fileType2 = fileType;
			switch (fileType2)
			{
				case AspInteropMarkupFileType.ApplicationFile:
					return new AspInteropApplicationFile(new AspApplicationFile(editorFile));
				case AspInteropMarkupFileType.ControlFile:
					return new AspInteropControlFile(new AspControlFile(editorFile));
				case AspInteropMarkupFileType.PageFile:
					return new AspInteropPageFile(new AspPageFile(editorFile));
				case AspInteropMarkupFileType.MasterFile:
					return new AspInteropMasterFile(new AspMasterFile(editorFile));
				case AspInteropMarkupFileType.ServiceFile:
					return new AspInteropServiceFile(new AspServiceFile(editorFile));
				case AspInteropMarkupFileType.WebHandlerFile:
					return new AspInteropWebHandlerFile(new AspWebHandlerFile(editorFile));
				default:
					throw(new InvalidOperationException());
			}
		}

		#endregion
	}
}
