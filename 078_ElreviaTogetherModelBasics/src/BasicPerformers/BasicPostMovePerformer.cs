/*
 * Forwards PA_POST_MOVE to an abstract hook with the moved entity, its former unique-name string,
 * its former parent and a parent Reference from data slots 0 to 3.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
  using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
  using Elrevia.Together.OpenAPI3.Model.Elements;

    public abstract class BasicPostMovePerformer : IPerformer
    {
	/// <summary>
	/// Optionally, the data array contains the parent Reference
	///  (factored from 7.3). 
	/// </summary>
       protected abstract void PostMove ( Entity movedEntity, string oldUin, Entity oldParent, Reference parentReference );

  	public virtual object Perform(PerformerAction nAction, params object[] data)
  	{
    		object ret = null;

    		switch (nAction)
    		{

			 case PerformerAction.PA_POST_MOVE:
			// Each slot is cast with as, so a null or wrongly typed entry reaches PostMove as
			// null; slot 3 must still exist in the array.
			PostMove(data[0] as Entity, data[1] as string, data[2] as Entity, 
				     data[3] as Reference);
			 
			 break;

    		}

    		return ret;
  	}
    }
}
