/*
 * Adds a new child namespace under the namespace that ProjectCreatePerformer picks and returns a
 * unique-name descriptor for it. Unlike the class and interface creators, it uses no template.
 */
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class ProjectCreatePackagePerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new ProjectCreatePackagePerformer();
		}
	}

	public class ProjectCreatePackagePerformer : ProjectCreatePerformer
	{

		#region Protected Methods

		protected override UniqueNameDescriptor CreateUNDescriptor(SciNamespace parent)
		{
			UniqueNameDescriptor retDescriptor = null;
            // If no namespace is added, null is returned and the base DoCreate leaves the
            // descriptor unset.
            SciNamespace newPackage = SciUtils.AddNewNamespace(parent);
            if (newPackage != null )
			{
                retDescriptor = CMUtil.CreateUNDescriptor(newPackage);
            }
            return retDescriptor;
		}

		#endregion //Protected Methods
	}
}
