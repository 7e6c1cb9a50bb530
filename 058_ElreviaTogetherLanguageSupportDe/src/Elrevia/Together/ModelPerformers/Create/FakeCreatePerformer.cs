using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelPerformers.Create
{
	using Elrevia.Together.ModelBasics.BasicPerformers;

	/// <summary>
	/// Performer to create standart element without creating any Sci element
	/// </summary>
	public class FakeCreatePerformer : BasicCreateNodePerformer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public FakeCreatePerformer() { }
		/// <see cref="BasicCreateNodePerformer.Create (Entity, string, Entity)"/>
		override protected UniqueNameDescriptor Create (Entity parent, string childMetaclass, Entity template)
		{
			// Creates no backing element and returns no descriptor.
			return null;
		}
		/// <see cref="BasicCreateNodePerformer.bindModelElement"/>
		override protected void bindModelElement(Entity entity)
		{
			// do not bind model element!!!
		}	
	}
}
