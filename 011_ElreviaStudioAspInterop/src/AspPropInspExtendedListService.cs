using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using Elrevia.Studio.Interop;
using Elrevia.Studio.AspHost;
using Elrevia.Studio.AspDesigner;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspPropInspExtendedListService implements the Prop Inspector's
	/// extended list service to a list of the current document.
	/// </summary>
	internal class AspPropInspExtendedListService : IPropInspExtendedListService
	{
		IOTAAspDotNetHtmlModule aspDotNetHtmlModule;
		string documentName;
		IDesignerHost host;

		public AspPropInspExtendedListService(IDesignerHost host, IOTAAspDotNetHtmlModule aspDotNetHtmlModule)
		{
			this.aspDotNetHtmlModule = aspDotNetHtmlModule;
			this.host = host;
			this.documentName = AspGlobalResources.GetString("strDocument");
		}

		/// <summary>
		/// Always a one-element array holding null, so the inspector lists exactly one entry, the
		/// document; the other members ignore the item they are given.
		/// </summary>
		IList IPropInspExtendedListService.Items
		{
			get
			{
				object[] docItem = new object[1];
				return docItem;
			}
		}

		string IPropInspExtendedListService.GetItemName(object item)
		{
			return documentName;
		}

		string IPropInspExtendedListService.GetItemValue(object item)
		{
			return "";
		}

		string IPropInspExtendedListService.GetItem(object item)
		{
			// The document name followed by "=" and nothing after it, matching the empty string
			// from GetItemValue.
			return documentName + "=";
		}

		void IPropInspExtendedListService.SelectItem(object item)
		{
			aspDotNetHtmlModule.SelectDocument();
		}

		/// <summary>
		/// Adds only nested components that are not HtmlControls and whose site carries a non-empty
		/// name; unsited or unnamed ones are skipped.
		/// </summary>
		void IPropInspExtendedListService.AddComponents(IList list)
		{
			IWebDesignerNamingContainerService namingContainerService = (IWebDesignerNamingContainerService)host.GetService(typeof(IWebDesignerNamingContainerService));
			ComponentCollection nestedComponents = namingContainerService.NestedComponents;
			foreach (IComponent comp in nestedComponents)
			{
				if (comp is System.Web.UI.HtmlControls.HtmlControl)
					continue;

				// ASP.NET sometimes gets into an inconsistent state. Check to see if there is a name attached
				// to the component before adding it.
				string name = null;
				if (comp.Site != null)
				{
					name = comp.Site.Name;
				}
				if (!String.IsNullOrEmpty(name))
				{
					list.Add(comp);
				}
			}
		}
	}
}
