/*
 * Maps implementation links onto the code model's inheritance elements. The source is the
 * inheritor and the destination is the referenced class, with template instantiations resolved to
 * their template. CanSetParticipants screens a proposed re-pointing using code-element kinds and
 * the meta types registered on the link's source and the new destination. SetParticipants then
 * replaces the inheritance. A class extending a class goes through the extends list, and the
 * source's other generalization links are removed. A class or struct implementing an interface
 * goes through the implements list.
 */
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.SCI;
using System.Collections;

namespace Elrevia.Together.ModelPerformers.Link; 

public class ImplementationLinkPerformer : BasicLinkPerformer
{
	/// <summary>
	/// Instance field, reset at the start of each SetParticipants call and not read anywhere else
	/// in this class.
	/// </summary>
	private string errorMessage;

	protected override string GetSource(global::Elrevia.Together.OpenAPI3.Model.Elements.Element link)
	{
		string sourceUin = null;
		SciElement sciElement = SciUtils.FindCodeElement(link);
		if (sciElement != null)
		{
			SciClass inheritor = ((SciInheritance)sciElement).Inheritor;
			if (inheritor != null)
			{
				sourceUin = SciHelperAccess.SciHelper.getUin(inheritor);
			}
		}
		return sourceUin;
	}

	protected override string GetDestination(global::Elrevia.Together.OpenAPI3.Model.Elements.Element link)
	{
		string destUin = null;
		SciElement sciElement = SciHelperAccess.SciHelper.FindSciElement(link);
		if (sciElement != null)
		{
			// Non-class referenced elements give a null destination. Instantiations resolve to
			// their template.
			SciElement referencedElement = ((SciInheritance)sciElement).ReferencedElement as SciClass;
			if (referencedElement != null)
			{
				while (referencedElement is SciTemplateInstantiation)
				{
					referencedElement = ((SciTemplateInstantiation)referencedElement).InstantiatedTemplate;
				}
				destUin = SciHelperAccess.SciHelper.getUin(referencedElement);
			}
		}
		return destUin;
	}

	protected override bool CanSetParticipants(Entity link, Entity newSource, Entity newDest)
	{
		SciInheritance sciObject = SciHelperAccess.SciHelper.FindSciElement(link) as SciInheritance;
		SciClass newDestSci = SciHelperAccess.SciHelper.FindSciElement(newDest) as SciClass;
		// Both the link's inheritance and the new destination's class must exist before any other
		// check runs.
		if (newDestSci == null || sciObject == null)
		{
			return false;
		}
		if (SciUtils.sameContainer(link.getParent(), newDest))
		{
			return false;
		}
		SciClass inheritor = sciObject.Inheritor;
		if (inheritor == null || inheritor != (SciHelperAccess.SciHelper.FindSciElement(newSource) as SciClass))
		{
			return false;
		}
		if (newDestSci.Kind != SciElementKind.Class && newDestSci.Kind != SciElementKind.Interface)
		{
			return false;
		}
		// The source meta info is read from the link's source and the destination meta info from
		// the new destination.
		string classUin = (((global::Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Source).getPropertyValue("$registrationClass");
		// Meta info is found through each entity's $registrationClass property value.
		MetaInfo source = ModelAccess.getInstance().getMetaInfo(classUin);
		string classUin2 = newDest.getPropertyValue("$registrationClass");
		MetaInfo destination = ModelAccess.getInstance().getMetaInfo(classUin2);
		// A struct may not be re-pointed to a class.
		if (source.TheMetaType == "mt:Struct" && destination.TheMetaType == "mt:Class")
		{
			return false;
		}
		if (newDest == newSource)
		{
			return false;
		}
		// The last gate: the new destination must reside in the project of the link's parent.
		return SciUtils.TargetResidesInProject(link.getParent(), newDest);
	}

	/// <summary>
	/// Replaces the inheritance with one pointing at newDest. The old one is deleted only after the
	/// new one has been pasted.
	/// </summary>
	protected override bool SetParticipants(Entity link, Entity newSource, Entity newDest)
	{
		errorMessage = null;
		SciInheritance sciInheritance = SciHelperAccess.SciHelper.FindSciElement(link) as SciInheritance;
		SciClass sciClass = SciHelperAccess.SciHelper.FindSciElement(newDest) as SciClass;
		SciClass sciClass2 = sciInheritance.Inheritor;
		// Deletability is checked before anything is created, so a failure here leaves the model
		// unchanged.
		if (!sciInheritance.CanDelete())
		{
			errorMessage = "Cannot delete old inheritance";
			return false;
		}
		SciInheritance val = SciUtils.GetSciFactory(sciClass2).NewInheritance();
		if (val == null)
		{
			errorMessage = "Cannot create new inheritance";
			return false;
		}
		if (!val.CanSetReferencedElement(sciClass))
		{
			errorMessage = "Cannot use given destination as ReferencedElement: " + sciClass;
			return false;
		}
		val.ReferencedElement = sciClass;
		// Class extending class: the source's generalization links are removed after the paste.
		if (sciClass2.Kind == SciElementKind.Class && sciClass.Kind == SciElementKind.Class)
		{
			ArrayList sisterInheritances = null;
			// Collected before the paste, so the list holds only generalization links that already
			// existed and are not deleted.
			EntityEnumeration linksEnumeration = newSource.childEntities();
			while (linksEnumeration.hasMoreElements())
			{
				Entity en = linksEnumeration.next();
				if (!en.isDeleted() && "Generalization Link" == en.getUniqueName().getMetaclass())
				{
					if (sisterInheritances == null)
					{
						sisterInheritances = new ArrayList();
					}
					sisterInheritances.Add(en);
				}
			}
			// The old inheritance and the sister links are deleted only after this paste succeeds.
			SciObject obj = sciClass2.ExtendsList.Paste(val, null, false);
			if (obj == null)
			{
				errorMessage = "Cannot paste to ExtendsList of " + sciClass2;
				return false;
			}
			sciInheritance.Delete();
			if (sisterInheritances != null)
			{
				foreach (Entity en2 in sisterInheritances)
				{
					en2.delete();
				}
			}
			return true;
		}
		// A class or struct may implement an interface; every other pair of kinds returns false
		// and keeps the old inheritance.
		if (sciClass2.Kind == SciElementKind.Class || sciClass2.Kind == SciElementKind.Struct)
		{
			if (sciClass.Kind == SciElementKind.Interface)
			{
				SciObject testVal = sciClass2.ImplementsList.Paste(val, null, false);
				if (testVal == null)
				{
					errorMessage = "Cannot paste to ImplementsList of " + sciClass2;
					return false;
				}
				sciInheritance.Delete();
				return true;
			}
		}
		// Reached when a class or struct points at a non-interface, or when the inheritor is of
		// another kind. Nothing is pasted or deleted, and no error message is set.
		return false;
	}
}
