using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Delete
{
	/// <summary>
	/// Deletes default a default diagram if the UML element it belongs to
	/// is already deleted.
	/// </summary>
	public class DeleteDefaultDiagramPerformer : DMDeletePerformer
	{
		/// <summary>
		/// Default behavior is override to try to delete the default diagrams that,
		/// for some reason, were not deleted when their owner was deleted.
		/// </summary>
		/// <param name="entity">Entity to be deleted</param>
		/// <returns>true if entity can be deleted, false otherwise</returns>
		protected override bool CanDelete( Entity entity )
		{
			// if default diagram is in deleted model element, delete
			return ( ( ( Element )entity ).getParent() != null ) &&
					( ( Element )( ( Element )entity ).getParent() ).isDeleted() &&
					base.CanDelete( entity );
		}
	}
}
