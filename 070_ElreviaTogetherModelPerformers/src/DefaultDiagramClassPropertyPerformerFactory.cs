/*
 * Supplies diagram-class property performers whose $name comes from the parent entity, so the
 * diagram element reports the name of the element it belongs to.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.ModelPerformers
{
	public class DefaultDiagramClassPropertyPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new DefaultDiagramClassPropertyPerformer();
		}
	}

	public class DefaultDiagramClassPropertyPerformer : DMDiagramPropertyPerformer
	{
		protected override string DoGetValue(Element objElement, string sPropName)
		{	
			string value = "";
			switch(sPropName){
				case "$name":
					// With no parent, the element's own unique name is used; every other property
					// comes from the base diagram performer.
					Entity parent = objElement.getParent();
					if(parent != null){
						value = parent.getPropertyValue(sPropName);
					}else{
						value =  objElement.getUniqueName().getName();
					}
					break;
				default:
					value = base.DoGetValue(objElement, sPropName);
					break;
			}
			return value;
		}
	}
}
