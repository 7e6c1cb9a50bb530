/*
 * Forwards PA_POST_CREATE to an abstract hook for a new Reference. It reads the parent Reference,
 * child Reference and owning ReferenceCollection from data slots 0 to 2, and Perform always
 * returns null.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
   using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
   using Elrevia.Together.OpenAPI3.Model.Elements;

   public abstract class BasicPostReferenceCreatePerformer : IPerformer
   {
 protected abstract void PostCreate(Reference parent, Reference child, ReferenceCollection refCollection);

 public virtual object Perform(PerformerAction nAction, params object[] data)
 {
    object ret = null;

    switch (nAction)
    {
      case PerformerAction.PA_POST_CREATE:
       {
     PostCreate(data[0] as Reference, data[1] as Reference, data[2] as ReferenceCollection);
     break;
       }
    }

    return ret;
 }
   }
}
