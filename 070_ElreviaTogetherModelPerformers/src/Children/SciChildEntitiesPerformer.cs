/*
 * Holds the steps shared by the child node and link performers: onlyNew skip checks based on
 * existing model ids, reading dependency links from the default class diagram, deriving automatic
 * dependencies from method signatures, and reading boolean designer options. Automatic
 * dependencies are deduplicated through the LinksFan the caller passes in.
 */
namespace Elrevia.Together.ModelPerformers.Children
{
	using Elrevia.SCI;
	using Elrevia.Together.DesignModel;
	using Elrevia.Together.DesignModel.DSModel;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.ModelBasics;
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.ModelBasics.DesignPerformers;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.Together.OpenAPI3.Config;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.OpenAPI3.SCI;
	using System;
	using System.Collections;

	/// <summary> Implements common algorithms used to build child nodes and child links for SCI-based entities.
	/// </summary>
	public abstract class SciChildEntitiesPerformer : BasicChildEntitiesPerformer
	{

		/// <summary>
		/// A model id of -1 means no model element exists yet, so with onlyNew only elements
		/// lacking one are processed; without onlyNew nothing is skipped.
		/// </summary>
		protected bool isSkipRequiredForNode(SciElement element, bool onlyNew)
		{
			return onlyNew && (((SciHelperEx)SciHelperAccess.SciHelper).getModelNodeId(element) != -1);
		}

		protected bool isSkipRequiredForLink(SciElement element, bool onlyNew)
		{
			return onlyNew && (((SciHelperEx)SciHelperAccess.SciHelper).getModelLinkId(element) != -1);
		}

		protected bool isSkipRequiredForProject(SciProject proj, bool onlyNew)
		{
			return onlyNew && (((SciHelperEx)SciHelperAccess.SciHelper).getModelProjectId(proj) != -1);
		}

		protected virtual void DetectDesignDependencies(Entity entity, Hashset undSet, LinksFan links, bool onlyNew)
		{
			// Returns quietly when there is no default class diagram or no design-side diagram;
			// only Dependency Link elements whose source is this entity's UIN are added, after
			// their participants are resolved.
			Entity dia = ModelSearchHelper.FindDefaultClassDiagram(entity);
			if (dia == null)
				return;
			IDSDiagram dia2 = DMPerformerUtil.FindDSElement(dia) as IDSDiagram;
			if (dia2 == null)
				return;
			foreach (IDSDiagramElement childElement in dia2.GetChildElements())
			{
				string mc = childElement.getProperty("$metaclass");
				if ("Dependency Link".Equals(mc))
				{
					ResolveLinkParticipants(childElement);
					string src = childElement.getSource();
					string dst = childElement.getDestination();
					if (src == entity.getUniqueName().getUin() && src != null && dst != null)
					{
						undSet.Add(new DesignUniqueNameDescriptorAdapter(childElement));
					}
				}
			}
		}

		/// <summary>
		/// The return type (except on constructors) and each parameter type give a dependency from
		/// the containing class to the referenced type when both have model nodes and the fan does
		/// not yet join them. For example, a method returning Foo with a Foo parameter yields one
		/// link, cached against the method rather than the parameter.
		/// </summary>
		protected void DetectDependenciesInOperation(SciMethod scmOperation, LinksFan links, Hashset undSet)
		{
			SciType type = scmOperation.ReturnType;
			if ((type != null) && (scmOperation.Kind != SciElementKind.Constructor))
			{
				SciElement src = scmOperation.ContainingClass;
				SciElement dst = type.ReferencedElement;
				Entity srcN = SciHelperAccess.SciHelper.FindModelNode(src) as Entity;
				Entity dstN = SciHelperAccess.SciHelper.FindModelNode(dst) as Entity;

				if (!((srcN == null) || (dstN == null) || links.isConnected(srcN.getUniqueName().getUin(), dstN.getUniqueName().getUin())))
				{
					links.addLink(srcN.getUniqueName().getUin(), dstN.getUniqueName().getUin());
					UniqueNameDescriptor undLink = SciUinDescriptorAdapter.CreateAutodependencyUNDescriptor();
					// The cache records which operation or parameter caused the dependency, keyed
					// by the new descriptor's UIN.
					AutodependencyCache.putAutodependency(undLink.getUin(), scmOperation, scmOperation.ContainingClass, type.ReferencedElement);
					undSet.Add(undLink);
				}
			}
			IEnumerator aEntry = scmOperation.ParameterList.Parameters.GetEnumerator();
			while (aEntry.MoveNext())
			{
				SciParameter child = aEntry.Current as SciParameter;
				SciType paramType = child.Type;
				if (paramType != null)
				{
					SciElement src = scmOperation.ContainingClass;
					SciElement dst = paramType.ReferencedElement;
					Entity srcN = SciHelperAccess.SciHelper.FindModelNode(src) as Entity;
					Entity dstN = SciHelperAccess.SciHelper.FindModelNode(dst) as Entity;
					if (!((srcN == null) || (dstN == null) || links.isConnected(srcN.getUniqueName().getUin(), dstN.getUniqueName().getUin())))
					{
						links.addLink(srcN.getUniqueName().getUin(), dstN.getUniqueName().getUin());
						UniqueNameDescriptor undLink = SciUinDescriptorAdapter.CreateAutodependencyUNDescriptor();
						AutodependencyCache.putAutodependency(undLink.getUin(), child, scmOperation.ContainingClass, paramType.ReferencedElement);
						undSet.Add(undLink);
					}
				}
			}
		}

		/// <summary>
		/// Reads the project's config, falling back to the solution's; a missing item, a null
		/// config or a non-boolean value all give false.
		/// </summary>
		protected bool GetOptionValue(string projectName, string itemName)
		{
			bool retvalue = false;
			try
			{
				IDesignerConfig cfg = TogetherConfigManagerAccess.Instance.GetConfigForProject(projectName);
				if (cfg == null) cfg = TogetherConfigManagerAccess.Instance.GetConfigForSolution();
				IDesignerConfigItem configItem = cfg.Items[itemName];
				if (configItem != null) retvalue = (bool)configItem.Value;
			}
			catch (Exception) { }
			return retvalue;
		}
	}
}
