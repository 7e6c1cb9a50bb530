/*
 * The factory registers itself under the "Web" key with a window-factory container when it is
 * constructed, and removes that key on dispose. It accepts a designer host only if the host's
 * IAspInteropFile service has a web form, user control or master page template markup type.
 * Creating a window gets a page designer from the designer factory, registers it on the host,
 * notifies the file events service, and returns a WebFormDocumentWindow over that designer. The
 * window hands activation, visibility and error display to the designer. While the host is
 * loading, it passes root designers on to the file events service.
 */
using Elrevia.mshtml;
using Elrevia.Studio.AspHost;
using Elrevia.Studio.AspHost.Design;
using Elrevia.Studio.Host;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// Implements <see cref="WebFormDocumentWindowFactory"/>. 
	/// </summary>
	internal class WebFormDocumentWindowFactory : IDocumentWindowFactory, IDisposable
	{
		private IDocumentWindowFactoryContainer container;
		private IOTAAspDotNetHtmlDesignerFactory designerFactory;

		public WebFormDocumentWindowFactory(IDocumentWindowFactoryContainer container, IOTAAspDotNetHtmlDesignerFactory designerFactory)
		{
			this.container = container;
			this.designerFactory = designerFactory;
			// The key "Web" is also the one Dispose removes, so the two strings must stay
			// identical.
			container.AddFactory("Web", this);
		}

		void IDisposable.Dispose()
		{
			container.RemoveFactory("Web");
		}

		bool IDocumentWindowFactory.SupportsDesigner(IDesignerHost designerHost, IRootDesigner rootDesigner)
		{
			IAspInteropFile aspInteropFile = (IAspInteropFile)designerHost.GetService(typeof(IAspInteropFile));
			if (aspInteropFile != null)
			{
				// The cast to the concrete AspInteropFile throws InvalidCastException if the host
				// supplies some other IAspInteropFile implementation.
				switch (((AspInteropFile)aspInteropFile).MarkupFileType)
				{
					case AspInteropMarkupFileType.WebFormTemplate:
					case AspInteropMarkupFileType.UserControlTemplate:
					case AspInteropMarkupFileType.MasterPageTemplate:
						return true;
				}
			}
			// This is also reached when the host offers no IAspInteropFile service at all.
			return false;
		}

		IElreviaDocumentWindow IDocumentWindowFactory.CreateDocumentWindow(IDesignerHost designerHost, IRootDesigner rootDesigner)
		{
			IAspInteropFile aspInteropFile = (IAspInteropFile)designerHost.GetService(typeof(IAspInteropFile));
			// The designer is added as a host service before DesignerCreated is raised, so it can
			// already be resolved from the host at that point.
			IOTAAspDotNetHtmlDesigner aspHtmlDesigner = designerFactory.NewPageDesigner(aspInteropFile);
			((IServiceContainer)designerHost).AddService(typeof(IOTAAspDotNetHtmlDesigner), aspHtmlDesigner);

			IAspInteropFileEventsService aspInteropFileEvents = 
				(IAspInteropFileEventsService)designerHost.GetService(typeof(IAspInteropFileEventsService));
			aspInteropFileEvents.DesignerCreated(aspHtmlDesigner);

			return new WebFormDocumentWindow(designerHost, aspHtmlDesigner);
		}
	}

	/// <summary>
	/// Implements the Web Form Designer Document Window.
	/// </summary>
	internal class WebFormDocumentWindow : IElreviaDocumentWindow, IDisposable
	{
		IDesignerHost designerHost;
		IOTAAspDotNetHtmlDesigner aspDesigner;

		internal WebFormDocumentWindow(IDesignerHost designerHost, IOTAAspDotNetHtmlDesigner aspDesigner)
		{
			this.aspDesigner = aspDesigner;
			this.designerHost = designerHost;

			// The designer starts hidden and stays so until DocumentVisible is assigned.
			aspDesigner.Visible = false;
		}

		void IElreviaDocumentWindow.Activate()
		{
			aspDesigner.Activate();
		}

		bool IElreviaDocumentWindow.DocumentVisible
		{
			get { return aspDesigner.Visible; }
			set 
			{ 
				aspDesigner.Visible = true;
			}
		}

		void IDisposable.Dispose()
		{
			designerHost = null;
		}

		void IElreviaDocumentWindow.ShowDesignerError(string error)
		{
			aspDesigner.ShowDesignerError(error);
		}

		/// <summary>
		/// Set the Designer that use by this Window
		/// </summary>
		/// <param name="document">The new Designer</param>
		/// <remarks>
		/// Only honored while the DesignerHost is loading.
		/// We verify if the Designer support the ASP Default View Technology.
		/// </remarks>
		void IElreviaDocumentWindow.SetDesigner(IRootDesigner document)
		{
			// Outside loading the call does nothing, so a designer supplied later is neither
			// checked nor passed on.
			if (!designerHost.Loading) return;
			if (document != null)
			{
				bool found = false;
				// A designer passes only if ViewTechnology.Default is among its supported
				// technologies; one listing only other technologies reaches the error branch and
				// is not forwarded.
				foreach (ViewTechnology viewTechnology in document.SupportedTechnologies)
				{
					if (viewTechnology == ViewTechnology.Default)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					((IElreviaDocumentWindow)this).ShowDesignerError(
						string.Format(AspGlobalResources.GetString("strUnsupportedViewTechnology"), designerHost.RootComponent.GetType().FullName));
					return;
				}
			}
			{
				// A null document skips the technology check and is forwarded here as null.
				IAspInteropFileEventsService aspInteropFileEvents = 
					(IAspInteropFileEventsService)designerHost.GetService(typeof(IAspInteropFileEventsService));
				aspInteropFileEvents.SetDesigner(document);
			}
		}

		System.Windows.Forms.Control IElreviaDocumentWindow.View
		{
			get { return null; }
		}
	}
}
