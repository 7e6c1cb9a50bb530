/*
 * Assigns class-like registration classes in design projects only and returns null elsewhere. An
 * existing element is looked up in the design model, where its mod__interface property decides
 * between the interface and class registration classes. A new element created under a
 * design-project parent is always registered as a class.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;


namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	internal class ClassRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		protected override string GetRegistrationClassForElement(Element element)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(element)) 
			{
				Entity entity = ModelSearchHelper.GetEntity(element);
				IDSElement dsElement = DMPerformerUtil.FindDSElement(entity);
				// An element with no design-model counterpart keeps a null result.
				if (dsElement != null) 
				{
					ret = (DMPerformerUtil.IsTrueValue(dsElement.getProperty("mod__interface")))
					? "rc:design:Interface20" : "rc:design:Class20";
				}
			}
			return ret;
		}

		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Elrevia.Together.OpenAPI3.Model.Elements.Entity parent)
		{
			string ret = null;
			if (ProjectUtils.IsDesignProject(parent)) 
			{
				ret = "rc:design:Class20";
			}
			
			return ret;
		}
	}

}
