/*
 * One entry of the dynamic menu built by ChooseClassDynamicAction. It holds the class chosen for
 * that entry and, when applied, stores that class's fully qualified name in the subject's
 * "Instantiates" property. Its menu text comes from the descriptor its creator filled in.
 */
using System;
using System.Reflection;
using Elrevia.Together.Core.Util;
using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DiagramClass.Actions
{
	internal class ChooseMenuAction : BaseDiagramAction
	{
		public ChooseMenuAction(ActionInitializer objInitializer , Assembly objAssembly, string sMenuGroupName, Entity objClass) : base(objInitializer, objAssembly, sMenuGroupName, null)
		{
		  this.m_objClass = objClass;
		}
		
        protected override string DoGetUIResourceText(ActionUIResource enKey)
        {
			string sRes = "";
			switch (enKey)
			{
				case Elrevia.Together.OpenAPI3.Actions.ActionUIResource.ACTIONRESOURCE_TEXT:
					// ChooseClassDynamicAction put this text in the UI descriptor from
					// GetActionText, as a short name or a fully qualified name; every other key
					// uses the base lookup.
					sRes = (string) m_objUIDescriptor[enKey];
					break;
				default:
					sRes = base.DoGetUIResourceText(enKey);
					break;
			}
			
			return sRes;
        }

       protected override bool DoCanApply(IActionContext objContext)
		{
			bool bRes = false;

			if ( StandardIsApplicable(objContext))
			{
				Element objSubject = objContext.Subject;

				// Reads the raw context subject, which DoApply also writes to, rather than
				// GetRealSubject.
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
				Element entity = objContext.Subject;

				if (entity != null)
				{
					// Overwrites any earlier value; the class is fixed at construction, so this
					// entry always applies the same class.
					entity.setPropertyValue("Instantiates", FQNameUtils.GetElementFQN(this.m_objClass));
					bRes = true;
				}
			}
			
			return bRes;
		}
        
        private Entity m_objClass;
	}
}
