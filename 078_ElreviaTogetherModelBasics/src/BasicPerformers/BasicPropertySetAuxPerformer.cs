/*
 * Maps the property check and set actions onto two abstract hooks. Each reads the element,
 * property name, value string and template element from data slots 0 to 3. The check's bool or the
 * Property returned by the set becomes Perform's return value; other actions return null.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
 using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
 using Elrevia.Together.OpenAPI3.Model.Elements;

 public abstract class BasicPropertySetAuxPerformer : IPerformer
 {
 /// <summary>
 /// Optionally, the data array contains the template element
 ///  (factored from 7.3). 
 /// </summary>
 protected abstract bool CanSetValue(Element element, string propName, string propValue, Element template);
 protected abstract Property SetValueAux(Element element, string propName, string propValue, Element template);

  public virtual object Perform(PerformerAction nAction, params object[] data)
  {
      object ret = null;

      switch (nAction)
      {
	case PerformerAction.PA_CAN_SET_VALUE:
    		 // A fourth slot is read here, so callers must send four entries even when there is no
    		 // template element.
    		 ret = CanSetValue(data[0] as Element, data[1] as string, data[2] as string, data[3] as Element);

    		 break;

	case PerformerAction.PA_SET_VALUE:
		 ret = SetValueAux(data[0] as Element, data[1] as string, data[2] as string, data[3] as Element);
		 break;
    	}

    	return ret;
  }
 }
}
