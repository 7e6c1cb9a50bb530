/*
 * Base for performers that answer single-element paste requests. Perform maps each pair of paste
 * actions onto one of four abstract hooks. It reads the element, target container, clipboard
 * buffer and template from fixed slots 0 to 3 of the data array. Subclasses supply the checks and
 * the copy or move work, and GetEntity lets them treat a shortcut Reference and the Entity it
 * holds alike. The move hook can swap the container, and Perform writes that choice back into the
 * caller's array.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
	
	public abstract class BasicPasteElementPerformer : IPerformer
	{
	   protected  abstract bool CanCopy(Element element, Entity container, IClipboardBuffer buffer, Entity template);
	  
	   protected abstract  Element Copy( Element element, Entity container, IClipboardBuffer buffer, Entity template);
	
	   protected abstract bool CanMove( Element element, Entity container, Entity template);
	
	   protected abstract UniqueNameDescriptor Move(Element element,  ref Entity container, Entity template);
	 
	   public virtual object Perform(PerformerAction nAction, params object[] data)
	   {
	 	// Unmatched actions call no hook and return a boxed false.
	 	object ret = false;
	
	 	Entity container;
	 	
	 	switch (nAction)
	 	{
	 		case PerformerAction.PA_CAN_COPY:
	 		case PerformerAction.PASTE_ELEMENT_EXECUTION:
	 			ret = CanCopy(data[0] as Element, data[1] as Entity, data[2] as IClipboardBuffer,
	 						data[3] as Entity);
		 		break;	
	 		case PerformerAction.PA_COPY:
	 		case PerformerAction.PASTE_ELEMENT_ADD_EXECUTION:
	 			ret = Copy(data[0] as Element, data[1] as Entity, data[2] as IClipboardBuffer,
	 						data[3] as Entity);
	 			break;	
	 		case PerformerAction.PA_CAN_MOVE:
	 		case PerformerAction.PASTE_ELEMENT_CHECK:
	 			// Slot 2 is skipped for moves, but the array still needs four entries because slot
	 			// 3 is read.
	 			ret = CanMove(data[0] as Element, data[1] as Entity, data[3] as Entity);
	 			break;	
	 		case PerformerAction.PA_MOVE:
	 		case PerformerAction.PASTE_FIND_UIN_ENTRY:
	 			container = data[1] as Entity;
	 			ret = Move(data[0] as Element, ref container, data[3] as Entity);
	 			// Writing the possibly replaced container back into data[1] is how the caller
	 			// learns the final target, since Move returns only a name descriptor.
	 			data[1] = container;
	 			break;
	 		
	 		}
	 	
	 		return ret;
	   }
	
	   /// <summary>
	   /// Gets the Entity, given an Element, taking shortcuts into account.
	   /// Note that an external Reference(shortcut) contains an internal Entity.
	   /// </summary>
	   /// <param name="element">Element can be either an Entity or a Reference</param>
	   protected Entity GetEntity(Element element)
	   {
	    	if (element == null)
	    	{
	    		return null;
	    	}
	    	
	    	// A Reference yields the Entity it holds; anything else is cast with as, so an Element
	    	// that is neither gives null.
	    	if (element is Reference)	
	    	{
	    		return (element as Reference).getEntity();	
	    	}
	    	
	    	return element as Entity;
	   }
	}
}
