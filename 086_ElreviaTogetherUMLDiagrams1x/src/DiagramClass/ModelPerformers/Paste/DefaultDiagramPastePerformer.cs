using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste
{
	/// <summary>
	/// Pastes a package's default diagram. A package has one default diagram, made with it (the copy
	/// of a package gets its own), so a default diagram is not copied on its own and moves only to a
	/// package that has none. Written from its callers (the class model provider, "PasteElement" of
	/// mf:defaultDiagram) and its sibling DeleteDefaultDiagramPerformer, which deletes one only with
	/// its owner.
	/// </summary>
	public class DefaultDiagramPastePerformer : BasicPasteNodePerformer
	{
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
			if (!base.CanMove(element, container, template))
				return false;
			IDSPackage package = TargetPackage(container);
			return package != null && package.DefaultDiagram == null
				&& DMPerformerUtil.FindDSElement(GetEntity(element)) is IDSDiagram;
		}

		protected override UniqueNameDescriptor Move(Element element, ref Entity container, Entity template)
		{
			if (!CanMove(element, container, template))
				return null;
			IDSElement diagram = DMPerformerUtil.FindDSElement(GetEntity(element));
			if (!DSUtils.Move.MoveElement(diagram, TargetPackage(container), null))
				return null;
			return new DesignUniqueNameDescriptorAdapter(diagram);
		}

		/// <summary>The design package a diagram pasted into the container goes to.</summary>
		private static IDSPackage TargetPackage(Entity container)
		{
			if (container is ReferenceCollection)
				container = container.getParent();
			return DMPerformerUtil.FindDSElement(container) as IDSPackage;
		}
	}
}
