/*
 * Adapts designer host services to the ASP.NET web forms design-time interfaces.
 * WebFormsDocumentService relays the host's LoadComplete event and loading state. It returns null
 * for the document URL and the undo unit, and does nothing for the other undo and selection calls.
 * WebFormsBuilderUIService forwards color and URL builder requests to the host's HTML module,
 * together with the owner control's window handle.
 */
using Elrevia;
using Elrevia.Studio.AspHost;
using Elrevia.Studio.AspHost.Design;
using Elrevia.Studio.Host;
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms;

namespace Elrevia.Studio.AspInterop
{
	internal class WebFormsDocumentService : IWebFormsDocumentService, IDisposable
	{
		private IOTAAspDotNetModule aspDotNetModule;
		private IDesignerHost designerHost;

		public WebFormsDocumentService(IDesignerHost designerHost)
		{
			this.designerHost = designerHost;
			this.aspDotNetModule = (IOTAAspDotNetModule)designerHost.GetService(typeof(IOTAAspDotNetModule));
			designerHost.LoadComplete += new EventHandler(DesignerHost_LoadComplete);
		}

		void IDisposable.Dispose()
		{
			// A new delegate over the same method and target compares equal to the one added in
			// the constructor, so this removes that subscription.
			designerHost.LoadComplete -= new EventHandler(DesignerHost_LoadComplete);
		}

		#region IWebFormsDocumentService Members

		private void DesignerHost_LoadComplete(object sender, EventArgs eevent)
		{
			// The null check avoids a NullReferenceException when there are no subscribers. The
			// host's own sender and arguments are passed through unchanged.
			if (LoadComplete != null)
				LoadComplete(sender, eevent);
		}

		string IWebFormsDocumentService.DocumentUrl
		{
			get { return null; }
		}

		bool IWebFormsDocumentService.IsLoading
		{
			get { return designerHost.Loading; }
		}

		object IWebFormsDocumentService.CreateDiscardableUndoUnit()
		{
			return null;
		}

		void IWebFormsDocumentService.DiscardUndoUnit(object discardableUndoUnit)
		{
		}

		void IWebFormsDocumentService.EnableUndo(bool enable)
		{
		}

		void IWebFormsDocumentService.UpdateSelection()
		{
		}

		public event EventHandler LoadComplete;

		#endregion
	}

	/// <summary>
	/// Interface <see cref="IWebFormsBuilderUIService"/>
	/// </summary>
	internal class WebFormsBuilderUIService : IWebFormsBuilderUIService
	{
		IOTAAspDotNetHtmlModule aspDotNetHtmlModule;

		public WebFormsBuilderUIService(IDesignerHost designerHost)
		{
			aspDotNetHtmlModule = (IOTAAspDotNetHtmlModule)designerHost.GetService(typeof(IOTAAspDotNetHtmlModule));
		}

		string IWebFormsBuilderUIService.BuildColor(System.Windows.Forms.Control owner, string initialColor)
		{
			// A null owner is sent as IntPtr.Zero, so Handle is only read from a real control.
			return aspDotNetHtmlModule.BuildColor(owner != null ? owner.Handle : IntPtr.Zero, initialColor);
		}

		string IWebFormsBuilderUIService.BuildUrl(System.Windows.Forms.Control owner, string initialUrl, string baseUrl, string caption, string filter, UrlBuilderOptions options)
		{
			// The options enum becomes a bool that is true only when it equals
			// UrlBuilderOptions.NoAbsolute.
			return aspDotNetHtmlModule.BuildUrl(owner != null ? owner.Handle : IntPtr.Zero, initialUrl, baseUrl, caption, filter, options == UrlBuilderOptions.NoAbsolute);
		}
	}
}
