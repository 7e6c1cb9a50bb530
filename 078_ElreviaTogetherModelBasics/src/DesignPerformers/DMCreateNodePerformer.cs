using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// Creates a diagram plug-in's node in the design storage (057): the node goes into the
	/// package that holds the parent's design element, under a name unique among the parent's
	/// children. Written from its subclasses in 086, as 070's create performers stand on
	/// BasicCreateNodePerformer.
	/// </summary>
	public class DMCreateNodePerformer : BasicCreateNodePerformer
	{
		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
		{
			IDSElement dsParent = DMPerformerUtil.FindDSElement(parent);
			IDSPackage package = dsParent as IDSPackage;
			if (package == null && dsParent is IDSDiagramElement)
				package = ((IDSDiagramElement)dsParent).Storage as IDSPackage;
			if (package == null)
				return null;
			string name = generateNewElementName(dsParent, childMetaclass, template);
			IDSDiagramElement node = package.CreateNode(childMetaclass, dsParent);
			node.setProperty("$name", name);
			return new DesignUniqueNameDescriptorAdapter(node);
		}

		/// <summary>The new node's name: the metaclass numbered past the names the parent's children hold.</summary>
		protected virtual string generateNewElementName(IDSElement dsElement, string sShapetype, Entity template)
		{
			return DSUtils.GenerateNewDSElementName(dsElement, sShapetype);
		}

		protected override void bindModelElement(Entity entity)
		{
			DMPerformerUtil.BindWithModel(entity);
		}
	}

	/// <summary>
	/// Deletes a model element's node from the design storage (057). Written from its subclasses
	/// in 086 and 026.
	/// </summary>
	public class DMDeletePerformer : BasicDeletePerformer
	{
		protected override bool Delete(Entity entity)
		{
			IDSElement dsElement = DMPerformerUtil.FindDSElement(entity);
			return dsElement != null && dsElement.Delete();
		}
	}
}
