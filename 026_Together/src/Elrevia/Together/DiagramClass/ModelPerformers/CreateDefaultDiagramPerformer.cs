/*
 * Creates a default diagram for an entity. The diagram is named after the parent's $name, and once
 * the design-side diagram exists it gets the parent's ID as its auto source id and $defaultDiagram
 * = True.
 */
using System;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSManager;
using Elrevia.Together.OpenAPI3.Model.Extension;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class CreateDefaultDiagramPerformer : CreateRefCollectionPerformer
	{
		protected override string generateDiagramName(Entity parent, string metaclass, Entity template)  
		{
			return parent.getPropertyValue("$name");
		}

		/// <summary>
		/// Runs after the design-side diagram exists, so both the descriptor and the flag are set
		/// on the created diagram.
		/// </summary>
		protected override void AfterCreateDSDiagram(Entity parent, IDSDiagram dsDiagram, DesignUniqueNameDescriptorAdapter descriptor)  
		{
			descriptor.setAutoSourceId(parent.getUniqueName().getID());
			dsDiagram.setProperty("$defaultDiagram", Boolean.TrueString);
		}
	}
}
