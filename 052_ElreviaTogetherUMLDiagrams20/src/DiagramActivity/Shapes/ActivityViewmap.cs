/*
 * Builds ActivityShape20 for the top view and hands child add and remove to it; children get the
 * "Top" view only under a "Top" parent, otherwise "Nothing". It asks for a parent rebuild when a
 * partition is removed, and for a rebuild on modify when the base rule says so or when
 * "$annotation_view" no longer matches the shape's split flag.
 */
using System;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	public class ActivityViewmap : MutableNodeViewmap
	{
		public ActivityViewmap()
		{
		}
		
		public override string getChildShapeView(IDiagramElement parent, Reference reference)
		{
			return (parent.ShapeView == "Top") ? "Top" : "Nothing";
		}
		
		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
		{
			return new ActivityShape20(reference, parent);
		}
		
		public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return (parent as ActivityShape20).addDiagramElement(child);
		}
		
		public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
		{
			return (parent as ActivityShape20).removeDiagramElement(child);
		}
		
		/// <summary>
		/// Children are placed in containers built around partitions, so removing an
		/// ActivityPartition rebuilds the whole activity.
		/// </summary>
		public override bool doesParentHaveToBeRebuiltOnChildRemove(IDiagramElement parent, IDiagramElement child)
		{
			String metaclass = child.ElementEntity.getUniqueName().getMetaclass();
			
			bool result = "ActivityPartition" == metaclass;
			
			return result;
		}
		
		public override bool doesElementHaveToBeRebuiltOnModify(IDiagramElement diagel) 
		{
			bool result = base.doesElementHaveToBeRebuiltOnModify(diagel);
			
			if(!result)
			{
				bool b1 = !(diagel as ActivityShape20).isSplitted();
				bool b2 = diagel.ElementReference.hasProperty("$annotation_view");
				
				// XOR is true when the shape is split but the property is now present, or the
				// reverse; split is fixed in the constructor, so only a rebuild can switch
				// layouts.
				result = b1 ^ b2;
			}

			return result;
		}
	}
}
