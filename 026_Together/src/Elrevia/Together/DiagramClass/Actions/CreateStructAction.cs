/*
 * Creates structs (default registration class rc:Struct). When the new struct's language is vbnet,
 * one public attribute is added to it right after creation.
 */
using System.Collections;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// an action for creating struct in class diagrams
	/// </summary>
	public class CreateStructAction : BaseCreateCodeElementAction
	{
		public CreateStructAction(AbstractAction.ActionInitializer initializer) 
            : base(initializer, "rc:Struct")
		{
		}

        public CreateStructAction(AbstractAction.ActionInitializer initializer, string regClass) 
            : base(initializer, regClass)
		{
		}

        #region prepare execution
        
        /// <summary>
        /// The returned flag is the base result; adding the attribute never changes it.
        /// </summary>
        public override bool Apply(IActionContext context)
        {
            bool result = base.Apply(context);
            if (CreatedEntity != null)
            {
                if (CreatedEntity.getPropertyValue("$language") == "vbnet")
                {
                    // The template's ElementProperties map supplies @visibility = public for the
                    // attribute created below; other languages get no attribute.
                    var attributeTemplate = ModelAccess.getInstance().createEntityTemplate();
                    var hashtable = new Hashtable();
                    attributeTemplate.setObjectPropertyValue("ElementProperties", hashtable);
                    hashtable["@visibility"] = "public";
                    try
                    {
                        // A veto from the model leaves the struct in place, just without the
                        // attribute.
                        CreatedEntity.createChildEntity("rc:Attribute", attributeTemplate);
                    }
                    catch (VetoException)
                    {
                       //ignored, the struct will be created without allowing the adding of the attribute
                    }
                }
            }
            return result;
        }

        #endregion
	}
}
