/*
 * Default viewmap behaviour for subclasses to refine: a container resolves to the model parent,
 * and children get no view and are neither added nor removed. A shape is rebuilt on modify only
 * when its element carries a one-shot rebuild marker. Only createDiagramElement is left abstract.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram.Viewmap 
{
	/// <summary>
	/// Summary description for BaseViewmap.
	/// </summary>
	public abstract class BaseViewmap: IViewmap
	{
		#region IViewamp Member
		public abstract IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view);

		/// <summary>
		/// Ignores the diagram and returns the reference's parent in the model.
		/// </summary>
		public virtual Reference resolveContainer(Reference reference, IDiagramDrawing diagram) 
		{
			return reference.getParentReference();
        }
		
		/// <summary>
		/// Consumes the $rebuild_shape marker: when it is set, it is cleared and true is returned,
		/// so a second call returns false until the marker is set again.
		/// </summary>
		public virtual bool doesElementHaveToBeRebuiltOnModify(IDiagramElement diagel) 
		{
			bool result = false;
			if (diagel.ElementReference.getObjectPropertyValue("$rebuild_shape") != null) 
			{
				diagel.ElementReference.setObjectPropertyValue("$rebuild_shape", null);
				result = true;
			}
			return result;
		}

		public virtual string getChildShapeView(IDiagramElement parent, Reference reference) 
		{
			return "Nothing";
		}

		public virtual bool addChildElement(IDiagramElement parent, IDiagramElement child) 
		{
			return false;
		}

		public virtual bool removeChildElement(IDiagramElement parent, IDiagramElement child) 
		{
			return false;
		}

		public virtual bool doesParentHaveToBeRebuiltOnChildRemove(IDiagramElement parent, IDiagramElement child) 
		{
			return false;
		}
		#endregion
	}
}
