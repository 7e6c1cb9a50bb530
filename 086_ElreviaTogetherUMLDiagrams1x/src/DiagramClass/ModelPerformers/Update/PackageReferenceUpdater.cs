using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update
{
	/// <summary>
	/// Places a package on any diagram on two levels, as BilevelNodeReferenceUpdater does: a
	/// package at the top shows inside its reference the packages, classes, interfaces and
	/// association classes it holds (the compartments 086's PackageShape has) and its links; a
	/// nested package shows nothing. Written from its callers (the class model provider
	/// registers it for "mt:design:Namespace" with no diagram) and PackageShape.
	/// </summary>
	public class PackageReferenceUpdater : BilevelNodeReferenceUpdater
	{
		private static readonly string[] shownRegistrationClasses = { "rc:design:Namespace", "rc:design:Class", "rc:design:Interface", "rc:design:AssociationClass" };

		public override EntityEnumeration getChildReferenceEntities(Reference reference, ReferenceCollection refColl)
		{
			EntityEnumeration children = base.getChildReferenceEntities(reference, refColl);
			if (children == null)
				return null;
			ArrayList shown = new ArrayList();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				if (LinkHelper.IsLink(child) || Array.IndexOf(shownRegistrationClasses, child.getPropertyValue("$registrationClass")) >= 0)
					shown.Add(child);
			}
			return EnumerationConverter.CreateEntityEnumeration(shown);
		}
	}
}
