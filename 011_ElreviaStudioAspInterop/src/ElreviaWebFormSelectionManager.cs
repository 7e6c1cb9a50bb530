/*
 * Carries selection between the designer's components and the MSHTML design surface in both
 * directions: SelectElements turns selected components into a selected HTML control range, and
 * SelectManagedObjects turns a control range into selected server controls. Each returns whether a
 * selection was made.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using Elrevia.Studio.Interop;
using Elrevia.mshtml;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using Elrevia.Studio.AspDesigner;

namespace Elrevia.Studio.AspInterop
{
	internal class ElreviaWebFormSelectionManager : IElreviaWebFormSelectionManager
	{
		IDesignerHost designerHost;

		public ElreviaWebFormSelectionManager(IDesignerHost designerHost)
		{
			this.designerHost = designerHost;
		}

		bool IElreviaWebFormSelectionManager.SelectElements()
		{
			ISelectionService selectionService = (ISelectionService)designerHost.GetService(typeof(ISelectionService));
			if (selectionService.SelectionCount > 0)
			{
				ICollection selectedComponents = selectionService.GetSelectedComponents();
				IHTMLControlRange2 controlRange = null;
				foreach (IComponent component in selectedComponents)
				{
					HtmlControlDesigner designer = designerHost.GetDesigner(component) as HtmlControlDesigner;
					if (designer != null)
					{
						IHtmlControlDesignerBehavior behavior = designer.Behavior;
						IHTMLElement element = behavior.DesignTimeElement as IHTMLElement;
						if (element != null)
						{
							try
							{
								// The range is created once, from the body of the first usable
								// element's document, and every later element is added to that
								// same range.
								if (controlRange == null)
								{
									controlRange = (IHTMLControlRange2)((element.document as IHTMLDocument2).body as IHTMLElement2).createControlRange();
								}
								if (controlRange != null)
								{
									controlRange.addElement(element);
								}
							}
							catch
							{
								// Any COM failure while building the range abandons the whole
								// operation, so nothing is selected and false is returned.
								return false;
							}
						}
					}
				}
				// Stays null when no selected component had an HtmlControlDesigner with an
				// IHTMLElement, which gives false.
				if (controlRange != null)
				{
					((IHTMLControlRange)controlRange).select();
					return true;
				}
			}
			return false;
		}

		bool IElreviaWebFormSelectionManager.SelectManagedObjects(IHTMLControlRange htmlControlRange)
		{
			ISelectionService selectionService = (ISelectionService)designerHost.GetService(typeof(ISelectionService));
			
			int len = htmlControlRange.length;
			if (len > 0)
			{
				IContainer container = (IContainer)designerHost.GetService(typeof(IContainer));
				ArrayList selectComponents = new ArrayList();
				for (int i = 0; i < len; i++)
				{
					IHTMLElement element = htmlControlRange.item(i);
					object objRunAt = element.getAttribute("runat", 0);

					string runAt = objRunAt as string;
					// Only elements whose runat equals server, ignoring case, and that carry an id
					// go further; runat="Server" id="b1" passes, while an element with no id does
					// not.
					if(runAt != null && String.Compare(runAt, "server", true, CultureInfo.InvariantCulture) == 0)
					{
						object objId = element.getAttribute("id", 0);
						if(objId != null)
						{
							string id = objId.ToString();
							if(id != null)
							{
								Control control = BehaviorUtils.GetControlFromElement( element );
								// Some control might have runat="server" but no ID.
								// Some HtmlControl (RegularExpressionValidator) don't have runat="server"
								// This code will just add ALL objects have runat="server", InteropApplication will do the filter
								if(control != null && !(control is HtmlControl))
								{
									selectComponents.Add( control );
								}
							}

						}
					}
				}
	
				// When nothing qualifies, the current designer selection is left unchanged and
				// false is returned.
				if ( selectComponents.Count > 0 )
				{
					selectionService.SetSelectedComponents( selectComponents );
					
					return true;
				}
			}
			return false;
		}
	}
}
