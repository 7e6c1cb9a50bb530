/*
 * Forwards PA_POST_CREATE to an abstract hook with the parent, new child and template from data
 * slots 0 to 2.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;

public abstract class BasicPostCreatePerformer : IPerformer
{
	protected abstract void PostCreate ( Entity parent, Entity child, Entity template );

	public virtual object Perform(PerformerAction nAction, params object[] data)
	{
		// The hook returns nothing, so Perform always returns null.
		object ret = null;

		switch (nAction)
		{
		 	case PerformerAction.PA_POST_CREATE:
       			PostCreate(data[0] as Entity, data[1] as Entity, data[2] as Entity);
		 		break;
		}

		return ret;
	}
}
}
