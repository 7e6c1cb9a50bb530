/*
 * Lets the user pick, in a class chooser dialog, the class an object node instantiates. DoApply
 * starts the dialog on the class named by the node's current "Instantiates" value and limits its
 * choices through AcceptFilter. On OK, it writes the chosen element's fully qualified name back
 * into that property.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Elrevia.Together.Core.UI;
using Elrevia.Together.Core.Util;
using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.DiagramClass.Util;

namespace Elrevia.Together.DiagramClass.Actions
{
	public class ChooseClassAction : BaseDiagramAction
	{
		public ChooseClassAction(ActionInitializer objInitializer, Assembly objAssembly, string sMenuGroupName, string sToolbarGroupName) : base(objInitializer, objAssembly, sMenuGroupName, sToolbarGroupName)
		{
		}

		protected override bool DoCanApply(IActionContext objContext)
		{
			bool bRes = false;

			if (DoIsApplicable(objContext))
			{
				// Unlike DoApply, this read-only check reads the raw context subject rather than
				// GetRealSubject.
				Element objSubject = objContext.Subject;

				if (objSubject != null && !Boolean.TrueString.Equals(objSubject.getPropertyValue("ReadOnly")))
				{
				    bRes = true;
				}
			}

			return bRes;
		}

		protected override bool DoApply(IActionContext objContext)
		{
			bool bRes = false;

			if (CanApply(objContext))
			{
				Entity objSubject = (Entity) GetRealSubject(objContext);
				if (objSubject != null)
				{
					string sFullName = objSubject.getPropertyValue("Instantiates");
					Entity objCurClass = FQNameUtils.FindClassByFQName(sFullName, objSubject);
                    ClassChooser objDlg = new ClassChooser(objCurClass, new AcceptFilter(objSubject), "Help.Topic.ObjectInstantiatesDialog");
					// Cancel, or OK with nothing selected, leaves the property unchanged and
					// returns false.
					if (objDlg.ShowDialog() == DialogResult.OK)
					{
						Entity objClass = (Entity) objDlg.SelectedElement;
						if (objClass != null)
						{
							sFullName = FQNameUtils.GetElementFQN(objClass);
							objSubject.setPropertyValue("Instantiates", sFullName);
							bRes = true;
						}
					}
				}
			}
			
			return bRes;
		}
		protected class AcceptFilter : IAcceptFilter
		{
			public AcceptFilter(Entity entity)
			{
                this._objEntity = entity;
			}

			public bool CanAccept(Element element)
			{
                // The dialog accepts a candidate only if ActionUtils.CanInstantiate allows the
                // subject captured at construction to instantiate it.
                return ActionUtils.CanInstantiate(_objEntity, element);
			}
			private Entity _objEntity;
		}
	}
}
