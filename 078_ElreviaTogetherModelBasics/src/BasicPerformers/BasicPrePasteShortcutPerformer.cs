/*
 * Lets a subclass replace the element array before shortcuts are pasted. The hook gets the array
 * by ref, plus the container, a copying flag and a template, and the result goes back into data
 * slot 0.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
 using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
 using Elrevia.Together.OpenAPI3.Model.Elements;

 public abstract class BasicPrePasteShortcutPerformer : IPerformer
 {
    protected abstract void Paste(ref Element[] elements, Entity container, bool copying, Entity template);

    public virtual object Perform(PerformerAction nAction, params object[] data)
    {
      object ret = null;

      Element[] elements = data[0] as Element[];

      switch (nAction)
      {
        case PerformerAction.PA_CREATE_SHORTCUT:
        case PerformerAction.PASTE: // as 085's launcher sends it
       {
     // Slot 2 is unboxed to bool, so it must hold a boxed bool or the call throws.
     Paste(ref elements, data[1] as Entity, (bool) data[2], data[3] as Entity);
     break;
       }
      }

      data[0] = elements;

      return ret;
   }
  }
}
