/*
 * Routes the two shortcut actions to an abstract check and an abstract create. Each receives the
 * element array, container, a copying flag and a template from data slots 0 to 3; other actions
 * return a boxed false.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;

public abstract class BasicPasteShortcutPerformer : IPerformer
{
 protected abstract bool CanPaste(Element[] elements, Entity container, bool copying, Entity template);

 protected abstract bool Paste(Element[] elements, Entity container, bool copying, Entity template);

 public virtual object Perform(PerformerAction nAction, params object[] data)
 {
 	object ret = false;

 	switch (nAction)
 	{
 		case PerformerAction.PA_CAN_CREATE_SHORTCUT:
		 	// The (bool) cast unboxes slot 2, so it must hold a boxed bool; null or another type
		 	// throws instead of becoming false.
		 	ret = CanPaste(data[0] as Element[], data[1] as Entity, (bool) data[2], data[3] as Entity);
		 	break;

        case PerformerAction.PA_CREATE_SHORTCUT:
		 	ret = Paste(data[0] as Element[], data[1] as Entity, (bool) data[2], data[3] as Entity);
		 	break;
 		}

 		return ret;
 	}
}
}
