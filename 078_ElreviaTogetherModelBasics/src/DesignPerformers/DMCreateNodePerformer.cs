using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// Creates a diagram plug-in's node in the design storage (057): the node goes into the
	/// package that holds the parent's design element, under a name unique among the parent's
	/// children. Written from its subclasses in 086, as 070's create performers stand on
	/// BasicCreateNodePerformer.
	/// </summary>
	public class DMCreateNodePerformer : BasicCreateNodePerformer
	{
		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
		{
			IDSElement dsParent = DMPerformerUtil.FindDSElement(parent);
			IDSPackage package = dsParent as IDSPackage;
			if (package == null && dsParent is IDSDiagramElement)
				package = ((IDSDiagramElement)dsParent).Storage as IDSPackage;
			if (package == null)
				return null;
			string name = generateNewElementName(dsParent, childMetaclass, template);
			IDSDiagramElement node = package.CreateNode(childMetaclass, dsParent);
			node.setProperty("$name", name);
			return new DesignUniqueNameDescriptorAdapter(node);
		}

		/// <summary>The new node's name: the metaclass numbered past the names the parent's children hold.</summary>
		protected virtual string generateNewElementName(IDSElement dsElement, string sShapetype, Entity template)
		{
			return DSUtils.GenerateNewDSElementName(dsElement, sShapetype);
		}

		protected override void bindModelElement(Entity entity)
		{
			DMPerformerUtil.BindWithModel(entity);
		}
	}

	/// <summary>
	/// Creates a diagram plug-in's link in the design storage (057): the link goes under the
	/// parent's design element (else the source's), in that element's storage, from the source's
	/// design element to the destination's. Written from its subclasses in 086, 052 and 047.
	/// </summary>
	public class DMCreateLinkPerformer : BasicCreateLinkPerformer
	{
		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			IDSElement dsSource = DMPerformerUtil.FindDSElement(source);
			IDSElement dsDestination = DMPerformerUtil.FindDSElement(destination);
			IDSElement dsParent = DMPerformerUtil.FindDSElement(parent);
			if (dsParent == null)
				dsParent = dsSource;
			IDSStorage storage = dsParent as IDSStorage;
			if (storage == null && dsParent is IDSDiagramElement)
				storage = ((IDSDiagramElement)dsParent).Storage;
			if (storage == null || dsSource == null || dsDestination == null)
				return null;
			IDSDiagramElement link = storage.CreateLink(childMetaclass, dsParent);
			link.setSource(dsSource.Uid);
			link.setDestination(dsDestination.Uid);
			return new DesignUniqueNameDescriptorAdapter(link);
		}

		protected override void bindModelElement(Entity entity)
		{
			DMPerformerUtil.BindWithModel(entity);
		}
	}

	/// <summary>
	/// A diagram link's ends, as its design element (057) holds them: the ends' uids turned into
	/// uins, set from the new ends' design elements (a null end stays). Written from its subclasses
	/// in 070 (AutodependencyLinkPerformer) and 086.
	/// </summary>
	public class DMLinkPerformer : BasicLinkPerformer
	{
		protected override string GetSource(Element link)
		{
			IDSDiagramElement dsLink = DMPerformerUtil.FindDSElement(link) as IDSDiagramElement;
			return dsLink == null || dsLink.getSource() == null ? null : DSUtils.UinHelper.getUin(dsLink.getSource());
		}

		protected override string GetDestination(Element link)
		{
			IDSDiagramElement dsLink = DMPerformerUtil.FindDSElement(link) as IDSDiagramElement;
			return dsLink == null || dsLink.getDestination() == null ? null : DSUtils.UinHelper.getUin(dsLink.getDestination());
		}

		protected override bool CanSetParticipants(Entity link, Entity newSource, Entity newDest)
		{
			if (!(DMPerformerUtil.FindDSElement(link) is IDSDiagramElement))
				return false;
			if (newSource != null && DMPerformerUtil.FindDSElement(newSource) == null)
				return false;
			if (newDest != null && DMPerformerUtil.FindDSElement(newDest) == null)
				return false;
			// The link between the new ends must be one that its source could create: its create
			// performers judge it on the template (GetTemplate) filled with the ends.
			Link ends = link as Link;
			Entity source = newSource ?? (ends == null ? null : ends.Source as Entity);
			Entity destination = newDest ?? (ends == null ? null : ends.Destination as Entity);
			if (!(source is Container))
				return true;
			Entity template = GetTemplate(link);
			TemplateHelper.CreateTemplateForLink(ref template, source, destination);
			return ((Container)source).canCreateChildEntity(link.getUniqueName().getMetaclass(), template);
		}

		/// <summary>The template a link between new ends is checked with; null (a plain link of
		/// its metaclass) unless a subclass keeps the link's kind.</summary>
		protected virtual Entity GetTemplate(Entity link)
		{
			return null;
		}

		/// <summary>Which end setParticipant sets.</summary>
		public enum ParticipantRole
		{
			SOURCE,
			DESTINATION
		}

		protected override bool SetParticipants(Entity link, Entity newSource, Entity newDest)
		{
			if (!CanSetParticipants(link, newSource, newDest))
				return false;
			if (newSource != null && !setParticipant(link, newSource, ParticipantRole.SOURCE))
				return false;
			return newDest == null || setParticipant(link, newDest, ParticipantRole.DESTINATION);
		}

		/// <summary>Sets one end of the link's design element to the participant's design element.</summary>
		protected virtual bool setParticipant(Entity link, Entity newParticipant, ParticipantRole role)
		{
			IDSDiagramElement dsLink = DMPerformerUtil.FindDSElement(link) as IDSDiagramElement;
			IDSElement dsParticipant = newParticipant == null ? null : DMPerformerUtil.FindDSElement(newParticipant);
			if (dsLink == null || dsParticipant == null)
				return false;
			if (role == ParticipantRole.SOURCE)
				dsLink.setSource(dsParticipant.Uid);
			else
				dsLink.setDestination(dsParticipant.Uid);
			return true;
		}
	}

	/// <summary>
	/// Deletes a model element's node from the design storage (057). Written from its subclasses
	/// in 086 and 026.
	/// </summary>
	public class DMDeletePerformer : BasicDeletePerformer
	{
		protected override bool Delete(Entity entity)
		{
			IDSElement dsElement = DMPerformerUtil.FindDSElement(entity);
			return dsElement != null && dsElement.Delete();
		}
	}

	/// <summary>
	/// A diagram link's properties, read from and written to its design element (057). Written
	/// from its subclasses in 086.
	/// </summary>
	public class DMLinkPropertyPerformer : BasicPropertyPerformer
	{
		protected override string GetValue(Element element, string propName)
		{
			IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
			return dsElement == null ? null : dsElement.getProperty(propName);
		}

		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			return DMPerformerUtil.FindDSElement(element) != null;
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
			if (dsElement == null)
				return null;
			dsElement.setProperty(propName, propValue);
			PropertyEnumeration properties = DSUtils.GenerateDSProperties(propName, element, dsElement);
			return properties.hasMoreElements() ? properties.next() : null;
		}
	}
}
