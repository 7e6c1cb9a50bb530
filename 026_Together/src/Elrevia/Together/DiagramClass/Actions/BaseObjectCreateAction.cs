/*
 * Creates a new model element of the configured metaclass for an object node and links the node to
 * it. DoCanApply and DoApply both find the Package or Project that directly owns the node's
 * nearest ELEMENT-typed ancestor. DoCanApply asks ModelActionHelper whether that container may
 * hold the metaclass. DoApply creates the element there and stores its fully qualified name in the
 * node's "Instantiates" property. DoApply runs CanApply again first, so both methods make the same
 * checks.
 */
using System;
using System.Reflection;
using Elrevia.Together.Core.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.DiagramClass.Util;
using Elrevia.Together.DiagramBasics.Actions;

namespace Elrevia.Together.DiagramClass.Actions
{
	internal class BaseObjectCreateAction : BaseCreateNodeAction
	{
	  
	    public BaseObjectCreateAction(ActionInitializer objInitializer, Assembly objAssembly, string sMenuGroupName, string sToolbarGroupName, string sMetaclass) : base(objInitializer, objAssembly, sMenuGroupName, sToolbarGroupName, sMetaclass)
	    {
	    }

		protected override bool DoCanApply(IActionContext objContext)
		{
			bool bRes = false;

			if (StandardIsApplicable(objContext))
			{
				Element objSubject = GetRealSubject(objContext);

				// Only the exact string "True" marks the subject read-only, because
				// Boolean.TrueString is "True" and string Equals is case-sensitive; a missing
				// value or any other value lets creation go ahead.
				if (objSubject != null && !Boolean.TrueString.Equals(objSubject.getPropertyValue("ReadOnly")))
				{
                    Entity objReferred = FindElementCanCreate(objSubject);
                    bRes = ModelActionHelper.CanCreate(objReferred, m_sMetaclassToCreate);

				}
			}

			return bRes;
		}

		protected override bool DoApply(IActionContext objContext)
		{
			bool bRes = false;

		    if (CanApply(objContext))
			{
				Entity entity = (Entity) GetRealSubject(objContext);

				if (entity != null)
				{
                    Entity objReferred = FindElementCanCreate(entity);
                    if (objReferred != null)
                    {
                        Entity objTemplate = objContext.Template;
                        // The new element is placed in the owning container found above, which is
                        // identified by its unique-name ID, and is built from the context's
                        // template.
                        Entity objCreated = ModelActionHelper.Create(objReferred.getUniqueName().getID(), m_sMetaclassToCreate, -1, objTemplate);
                        if (objCreated != null)
                        {
                            ActionUtils.GetInstantiatedClass(entity);

                            // The link is made only after creation succeeds, so a failed Create
                            // leaves "Instantiates" unchanged and DoApply returns false.
                            entity.setPropertyValue("Instantiates", FQNameUtils.GetElementFQN(objCreated));

                            bRes = true;

                        }
                    }
				}
			}
	            
			return bRes;
		}
	 	
	 	#region private method
	 	private Entity FindElementCanCreate(Element objCurr)
        {
            Entity objRes = null;
            // Climbs the parents until it reaches a node of type ELEMENT; if there is none,
            // objCurr ends as null and the method returns null.
            while (objCurr != null && objCurr.getElementType() != Element.ElementType.ELEMENT)
            {
                objCurr = objCurr.getParent();
            }

            if (objCurr != null)
            {
                Entity objPackage = objCurr.getParent();
                if (objPackage != null)
                {
                    string sType = objPackage.getUniqueName().getMetaclass();
                    // Only a Package or Project parent qualifies; any other parent gives null, and
                    // DoApply then creates nothing.
                    if ("Package".Equals(sType) || "Project".Equals(sType))
                    {
                        objRes = objPackage;
                    }


                }
            }

            return objRes;

        }
        #endregion
	}
}
