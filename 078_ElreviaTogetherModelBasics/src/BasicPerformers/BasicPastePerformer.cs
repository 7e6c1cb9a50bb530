/*
 * Base for performers that paste a whole array of elements at once. Perform reads the element
 * array, container, clipboard buffer and template from data slots 0 to 3. It passes them to one of
 * four abstract hooks, and the hook's bool result becomes the return value. Unlike the
 * single-element base, it answers only the four PA_ actions, and the container is passed by value,
 * so a move cannot redirect it.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
      public abstract class BasicPastePerformer : IPerformer
      {
       		protected abstract bool CanCopy(Element[] elements, Entity container, IClipboardBuffer buffer, Entity template);
       		protected abstract bool Copy( Element[] elements, Entity container, IClipboardBuffer buffer, Entity template);

       		protected abstract bool CanMove( Element[] elements, Entity container, Entity template);
       		protected abstract bool Move(Element[] elements, Entity container, Entity template);

       		public virtual object Perform(PerformerAction nAction, params object[] data)
       		{
    	   		// Any other action returns a boxed false without calling a hook.
    	   		object ret = false;

    	   		switch (nAction)
    	   		{
    	  	  		case PerformerAction.PA_CAN_COPY:
       		     			ret = CanCopy(data[0] as Element[], data[1] as Entity, data[2] as IClipboardBuffer, data[3] as Entity);
       		     			break;		
        				case PerformerAction.PA_COPY:
       		    	 		ret = Copy(data[0] as Element[], data[1] as Entity, data[2] as IClipboardBuffer, data[3] as Entity);
       		     			break;		 
        				case PerformerAction.PA_CAN_MOVE:
       		    	 		// Moves skip slot 2 but still read slot 3, so the array needs four
       		    	 		// entries.
       		    	 		ret = CanMove(data[0] as Element[], data[1] as Entity, data[3] as Entity);
       		     			break;		 
        				case PerformerAction.PA_MOVE:
       		    	 		ret = Move(data[0] as Element[], data[1] as Entity, data[3] as Entity);
       		     			break;		 
     	   			}

     	   			return ret;
   	   	}    
       }
}
