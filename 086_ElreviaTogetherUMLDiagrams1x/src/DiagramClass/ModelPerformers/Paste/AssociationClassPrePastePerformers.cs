using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Paste
{
	/// <summary>
	/// Before a paste, an association class's half among the pasted elements (its class or its link
	/// aspect) brings the other half (ClassUtils.CollectAssociationClass): the two are copied or
	/// moved together, as 026's AssociationClassClassDiagramPastePerformer pastes them. Written from
	/// its callers (the class model provider, "PrePaste").
	/// </summary>
	public class AssociationClassPrePastePerformer : BasicPrePastePerformer
	{
		protected override void Copy(ref Element[] elements, Entity container, IClipboardBuffer buffer, Entity template)
		{
			elements = AddOtherHalves(elements);
		}

		protected override void Move(ref Element[] elements, Entity container, Entity template)
		{
			elements = AddOtherHalves(elements);
		}

		/// <summary>
		/// The elements, each association class half followed by its other half where the elements
		/// do not hold that already; the order is kept.
		/// </summary>
		internal static Element[] AddOtherHalves(Element[] elements)
		{
			if (elements == null)
				return null;
			ArrayList entities = new ArrayList();
			foreach (Element element in elements)
				entities.Add(ModelSearchHelper.GetEntity(element));
			ArrayList result = new ArrayList(elements);
			foreach (Element element in elements)
			{
				Entity entity = ModelSearchHelper.GetEntity(element);
				if (entity == null)
					continue;
				string metaclass = entity.getMetaInfo().TheMetaclass;
				if (metaclass != ASSOCIATION_CLASS && metaclass != LINK_ASPECT)
					continue;
				AssociationClass halves = ClassUtils.CollectAssociationClass(entity);
				Entity otherHalf = metaclass == ASSOCIATION_CLASS ? halves.LinkAspect : halves.Class;
				if (otherHalf != null && !entities.Contains(otherHalf))
				{
					entities.Add(otherHalf);
					result.Insert(result.IndexOf(element) + 1, otherHalf);
				}
			}
			return (Element[])result.ToArray(typeof(Element));
		}

		private const string ASSOCIATION_CLASS = "AssociationClass";
		private const string LINK_ASPECT = "AssociationClassLinkAspect";
	}

	/// <summary>
	/// Before shortcuts are pasted, an association class's half brings the other half, as
	/// AssociationClassPrePastePerformer does for a paste.
	/// </summary>
	public class AssociationClassPrePasteShortcutPerformer : BasicPrePasteShortcutPerformer
	{
		protected override void Paste(ref Element[] elements, Entity container, bool copying, Entity template)
		{
			elements = AssociationClassPrePastePerformer.AddOtherHalves(elements);
		}
	}
}
