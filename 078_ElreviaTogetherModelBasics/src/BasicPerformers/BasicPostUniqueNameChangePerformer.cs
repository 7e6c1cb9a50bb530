/*
 * Routes two unique-name notifications to abstract hooks. One handles an entity whose unique name
 * changed and receives the new and old name strings. The other handles a Reference whose origin
 * entity's unique name changed. The data layout differs per action: two slots for the Reference
 * case and three for the entity case.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
 using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
 using Elrevia.Together.OpenAPI3.Model.Elements;

 public abstract class BasicPostUniqueNameChangePerformer : IPerformer
 {
    protected abstract void PostUniqueNameChanged(Entity entity, string newPuin, string oldPuin);
    protected abstract void PostOriginUniqueNameChanged(Reference reference, string newOriginEntityUin);

    public virtual object Perform(PerformerAction nAction, params object[] data)
    {
      object ret = null;

      switch (nAction)
      {
        case PerformerAction.PA_POST_UNIQUENAMECHANGED:
        {
        	// The new name comes before the old one, in slots 1 and 2.
        	PostUniqueNameChanged(data[0] as Entity, data[1] as string, data[2] as string);
        	break;
        }
        case PerformerAction.PA_POST_ORIGIN_UNIQUENAMECHANGED:
        {
        	PostOriginUniqueNameChanged(data[0] as Reference, data[1] as string);
        	break;
        }
      }

      return ret;
    }
 }
}
