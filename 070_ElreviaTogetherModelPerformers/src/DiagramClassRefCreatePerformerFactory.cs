/*
 * Creates references on diagrams. For references to packages, classes or interfaces, it marks the
 * new diagram element as a shortcut and stores the referenced entity's unique-name UIN under
 * ElementFQN.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Extension.Core;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Exceptions;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.ModelPerformers
{
	public class DiagramClassRefCreatePerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new DiagramClassRefCreatePerformer();
		}
	}

	public class DiagramClassRefCreatePerformer : BasicRefCreatePerformer
	{
		protected override void AfterDoCreate(Reference objReference, ReferenceCollection objRefCollection, IDSElement objNewDSElement, PropertyMap template)
		{
			// The base step runs first; references with other metaclasses get only that step.
			base.AfterDoCreate(objReference, objRefCollection, objNewDSElement, template);
			string metaclass = objReference.getUniqueName().getMetaclass();
			if ("Package".Equals(metaclass) || "Class".Equals(metaclass) || "Interface".Equals(metaclass)) {
				objNewDSElement.setProperty("ElementFQN", ((Element) objReference.getEntity()).getUniqueName().getUin());
				   objNewDSElement.IsShortcut = true;
			}
		}

	}
}
