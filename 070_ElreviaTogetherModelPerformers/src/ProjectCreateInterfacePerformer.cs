/*
 * Creates a new interface from the performer's Template in the namespace that
 * ProjectCreatePerformer picks, and returns a unique-name descriptor for it.
 */
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class ProjectCreateInterfacePerformerFactory : PerformerFactory
	{
		#region Performer creation

		public Performer createPerformer()
		{
			return new ProjectCreateInterfacePerformer();
		}

		#endregion //Performer creation
	}

	public class ProjectCreateInterfacePerformer : ProjectCreatePerformer
	{
		#region Protected Methods

		protected override UniqueNameDescriptor CreateUNDescriptor(SciNamespace parent)
		{
			UniqueNameDescriptor retDescriptor = null;
			// The interface comes back as a SciClass of kind Interface. A null result leaves the
			// descriptor null, so the base DoCreate records nothing.
			SciClass newClass = SciUtils.AddNewType(parent, SciElementKind.Interface, this.Template);
			if (newClass != null)
			{
				retDescriptor = CMUtil.CreateUNDescriptor(newClass);
			}
			return retDescriptor;
		}

		#endregion //Protected Methods
	}
}
