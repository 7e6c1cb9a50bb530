using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// The child entities of a design element (057): the nodes and links under it in the design
	/// storage, references left out (they are the diagram's, not the model's). Written from its
	/// callers: 052 registers it, 078's DesignPackageChildLinksPerformer derives from it.
	/// </summary>
	public class DMChildEntitiesPerformer : BasicChildEntitiesPerformer
	{
		protected override void bindModelElement(Entity entity)
		{
			DMPerformerUtil.BindWithModel(entity);
		}

		protected override ICollection GetChildNodes(Entity parent, bool onlyNew)
		{
			return GetChildren(parent, false);
		}

		protected override ICollection GetChildLinks(Entity parent, bool onlyNew)
		{
			return GetChildren(parent, true);
		}

		private ICollection GetChildren(Entity parent, bool links)
		{
			IDSElement dsElement = DMPerformerUtil.FindDSElement(parent);
			if (dsElement == null)
				return null;
			ArrayList result = new ArrayList();
			foreach (IDSElement child in dsElement.GetChildElements())
			{
				IDSDiagramElement element = child as IDSDiagramElement;
				if (element == null || element.IsReference || element.IsLink != links)
					continue;
				if (links)
					ResolveLinkParticipants(element);
				result.Add(new DesignUniqueNameDescriptorAdapter(element));
			}
			return result;
		}
	}
}
