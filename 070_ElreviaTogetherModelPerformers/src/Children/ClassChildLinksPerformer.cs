/*
 * Collects the outgoing links of a code class: implementation and generalization links, dependency
 * links drawn on the default class diagram, association or dependency links from fields and
 * properties, and, when a project option is on, automatic dependencies from method signatures. All
 * finders share one LinksFan that records which class pairs are already joined, so the
 * automatic-dependency pass adds at most one link per pair. With onlyNew, elements that already
 * have a model counterpart are skipped.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Children
{
	public class ClassChildLinksPerformer : SciChildEntitiesPerformer
	{
		protected override ICollection GetChildLinks(Entity parent, bool onlyNew)
		{
			SciClass sciClass = SciHelperAccess.SciHelper.FindSciElement(parent) as SciClass;
			Hashset set = new Hashset();

			// A link aspect of an association class gets null, not an empty set.
			if (SciUtils.IsAssociationClassLinkAspect(parent)) return null;

			if(sciClass != null)
			{
				LinksFan links = new LinksFan();
				FindImplementationLinks(parent, sciClass, set, links, onlyNew);
				FindGeneralizationLinks(parent, sciClass, set, links, onlyNew);
				if(!String.Equals(sciClass.Language, "msil"))
					DetectDesignDependencies(parent, set, links, onlyNew);
				// Associations run last because their method pass checks the fan that the
				// inheritance finders and the field pass have filled.
				FindAssociationLinks(parent, sciClass, set, links, onlyNew);
			}
			return set;
		}

		/// <summary>
		/// An implemented class gives no link if it is System.Object or has no model node; a
		/// template instantiation is followed through InstantiatedTemplate until a class that is
		/// not an instantiation is reached, and the link then targets that template's model node.
		/// </summary>
		protected virtual void FindImplementationLinks(Entity entity, SciClass sciClass, Hashset undSet, LinksFan links, bool onlyNew) 
		{
			IEnumerator enumImpl = sciClass.ImplementsList.Inheritences.GetEnumerator();
			while(enumImpl.MoveNext())
			{
				SciInheritance child = enumImpl.Current as SciInheritance;
				if(isSkipRequiredForLink(child, onlyNew)) continue;
				SciClass refElem = child.ReferencedElement as SciClass;
				SciClass inst = null;
				UniqueNameDescriptor undLink = null;
				Element dst = null;
				if (refElem != null)
				{
					bool filteredOut = IsFilteredOut(refElem);
					if(filteredOut) continue;

					dst = SciHelperAccess.SciHelper.FindModelNode(refElem);

					if (refElem is SciTemplateInstantiation)
					{
						inst = refElem;
						while ((inst != null) && (inst is SciTemplateInstantiation))
						{
							inst = ((SciTemplateInstantiation)inst).InstantiatedTemplate as SciClass;
						}
						dst = SciHelperAccess.SciHelper.FindModelNode(inst);
						if(dst != null)
							undLink = SciUinDescriptorAdapter.CreateTemplateInstantiationInheritanceUNDescriptor("Implementation Link", child, inst);
					}
					else if(dst != null)
						undLink = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Implementation Link", child);
					if (undLink != null && dst != null)
					{
						undSet.Add(undLink);
						// Despite the variable names, the fan entry runs from this class (first
						// argument) to the implemented class.
						string srcUIN = dst.getUniqueName().getUin();
						string dstUIN = entity.getUniqueName().getUin();
						links.addLink(dstUIN,srcUIN);
					}
				}
			}
		}

		/// <summary>
		/// Unlike implementation links, a generalization descriptor is added even when the base
		/// class has no model node; only the fan entry needs that node.
		/// </summary>
		protected virtual void FindGeneralizationLinks(Entity entity, SciClass sciClass, Hashset undSet, LinksFan links, bool onlyNew)
		{
			IEnumerator enumExt = sciClass.ExtendsList.Inheritences.GetEnumerator();
			while(enumExt.MoveNext())
			{
				SciInheritance child = enumExt.Current as SciInheritance;
				if(isSkipRequiredForLink(child, onlyNew)) continue;
				SciClass refElem = child.ReferencedElement as SciClass;
				SciClass inst = null;
				UniqueNameDescriptor undLink = null;
				if (refElem != null)
				{
					bool filteredOut = IsFilteredOut(refElem);
					if(filteredOut) continue;
					if (refElem is SciTemplateInstantiation)
					{
						string t = ((SciTemplateInstantiation)refElem).QualifiedName;
						inst = refElem;
						while ((inst != null) && (inst is SciTemplateInstantiation))
						{
							inst = ((SciTemplateInstantiation)inst).InstantiatedTemplate as SciClass;
						}
						undLink = SciUinDescriptorAdapter.CreateTemplateInstantiationInheritanceUNDescriptor("Generalization Link", child, inst);
					}
					else
					{
						inst = refElem;
						undLink = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Generalization Link", child);
					}
					if (undLink != null)
					{
						undSet.Add(undLink);
						string dstUIN = entity.getUniqueName().getUin();
						Element srcN = SciHelperAccess.SciHelper.FindModelNode(inst);
						if(srcN != null)
						{
							string srcUIN = srcN.getUniqueName().getUin();
							links.addLink(dstUIN,srcUIN);
						}
					}
				}
			}
		}

		/// <summary>
		/// Only the exact qualified name "System.Object" matches, so that universal base never gets
		/// a link.
		/// </summary>
		protected bool IsFilteredOut(SciClass sciClass)
		{
			return "System.Object".Equals(sciClass.QualifiedName);
		}

		/// <summary>
		/// Each field or property whose association resolves to both ends yields one link from this
		/// class to the destination unless a skip check rejects it; then, if
		/// "SourceCode.AutoDependency" is on for a method's project, its signature adds automatic
		/// dependencies for pairs not yet in the fan.
		/// </summary>
		protected virtual void FindAssociationLinks(Entity entity, SciClass sciClass, Hashset undSet, LinksFan links, bool onlyNew)
		{
			try
			{
				Entity source = null;
				Entity destination = null;
				IEnumerator enumMembers = sciClass.Members.GetEnumerator();
				while(enumMembers.MoveNext())
				{
					SciMember sciMember = enumMembers.Current as SciMember;
					if(isSkipRequiredForAssociationLink_NoResolve(sciClass, sciMember, onlyNew)) continue;
					SciUtils.resolveAssociationLink(sciMember, ref source, ref destination);
					// source and destination are both set anew for each member.
					if (destination != null && source != null)
					{
						if(isSkipRequiredForAssociationLink_Resolve(sciClass, sciMember, destination, onlyNew)) continue;
						Entity dstEntity = destination;
						if (destination != null && source != null)
						{
							SciElement dst = SciHelperAccess.SciHelper.FindSciElement(dstEntity);
							string kind = "Association Link";
							// A shapeType of "Hyperlink" suppresses the link; otherwise a
							// ShapeType or link property equal to "dependency" makes it a
							// Dependency Link, and the later check can set that kind but never
							// undo it.
							string shapeType = SciUtils.GetDocCommentPropertyIgnoreCase(sciMember, "shapeType");
							if (!"Hyperlink".Equals(shapeType))
							{
								shapeType = SciUtils.GetDocCommentPropertyIgnoreCase(sciMember, "ShapeType");
								if ("dependency".Equals(shapeType)) kind = "Dependency Link";
								shapeType = SciUtils.GetDocCommentPropertyIgnoreCase(sciMember, "link");
								if ("dependency".Equals(shapeType)) kind = "Dependency Link";
								UniqueNameDescriptor undLink = SciUinDescriptorAdapter.CreateLinkUNDescriptor(kind, null, sciMember, dst);
								undSet.Add(undLink);
								links.addLink(entity.getUniqueName().getUin(), dstEntity.getUniqueName().getUin());
							}
						}
					}
				}
				IEnumerator enumMethods = sciClass.Methods.GetEnumerator();
				while(enumMethods.MoveNext())
				{
					SciMethod method = enumMethods.Current as SciMethod;
					if(GetOptionValue(method.Project.Name, "SourceCode.AutoDependency"))
						DetectDependenciesInOperation(method, links, undSet);
				}
			}
			catch(Exception ex)
			{
				GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
			}
		}

		/// <summary>
		/// Dependency links lacking "$isSourceCode" are bound to the design model; every other link
		/// is bound to source code.
		/// </summary>
		protected override void bindModelElement(Entity entity)
		{
			if ((entity.hasProperty("$isSourceCode") == false) &&
				(entity.getUniqueName().getMetaclass() == "Dependency Link"))
			{
				DMPerformerUtil.BindWithModel(entity);
			}
			else
			{
				SciUtils.BindLinkWithModel(entity);
			}
		}

		/// <summary>
		/// Only fields and properties pass; while CheckConfigOptions is true a property also needs
		/// "SourceCode.PropertyAssociations", and because a missing option reads as false,
		/// properties are skipped unless it is set.
		/// </summary>
		protected virtual bool isSkipRequiredForAssociationLink_NoResolve(SciElement parent, SciElement element, bool onlyNew)
		{
			if (element.Kind != SciElementKind.Property && element.Kind != SciElementKind.Field) return true;
			if	(
				CheckConfigOptions() && element.Kind == SciElementKind.Property &&
				!GetOptionValue(parent.Project.Name, "SourceCode.PropertyAssociations")
				) return true;
			if (element.Kind == SciElementKind.Event && element.Language == "msil")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A missing destination is skipped; otherwise the link is skipped when onlyNew is set or
		/// the destination class's qualified name is primitive-like, so with onlyNew no association
		/// link gets through here.
		/// </summary>
		protected virtual bool isSkipRequiredForAssociationLink_Resolve(SciElement parent, SciElement element, Element destination, bool onlyNew)
		{
			bool ret = true;
			// Filter-out the bad links.
			if (destination == null) return true;
			string dstQName = "";
			if (destination != null)
			{
				SciClass dst = SciHelperAccess.SciHelper.FindSciElement(destination) as SciClass;
				if (dst != null)
				{
					dstQName = dst.QualifiedName;
				}
			}
			ret = onlyNew || (SciUtils.IsPrimitiveLikeType(dstQName));

			return ret;
		}

		/// <summary>
		/// Subclasses can return false to ignore the property-association option.
		/// </summary>
		protected virtual bool CheckConfigOptions()
		{
			return true;
		}
	}
}
