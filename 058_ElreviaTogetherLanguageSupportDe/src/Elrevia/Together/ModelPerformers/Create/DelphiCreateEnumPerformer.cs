/*
 * Creates a Delphi enum in the parent's source model through the project's language helper, then
 * applies the template via afterCreateSciElement and returns a unique-name descriptor, or null
 * when nothing was pasted.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelPerformers.Create;
using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create

{
	/// <summary>
	/// Basic create performer for Enum
	/// </summary>
	public class DelphiCreateEnumPerformer : CreateEnumPerformer
	{
		public DelphiCreateEnumPerformer ()
		{
		}

		/// <see cref="NamedElementCreateTier.CreateUNDescriptor(SciElement,OpenAPI3.Model.Elements.Entity)" />
		/// <see cref="BasicCreateNodePerformer.CreateUNDescriptor (Entity, string, Entity)" />
		override protected UniqueNameDescriptor CreateUNDescriptor (SciElement parentElement, Entity template)
		{
			UniqueNameDescriptor descriptor = null;
			SciLanguageHelper helper = parentElement.Project.GetLanguageHelper();
			// The parent is cast with as, so a parent that is not a SciContainer reaches
			// PasteNewClass as null.
			SciElement sciElement = helper.PasteNewClass(SciElementKind.Enum, parentElement as SciContainer, null);
			
			if (sciElement != null)
			{
				afterCreateSciElement(sciElement, template);

				descriptor = SciUtils.CreateUNDescriptor(sciElement);
			}
			return descriptor;
		}	
	}
}
