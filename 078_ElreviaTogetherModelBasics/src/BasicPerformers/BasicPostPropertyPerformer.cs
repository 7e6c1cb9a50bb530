/*
 * Forwards PA_POST_SET_VALUE to an abstract hook with the element, property name, new value and
 * old value from data slots 0 to 3. Perform returns null for every action.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
   using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
   using Elrevia.Together.OpenAPI3.Model.Elements;

   public abstract class BasicPostPropertyPerformer : IPerformer
   {
 protected abstract void PostSetValue(Element element, string propName, string newValue, string oldValue);

 public virtual object Perform(PerformerAction nAction, params object[] data)
 {
    object ret = null;

    switch (nAction)
    {
      case PerformerAction.PA_POST_SET_VALUE:
       {
     // The new value comes before the old one in the array, in the same order as the hook's
     // parameters.
     PostSetValue(data[0] as Element, data[1] as string, data[2] as string, data[3] as string);
     break;
       }
    }

    return ret;
 }
   }
}
