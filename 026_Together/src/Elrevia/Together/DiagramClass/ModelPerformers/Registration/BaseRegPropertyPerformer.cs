namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration
{
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.InternalAPI.Util;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Registration.BaseRegPropertyPerformer) ENABLED START*/
	internal class BaseRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		#region attrs
		/// <summary>
		/// Registration classes supplied by the subclass. Which one applies depends on whether the
		/// parent has $isSourceCode.
		/// </summary>
		private string mySourceCodeRegistrationClass;
		private string myDesignRegistrationClass;
		#endregion

		#region ctor
		/// <summary>
		/// It is public constructor accesible by any one
		/// </summary>
		/// <param name="scRegclass">
		/// It corresponds to the corect registration class for source code elements, 
		/// in the source of UML1.x profile.
		/// </param>
		/// <param name="designRegclass">
		/// It corresponds to the code design registration class, 
		/// in the source of UML1.x profile.
		/// </param>
		public BaseRegPropertyPerformer(string scRegclass, string designRegclass) 
		{
			mySourceCodeRegistrationClass = scRegclass;
			myDesignRegistrationClass = designRegclass;
		}
		#endregion

		#region Overrides of RegaistrationClassPropertyPerformer
		protected override string GetRegistrationClassForElement(Element element)
		{
			string realClass = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string language = project.getPropertyValue("$profile");
			// Only the uml15 profile is handled. Every other profile yields null.
			if ("uml15" == language)  
			{
				// Only the presence of $isSourceCode is tested, not its value.
				if (element.getParent().hasProperty("$isSourceCode"))
				{
					realClass = mySourceCodeRegistrationClass;
				}
				else 
				{
					realClass = myDesignRegistrationClass;
				}
			}
			return realClass;
		}

		/// <summary>
		/// For a new element, the parent passed in is tested instead of the element's own parent.
		/// </summary>
		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent)
		{
			string realClass = null;       
			Entity project = ModelSearchHelper.FindParentByMetaclass(parent, "Project", true);

			string language = project.getPropertyValue("$profile");
			if ("uml15" == language)
			{
				if (parent.hasProperty("$isSourceCode"))
				{
					realClass = mySourceCodeRegistrationClass;
				}
				else
				{
					realClass = myDesignRegistrationClass;
				}
			}
			return realClass;
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
