using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// Pastes a diagram node of the design storage (057), as BasicPasteNodePerformer allows it: a
	/// copy is created in the container through the model (its create performers name it) and
	/// takes the original's design properties; a move puts the node's design element, with what it
	/// holds, under the container's design element. In no file; written from its subclasses in 052
	/// and the class diagram's registrations in 086.
	/// </summary>
	public class DMPasteNodePerformer : BasicPasteNodePerformer
	{
		protected override bool CanCopy(Element element, Entity container, IClipboardBuffer buffer, Entity template)
		{
			return base.CanCopy(element, container, buffer, template) && HasDesignElements(element, container);
		}

		protected override bool CanMove(Element element, Entity container, Entity template)
		{
			return base.CanMove(element, container, template) && HasDesignElements(element, container);
		}

		private bool HasDesignElements(Element element, Entity container)
		{
			return DMPerformerUtil.FindDSElement(GetEntity(element)) is IDSDiagramElement
				&& DMPerformerUtil.FindDSElement(container) != null;
		}

		protected override Element Copy(Element element, Entity container, IClipboardBuffer buffer, Entity template)
		{
			Entity original = GetEntity(element);
			Entity copy = container.createChildEntity(original.getUniqueName().getMetaclass(), template);
			IDSElement from = DMPerformerUtil.FindDSElement(original);
			IDSElement to = DMPerformerUtil.FindDSElement(copy);
			if (copy == null || from == null || to == null)
				return copy;
			if (buffer != null)
				buffer.setCreatedId(original.getUniqueName().getID(), copy.getUniqueName().getID());
			for (IDictionaryEnumerator properties = from.getProperties(); properties.MoveNext(); )
				if (properties.Key is string && properties.Value is string && (string)properties.Key != "$metaclass")
					to.setProperty((string)properties.Key, (string)properties.Value);
			return copy;
		}

		protected override UniqueNameDescriptor Move(Element element, ref Entity container, Entity template)
		{
			if (!CanMove(element, container, template))
				return null;
			IDSElement node = DMPerformerUtil.FindDSElement(GetEntity(element));
			if (!DSUtils.Move.MoveElement(node, DMPerformerUtil.FindDSElement(container), null))
				return null;
			return new DesignUniqueNameDescriptorAdapter(node);
		}
	}
}
