/*
 * Vetoes a second InstantiatesLink20 between the same source and destination under one parent, on
 * top of whatever the base link performer checks.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Create
{
	internal class InstantiatesLinkCreatePerformer : DMCreateLinkPerformer
	{
		protected override bool CanCreate(Entity parent, string childRegClass, Entity template, Entity source, Entity destination)
		{
			bool result = false;
			if (base.CanCreate(parent, childRegClass, template, source, destination))
			{
				// With no destination yet there is nothing to compare against, so creation is
				// allowed.
				if (destination != null)
				{
					result = !PerformerUtils.IsLinkExists(parent,source, destination, "InstantiatesLink20");
				} else
				{
					result = true;
				}
			}
			return result;
		}
	}
}
