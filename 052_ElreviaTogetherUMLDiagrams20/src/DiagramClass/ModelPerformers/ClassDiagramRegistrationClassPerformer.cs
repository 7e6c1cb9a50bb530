/*
 * Maps a diagram to its registration class only when the nearest Project ancestor has $language
 * equal to design; any other language yields null. For an existing diagram, the design-model
 * element's $defaultDiagram flag picks the package diagram over the class diagram, while a diagram
 * being created under a parent always gets the class diagram.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	internal class ClassDiagramRegistrationClassPerformer : RegistrationClassPropertyPerformer
	{
		protected override string GetRegistrationClassForElement(Element element)
		{
			string ret = null;
            Entity entity = ModelSearchHelper.GetEntity(element);
            Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
            string language = ((PropertyMap)project).getPropertyValue("$language");
            IDSElement dsElement = DMPerformerUtil.FindDSElement(entity);
            // Without a design-model element the result stays null, even inside a design project.
            if (dsElement != null && language == "design")
            {
                // Example: a design-model element whose $defaultDiagram reads as true gets
                // rc:Design Package Diagram 20, and any other value gives rc:Design Class Diagram
                // 20.
                ret = (DMPerformerUtil.IsTrueValue(dsElement.getProperty("$defaultDiagram")))
                      ? "rc:Design Package Diagram 20"
                      : "rc:Design Class Diagram 20";
            }    
            return ret;
		}

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Elrevia.Together.OpenAPI3.Model.Elements.Entity parent)
		{
			string ret = null;
            // Only the language is checked here, because there is no existing design-model element
            // to inspect.
            Entity project = ModelSearchHelper.FindParentByMetaclass(parent, "Project", true);
            string language = ((PropertyMap)project).getPropertyValue("$language");
            if (language == "design")
            {
                ret = "rc:Design Class Diagram 20";
            }
            return ret;	
		}
	}

}
