/*
 * Creates a new class from the performer's Template in the namespace that ProjectCreatePerformer
 * picks, and returns a unique-name descriptor for it.
 */
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class ProjectCreateClassPerformerFactory : PerformerFactory
	{
		#region Performer creation

		public Performer createPerformer()
		{
			return new ProjectCreateClassPerformer();
		}

		#endregion //Performer creation
	}

	public class ProjectCreateClassPerformer : ProjectCreatePerformer
	{
		#region Protected Methods

		protected override UniqueNameDescriptor CreateUNDescriptor(SciNamespace parent)
		{
			UniqueNameDescriptor retDescriptor = null;
			// When AddNewType gives null, the descriptor stays null, and the base DoCreate then
			// sets no descriptor.
			SciClass newClass = SciUtils.AddNewType(parent, SciElementKind.Class, this.Template);
			if (newClass != null)
			{
				retDescriptor = CMUtil.CreateUNDescriptor(newClass);
			}
			return retDescriptor;
		}

		#endregion //Protected Methods
	}
}
