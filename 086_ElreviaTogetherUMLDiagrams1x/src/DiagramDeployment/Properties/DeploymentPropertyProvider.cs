/*
 * Lists which shared property definitions apply to Nodes and to the Deployment Diagram. The
 * constructor registers both lists under the given group, which DiagramModule passes as
 * "Module.Diagram.Deployment".
 */
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Properties
{
	public class DeploymentPropertyProvider : PropertyExtensionProvider
	{
		public DeploymentPropertyProvider(string group) : base(group)
		{
			nodeProperties();
			deployDiagramProperties();
		}
		
		private void nodeProperties()
		{
			// Nodes also get the component type and explanation entries, which the diagram list
			// lacks. The diagram list instead has alias and diagram stereotype.
			string[] nodeProperties = {
				 "$property.common.name" 
				 ,"$property.common.foregroundcolor" 
				 ,"$property.common.backgroundcolor" 
				 ,"$property.common.stereotype" 
				 ,"$property.component.type" 
				 ,"$property.common.explanation" 
				 ,"$property.common.custom_property" 
				 ,"$property.common.description" 
			};
			
			AddPropertyInfo(nodeProperties, "Node");
		}
		
		private void deployDiagramProperties()
		{
			string[] baseAndUseCaseProperties = {
				 "$property.common.alias"
				 ,"$property.common.name"
				 ,"$property.common.diagram_stereotype"
				 ,"$property.common.custom_property"
				 ,"$property.common.description"
				 ,"$property.common.foregroundcolor"
				 ,"$property.common.backgroundcolor"
			};
			
			AddPropertyInfo(baseAndUseCaseProperties, "Deployment Diagram");
		}
	}
}
