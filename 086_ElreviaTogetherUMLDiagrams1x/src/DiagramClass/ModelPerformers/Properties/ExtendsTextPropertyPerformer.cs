using System;
using System.Collections;
using System.Text;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;
using ModelLink = Elrevia.Together.OpenAPI3.Model.Elements.Link;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// A classifier's inheritance text: the qualified names of the classifiers its generalization
	/// or implementation links point to, comma separated, as the declaring element's design element
	/// keeps them under the inner name (the link create and pre-delete performers keep that list).
	/// Setting it (the extends and implements editors give the chosen qualified names, comma
	/// separated) deletes the links to classifiers no longer named and creates links to the newly
	/// named ones, through the model's create and delete performers. Written from its callers (the
	/// class model provider, ExtendsPropertyFactory, ClassExtendsEditor, ImplementsEditor,
	/// ChoosMultiElementEditor.ConvertToString, 055's ModelExporter reading the list; 052's
	/// DesignPropertyListPerformer mirrors the reading).
	/// </summary>
	public abstract class InheritanceTextPropertyPerformer : PropertyPerformer
	{
		private readonly string linkRegClass;
		private readonly string innerPropertyName;

		protected InheritanceTextPropertyPerformer(string propName, string linkRegClass, string innerPropertyName) : base(propName)
		{
			this.linkRegClass = linkRegClass;
			this.innerPropertyName = innerPropertyName;
		}

		protected override string GetValue(Element element, string propName)
		{
			IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
			if (dsElement == null)
				return null;
			StringBuilder text = new StringBuilder();
			foreach (IDSProperty property in dsElement.GetProperties(innerPropertyName))
			{
				if (property.Value == null || property.Value.Length == 0)
					continue;
				if (text.Length > 0)
					text.Append(",");
				text.Append(property.Value);
			}
			return text.ToString();
		}

		/// <summary>Every newly named classifier must be found and be a destination the element may link to.</summary>
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			Entity entity = element as Entity;
			if (entity == null || !base.CanSetValue(element, propName, propValue, template))
				return false;
			Hashset linked = LinkedNames(entity);
			foreach (string name in SplitNames(propValue))
			{
				if (linked.Contains(name))
					continue;
				Entity destination = FindClassifier(entity, name);
				if (destination == null || !((Container)entity).canCreateChildEntity(linkRegClass, TemplateHelper.CreateTemplateForLink(entity, destination)))
					return false;
			}
			return true;
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Entity entity = element as Entity;
			if (entity == null)
				return null;
			ArrayList names = SplitNames(propValue);
			foreach (Entity link in PerformerUtils.FindChildLinks(entity, linkRegClass))
			{
				Entity destination = ((ModelLink)link).Destination as Entity;
				if (destination == null || !names.Contains(destination.getPropertyValue("$qualified_name")))
					link.delete();
			}
			Hashset linked = LinkedNames(entity);
			foreach (string name in names)
			{
				Entity destination = linked.Contains(name) ? null : FindClassifier(entity, name);
				if (destination != null)
					((Container)entity).createChildEntity(linkRegClass, TemplateHelper.CreateTemplateForLink(entity, destination));
			}
			return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propName, GetValue(element, propName), element);
		}

		/// <summary>The qualified names the element's links of this kind point to.</summary>
		private Hashset LinkedNames(Entity entity)
		{
			Hashset names = new Hashset();
			foreach (Entity link in PerformerUtils.FindChildLinks(entity, linkRegClass))
			{
				Entity destination = ((ModelLink)link).Destination as Entity;
				if (destination != null)
					names.Add(destination.getPropertyValue("$qualified_name"));
			}
			return names;
		}

		/// <summary>A classifier of this name in the element's project that its links of this kind
		/// may point to, and to which the link made is of this kind (GeneralizationLinkHelper: a
		/// class pointing to an interface implements it, any other pair generalizes).</summary>
		private Entity FindClassifier(Entity entity, string qualifiedName)
		{
			Entity found = ProjectUtils.FindEntityByQName(qualifiedName, entity);
			if (found == null || new GeneralizationLinkHelper().AdjustLinkRegistrationClass(entity, found, linkRegClass) != linkRegClass)
				return null;
			string[] destinations = (string[])MetaInfoUtils.GetMetaInfo(entity).getLinkDestinations(linkRegClass);
			return destinations != null && Array.IndexOf(destinations, found.getMetaInfo().TheRegistrationClass) >= 0 ? found : null;
		}

		private static ArrayList SplitNames(string value)
		{
			ArrayList names = new ArrayList();
			if (value == null)
				return names;
			foreach (string part in value.Split(','))
			{
				string name = part.Trim();
				if (name.Length > 0 && !names.Contains(name))
					names.Add(name);
			}
			return names;
		}
	}

	/// <summary>"$ExtendsText": the classifiers the generalization links name ("@mod__extends").</summary>
	public class ExtendsTextPropertyPerformer : InheritanceTextPropertyPerformer
	{
		public ExtendsTextPropertyPerformer() : base("$ExtendsText", "rc:design:GeneralizationLink", "@mod__extends")
		{
		}
	}

	/// <summary>"$ImplementsText": the interfaces the implementation links name ("@mod__implements").</summary>
	public class ImplementsTextPropertyPerformer : InheritanceTextPropertyPerformer
	{
		public ImplementsTextPropertyPerformer() : base("$ImplementsText", "rc:design:ImplementationLink", "@mod__implements")
		{
		}
	}
}
