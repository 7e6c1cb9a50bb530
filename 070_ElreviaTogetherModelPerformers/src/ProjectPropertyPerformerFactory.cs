/*
 * Exposes read-only project properties: the library-import flag, the name, and the path of the IDE
 * project matched by the element's unique name. Every can-set check and every write returns false.
 */
using System;

using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class ProjectPropertyPerformerFactory : PerformerFactory
	{
		#region Performer creation

		public Performer createPerformer()
		{
			return new ProjectPropertyPerformer();
		}

		#endregion //Performer creation
	}

	public class ProjectPropertyPerformer : SciPropertyPerformer
	{
		#region Protected Methods

		protected override string DoGetValue(Element objElement, string sPropertyName)
		{
			string retValue = null;
			SciProject project = SciHelper.FindSciProject(objElement);
			// Library import is an empty string for a library project and null for any other
			// project kind or when no project is found.
			if (PropConverter.PROP_LIBRARYIMPORT.Equals(sPropertyName))
			{	
				if (project != null)
				{					
					retValue = project.Kind == SciProjectKind.Library ? "" : null;
				}
			}
			else if (PropConverter.PROP_NAME.Equals(sPropertyName))
			{
				retValue = project.Name;
			}
			else
			{
				// Path is the only other property answered. The IDE project is looked up by the
				// element's unique-name name, and any other property name returns null.
				IIdeProject ideProject = IdeCoreAccess.ProjectGroup.FindProject(objElement.getUniqueName().getName());
				if (ideProject != null && PropConverter.PROP_PATH.Equals(sPropertyName))
				{
					retValue = ideProject.Path;
				}
			}

			return retValue;
		}

		protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement)
		{
			return false;
		}

		protected override bool DoSetValue(string sPropName, string sPropValue, Element objElement)
		{
			return false;
		}

		#endregion //Protected Methods
	}
}
