/*
 * Creates delegates and renames each one from the template's $name before building its descriptor.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	/// <summary>
	/// CreateDelegatePerformer is an implementation of NamedElementCreateTier.
	/// Its purpose is to create delegates.
	/// </summary>
	/// 
	public class CreateDelegatePerformer : NamedElementCreateTier
	{
		protected override SciElementKind GetElementKind()
		{
			return SciElementKind.Delegate;
		}

		protected override UniqueNameDescriptor CreateUNDescriptor(SciElement parentElement, Entity template)
		{
			UniqueNameDescriptor result = null;
			// Unlike the attribute performer, this one does not require the parent to be a class;
			// any code element is passed on.
			SciElement element = SciUtils.AddNewDelegate(parentElement, template);
			if (element != null)
			{
				afterCreateSciElement(element, template);
				result = SciUtils.CreateUNDescriptor(element);
			}
			return result;
		}// CreateUNDescriptor
	}// CreateDelegatePerformer
}
