using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;


namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// an action for creating delegates in class diagrams
	/// </summary>
	public class CreateFunctionDelegateAction : BaseCreateCodeElementAction
	{
		public CreateFunctionDelegateAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, "rc:Delegate")
		{
		}
        
        public CreateFunctionDelegateAction(AbstractAction.ActionInitializer initializer, string regClass)
            : base(initializer, regClass)
        {
        }

        /// <summary>
        /// Checks to see if this action is applicable in the specified context.
        /// The action is applicable when the subject's package or project
        /// has the program language "vbnet" or "delphi".
        /// </summary>
        /// <param name="context">the context of the action.</param>
        /// <returns><code>true</code> if this action is applicable in the specified context.</returns>
        public override bool IsApplicable(IActionContext context)
        {
            // Stays false when the subject or its package is missing, hiding the action.
            bool result = false;
            
            // run through super first
            if (base.IsApplicable(context))
            {
                // obtain the subject from the action context
                var elem = base.GetRealSubject(context);
                if (elem != null) 
                {
                    // resolve package or project
                    Entity packageEntity = null;
                    var elemType =elem.getUniqueName().getMetaclass();
                    if ("Project".Equals(elemType) || "Package".Equals(elemType))
                    {
                        packageEntity = elem;
                    }
                    else
                    {
                        // For any other element the nearest enclosing package decides the
                        // language.
                        packageEntity = ModelSearchHelper.FindParentByMetaclass(elem, "Package");    
                    }
                
                    // verify the program language of the package entity
                    if (packageEntity != null)
                    {
                        var lang = packageEntity.getPropertyValue("$language");
                        // Function delegates are offered only for VB.NET and Delphi.
                        result = "vbnet".Equals(lang) || "delphi".Equals(lang);
                    }
                }
            }

            return result;
        }
	}
}
