using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// Moves a diagram link into another container in the design storage (057): the link is made
	/// again under the container's design element, with its ends and string properties, and the old
	/// one deleted. A design link is not copied through the clipboard. Written from its subclasses
	/// in 086 and 052 (CanMove, GetTemplate).
	/// </summary>
	public class DMPasteLinkPerformer : BasicPasteElementPerformer
	{
		/// <summary>The template the moved link is made after.</summary>
		protected virtual Entity GetTemplate(Element element, Entity template)
		{
			return template;
		}

		protected override bool CanCopy(Element element, Entity container, IClipboardBuffer buffer, Entity template)
		{
			return false;
		}

		protected override Element Copy(Element element, Entity container, IClipboardBuffer buffer, Entity template)
		{
			return null;
		}

		protected override bool CanMove(Element element, Entity container, Entity template)
		{
			IDSElement target = DMPerformerUtil.FindDSElement(container);
			return DMPerformerUtil.FindDSElement(GetEntity(element)) is IDSDiagramElement
				&& (target is IDSStorage || target is IDSDiagramElement);
		}

		protected override UniqueNameDescriptor Move(Element element, ref Entity container, Entity template)
		{
			if (!CanMove(element, container, GetTemplate(element, template)))
				return null;
			IDSDiagramElement link = (IDSDiagramElement)DMPerformerUtil.FindDSElement(GetEntity(element));
			IDSElement target = DMPerformerUtil.FindDSElement(container);
			IDSStorage storage = target as IDSStorage ?? ((IDSDiagramElement)target).Storage;
			IDSDiagramElement moved = storage.CreateLink(link.getProperty("$metaclass"), target);
			for (IDictionaryEnumerator properties = link.getProperties(); properties.MoveNext(); )
				if (properties.Key is string && properties.Value is string && (string)properties.Key != "$metaclass")
					moved.setProperty((string)properties.Key, (string)properties.Value);
			moved.setSource(link.getSource());
			moved.setDestination(link.getDestination());
			link.Delete();
			return new DesignUniqueNameDescriptorAdapter(moved);
		}
	}
}
