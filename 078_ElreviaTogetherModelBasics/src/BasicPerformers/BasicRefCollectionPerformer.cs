/*
 * Concrete performer for reference collection lifecycle actions. Init and modify ask overridable
 * hooks for a bool, and the default hooks always return true. Reload and unload look up the
 * diagram in the design model by the collection's unique-name id and tell the model to reload or
 * unload it. Subclasses override only the hooks they need.
 */
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
  using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
  using Elrevia.Together.OpenAPI3.Model.Elements;
  using Elrevia.Together.DesignModel.DSModel;

  public class BasicRefCollectionPerformer : IPerformer
  {
   
    public virtual object Perform(PerformerAction nAction, params object[] data)
    {
      // Starting at true means reload, unload and any unlisted action all return true; only the
      // init and modify hooks can return false.
      object ret = true;

      switch (nAction)
      {
        case PerformerAction.PA_UPDATE_INIT:
        {
    		ret = Initialized(data[0] as ReferenceCollection);
    	        break;
        }
        case PerformerAction.PA_RELOAD_POST:
        {
    		Reloaded(data[0] as ReferenceCollection);
    		break;
        }
        case PerformerAction.PA_UNLOAD_POST:
        {
    		Unloaded (data[0] as ReferenceCollection);
    		break;
        }
        case PerformerAction.PA_MODIFY:
        {
    		ret = Modified(data[0] as ReferenceCollection, 
                           data[1] as ElementDelta);
    		break;
        }
        
      }

    return ret;
    }
	
     protected virtual bool Initialized(ReferenceCollection refColl)
     {
         return true;
     }

     protected virtual bool Modified(ReferenceCollection refColl, ElementDelta delta)
     {
	 return true;
     }

     protected virtual void Reloaded(ReferenceCollection refColl)
     {	
	  // The diagram is found by the collection's own unique-name id; the as cast yields null if
	  // the element found is not an IDSDiagram.
	  IDSDiagram diagram =  DesignModelAccess.Model.FindById(refColl.getUniqueName().getID()) as
                                  IDSDiagram;

         DesignModelAccess.Model.ReloadDiagram(diagram , true); 
     }

     protected virtual void Unloaded(ReferenceCollection refColl)
     {
	// Same lookup as Reloaded, by the collection's unique-name id, with the result handed straight
	// to UnloadDiagram.
	IDSDiagram diagram = DesignModelAccess.Model.FindById(refColl.getUniqueName().getID()) as IDSDiagram;
						 
        DesignModelAccess.Model.UnloadDiagram(diagram);
     }

  }
}
