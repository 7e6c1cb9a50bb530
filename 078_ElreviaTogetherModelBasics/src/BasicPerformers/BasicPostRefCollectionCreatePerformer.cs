/*
 * Forwards PA_POST_CREATE to an abstract hook for a newly created reference collection. It passes
 * the parent entity, the collection and a template collection from data slots 0 to 2.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
 using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
 using Elrevia.Together.OpenAPI3.Model.Elements;

 public abstract class BasicPostRefCollectionCreatePerformer : IPerformer
 {
   protected abstract void PostCreate(Entity parent, ReferenceCollection refCollection, ReferenceCollection template);

   public virtual object Perform(PerformerAction nAction, params object[] data)
   {
     object ret = null;

     switch (nAction)
     {
       case PerformerAction.PA_POST_CREATE:
         {
    		// A slot of the wrong type reaches the hook as null rather than throwing.
    		PostCreate(data[0] as Entity, data[1] as ReferenceCollection, data[2] as ReferenceCollection);
    		break;
	}
     }

     return ret;
  }
 }
}
