using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelPerformers.Delete;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Delete
{
	/// <summary>
	/// Units can never be deleted through this performer.
	/// </summary>
	internal class UnitDeletePerformer : SciDeletePerformer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public UnitDeletePerformer()
		{}
		
		/// <summary>
		/// Returns true if can set operation
		/// </summary>
		/// <param name="entity">entity to be deleted</param>
		/// <returns>true if can delete operation</returns>
		override protected bool CanDelete(Entity entity)
		{
			// Refused for every entity, whatever its state.
			return false;
		}

	}
}
