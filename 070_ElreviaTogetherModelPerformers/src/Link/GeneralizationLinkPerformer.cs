/*
 * Maps generalization links onto the code model's inheritance elements. The source is the
 * inheriting class and the destination is the referenced base. The destination passes through
 * template instantiations to the template itself. Re-pointing is first checked by
 * CanSetParticipants, and then carried out by SetParticipants. That method builds a new
 * inheritance aimed at the new destination, deletes the old one and pastes the new one into the
 * inheritor's extends or implements list. Failures are logged through GlobalLog.
 */
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers.Link; 

public class GeneralizationLinkPerformer : BasicLinkPerformer
{
	/// <summary>
	/// Written by SetParticipants and traced in its finally block. Being static, one value is
	/// shared by all instances.
	/// </summary>
	private static string errorMessage;

	protected override string GetSource(global::Elrevia.Together.OpenAPI3.Model.Elements.Element link)
	{
		string sourceUin = null;
		// The found code element is cast to SciInheritance, so the link is expected to map to an
		// inheritance.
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
		// A deleted inheritance gives a null destination.
		if (sciElement != null && !sciElement.Deleted)
		{
			SciElement referencedElement = ((SciInheritance)sciElement).ReferencedElement as SciClass;
			if (referencedElement != null)
			{
				// Follows chains of instantiations, so a base that instantiates a template reports
				// the template's uin.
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
		SciInheritance sciInheritance = SciHelperAccess.SciHelper.FindSciElement((Element)link) as SciInheritance;
		SciClass sciClass = SciHelperAccess.SciHelper.FindSciElement((Element)newDest) as SciClass;
		// The checks run in order, and the first one that fails returns false. They cover the same
		// container, missing code elements, a source that is not the current inheritor, the
		// destination kind, an abstract destination, an interface inheriting from a non-interface,
		// and a self-link.
		if (SciUtils.sameContainer(((Element)link).getParent(), (Element)newDest))
		{
			return false;
		}
		if (sciClass == null || sciInheritance == null)
		{
			return false;
		}
		SciClass inheritor = sciInheritance.Inheritor;
		if (inheritor == null || inheritor != (SciHelperAccess.SciHelper.FindSciElement((Element)newSource) as SciClass))
		{
			return false;
		}
		if (sciClass.Kind != SciElementKind.Class && sciClass.Kind != SciElementKind.Interface)
		{
			return false;
		}
		if (sciClass.SciProperties[SciProperty.Abstract])
		{
			return false;
		}
		if (inheritor.Kind == SciElementKind.Interface && sciClass.Kind != SciElementKind.Interface)
		{
			return false;
		}
		if (newDest == newSource)
		{
			return false;
		}
		// With a destination present (never the link's own class, refused above), it must reside in
		// its project.
		if (newDest != null)
		{
			return SciUtils.TargetResidesInProject(((Element)link).getParent(), newDest);
		}
		return true;
	}

	protected override bool SetParticipants(Entity link, Entity newSource, Entity newDest)
	{
		errorMessage = null;
		// A null destination returns false with no message, so nothing is traced.
		if (newDest == null)
		{
			return false;
		}
		try
		{
			SciElement newDestSci = SciHelperAccess.SciHelper.FindSciElement((Element)newDest);
			SciInheritance modelElement = SciHelperAccess.SciHelper.FindSciElement((Element)link) as SciInheritance;
			SciClass oldInheritor = modelElement.Inheritor;
			// The old inheritance is deleted once the new one is built and references the
			// destination.
			SciInheritance newInheritance = SciUtils.GetSciFactory(oldInheritor).NewInheritance();
			if (newInheritance == null)
			{
				errorMessage = "Cannot create new inheritance";
				return false;
			}
			if (!((SciReference)newInheritance).CanSetReferencedElement(newDestSci))
			{
				errorMessage = "Cannot use given destination as ReferencedElement: " + newDestSci;
				return false;
			}
			((SciReference)newInheritance).ReferencedElement = newDestSci;
			if (((SciObject)modelElement).CanDelete())
			{
				((SciObject)modelElement).Delete();
			}
			else
			{
				errorMessage = "Cannot delete old inheritance";
				return false;
			}
			SciObject newContainer = null;
			// Interface to interface and class to class go to the extends list, and class to
			// interface to the implements list. Any other pair leaves newContainer null and
			// reports a paste failure, and by then the old inheritance has already been deleted.
			if ((oldInheritor.Kind == SciElementKind.Interface && newDestSci.Kind == SciElementKind.Interface) || (oldInheritor.Kind == SciElementKind.Class && newDestSci.Kind == SciElementKind.Class))
			{
				newContainer = ((SciContainer)oldInheritor.ExtendsList).Paste((SciObject)newInheritance, null, false);
			}
			else if (oldInheritor.Kind == SciElementKind.Class && newDestSci.Kind == SciElementKind.Interface)
			{
				newContainer = ((SciContainer)oldInheritor.ImplementsList).Paste((SciObject)newInheritance, null, false);
			}
			if (newContainer == null)
			{
				errorMessage = "Cannot paste to Extends/Implements List of " + oldInheritor;
				return false;
			}
			return true;
		}
		finally
		{
			// Runs for every exit from the try block. It traces at level 80 whenever a message was
			// set.
			if (errorMessage != null)
			{
				GlobalLog.Instance.Trace(80, "Logic error", "ModelPerformers", this, "Could not set participants, explanation in detail", errorMessage);
			}
		}
	}
}
