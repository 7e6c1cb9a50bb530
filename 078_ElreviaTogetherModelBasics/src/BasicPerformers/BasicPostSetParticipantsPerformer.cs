/*
 * Forwards PA_POST_SET_PARTICIPANTS to an abstract hook with the link entity and its source and
 * destination entities, taken from data slots 0 to 2.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
 using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
 using Elrevia.Together.OpenAPI3.Model.Elements;
 using Elrevia.Together.OpenAPI3.Model.Utils;
 using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

 public abstract class BasicPostSetParticipantsPerformer : IPerformer
 {
   protected abstract void PostSetParticipants(Entity link, Entity source, Entity destination);

   public virtual object Perform(PerformerAction nAction, params object[] data)
   {
     object ret = null;

     switch (nAction)
     {
       case PerformerAction.PA_POST_SET_PARTICIPANTS:
         {
    	    // Perform returns null whatever the hook does, so callers get no result from this
    	    // action.
    	    PostSetParticipants(data[0] as Entity, data[1] as Entity, data[2] as Entity);
    	    break;
    	 }
     }

     return ret;
   }
  }
}
