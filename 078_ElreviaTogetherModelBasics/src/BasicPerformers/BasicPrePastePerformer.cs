/*
 * Lets a subclass adjust the element array before a paste runs. Copy and move actions call
 * abstract hooks that receive the array by ref, and Perform stores the result back into data slot
 * 0 for the caller.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
 using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
 using Elrevia.Together.OpenAPI3.Model.Elements;
 using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

 public abstract class BasicPrePastePerformer : IPerformer
 {
  protected abstract void Copy(ref Element[] elements, Entity container, IClipboardBuffer buffer, Entity template);

  protected abstract void Move(ref Element[] elements, Entity container, Entity template);

  public virtual object Perform(PerformerAction nAction, params object[] data)
  {
    object ret = null;

    Element[] elements = data[0] as Element[];

    // 085's launcher sends a paste with a buffer (a copy) as PASTE_ELEMENT_ADD_EXECUTION and one
    // without (a move) as PASTE_FIND_UIN_ENTRY.
    switch (nAction)
    {
      case PerformerAction.PA_COPY:
      case PerformerAction.PASTE_ELEMENT_ADD_EXECUTION:
        {
    	Copy(ref elements, data[1] as Entity, data[2] as IClipboardBuffer, data[3] as Entity);
    	break;
	}
      case PerformerAction.PA_MOVE:
      case PerformerAction.PASTE_FIND_UIN_ENTRY:
	{
		Move(ref elements, data[1] as Entity, data[3] as Entity);
    		break;
    	}
    }

    // This write runs for every action, so after an unmatched action slot 0 holds the cast result,
    // which is null if it did not contain an Element[].
    data[0] = elements;

    return ret;
  }
}
}
