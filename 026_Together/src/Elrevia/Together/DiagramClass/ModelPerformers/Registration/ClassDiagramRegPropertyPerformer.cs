/*
 * Chooses the registration class of a class or package diagram from the project's "$language"
 * property and the diagram's design-model element. Existing diagrams flagged "$defaultDiagram"
 * become package diagrams. Diagrams looked up by metaclass always become class diagrams, in either
 * the design form or the general form.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration
{
	using Elrevia.Together.DesignModel.DSModel;
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.ModelBasics.DesignPerformers;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.InternalAPI.Util;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Registration.ClassDiagramRegPropertyPerformer) ENABLED START*/

	internal class ClassDiagramRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		#region ctor

		public ClassDiagramRegPropertyPerformer()
		{
		}
		#endregion

		#region Overrides of RegaistrationClassPropertyPerformer
		protected override string GetRegistrationClassForElement(Element element)
		{
			string realClass = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			// Unlike the other registration performers here, this reads the project's "$language",
			// not "$profile". Only the exact value "design" picks the design names.
			string language = project.getPropertyValue("$language");
			IDSElement dsEl = DMPerformerUtil.FindDSElement(entity);
			// With no design-model element found, the result is null regardless of language.
			if (dsEl != null)
			{
				if (language == "design")
				{
					//it is for design syntax
					if (DMPerformerUtil.IsTrueValue(dsEl.getProperty("$defaultDiagram")))
						realClass = "rc:Design Package Diagram";
					else
						realClass = "rc:Design Class Diagram";
				}
				else
				{
					//it is UML general syntax
					if (DMPerformerUtil.IsTrueValue(dsEl.getProperty("$defaultDiagram")))
						realClass = "Package Diagram";
					else 
						realClass = "Class Diagram";
				}
			}
			return realClass;
		}
    
		/// <summary>
		/// Neither the metaclass nor the template is read; the project language alone decides.
		/// </summary>
		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent)
		{
			string realClass = null;       
			Entity project = ModelSearchHelper.FindParentByMetaclass(parent, "Project", true);
			string language = project.getPropertyValue("$language");
			if (language == "design")
			{
				realClass = "rc:Design Class Diagram";
			}
			else
			{
				realClass = "Class Diagram";
			}
			return realClass;
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
