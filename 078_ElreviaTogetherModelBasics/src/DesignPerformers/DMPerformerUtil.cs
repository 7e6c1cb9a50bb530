using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// The design performers' shared lookups between a model element and its element in the
	/// design storage (057's DSModelImpl): written from their callers, as BasicPerformer and
	/// 044's diagram actions look an element up.
	/// </summary>
	public sealed partial class DMPerformerUtil
	{
		private DMPerformerUtil() { }

		/// <summary>The design element of a model element: by its model id, else by the uid its uin holds.</summary>
		public static IDSElement FindDSElement(Element element)
		{
			if (element == null)
				return null;
			IDSModel model = DesignModelAccess.Model;
			IDSElement result = model.FindById(element.getUniqueName().getID());
			if (result == null)
				result = model.FindByUid(DSUtils.UinHelper.getUid(element.getUniqueName().getUin()));
			return result;
		}

		/// <summary>A design property's flag ("True"/"true", as BooleanPropertyPerformer keeps it) is set.</summary>
		public static bool IsTrueValue(string value)
		{
			return string.Equals(value, bool.TrueString, System.StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>A model entity made of a design element takes its id onto that element, so
		/// FindDSElement finds it by id from then on.</summary>
		public static void BindWithModel(Entity entity)
		{
			IDSElement dsElement = FindDSElement(entity);
			if (dsElement != null)
				dsElement.Id = entity.getUniqueName().getID();
		}

		/// <summary>The backslash-separated path from the outermost package or project down to the
		/// entity ("P\A\B"); null past the first ancestor that is neither.</summary>
		public static string GetProjectPackagePath(Entity entity)
		{
			if (entity == null)
				return null;
			string metaclass = entity.getUniqueName().getMetaclass();
			if (!"Package".Equals(metaclass) && !"Project".Equals(metaclass))
				return null;
			string path = entity.getUniqueName().getName();
			if (path == null)
				return null;
			string parentPath = GetProjectPackagePath(entity.getParent());
			return parentPath == null ? path : parentPath + @"\" + path;
		}

		/// <summary>A copy or a moved element's reference takes the design properties (what its
		/// diagram shows of it) of the original reference: its design element's properties but the
		/// metaclass and name, which are the copy's own.</summary>
		public static void CopyDesignProperies(Reference destination, Reference source)
		{
			IDSElement from = FindDSElement(source);
			IDSElement to = FindDSElement(destination);
			if (from == null || to == null || from == to)
				return;
			IDictionaryEnumerator properties = from.getProperties();
			while (properties.MoveNext())
			{
				string name = properties.Key as string;
				if (name != null && name != "$metaclass" && name != "$name")
					to.setProperty(name, properties.Value as string);
			}
		}

		/// <summary>The design links (dependencies drawn on the diagrams, kept in the packages of the
		/// design storage) whose source or destination still names an entity by its uin before a move
		/// or rename name it by its uin now.</summary>
		public static void ResetDependencyParticipants(Entity entity, string oldUin)
		{
			if (entity == null || oldUin == null)
				return;
			string oldUid = DSUtils.UinHelper.getUid(oldUin);
			string newUid = DSUtils.UinHelper.getUid(entity.getUniqueName().getUin());
			if (oldUid == newUid)
				return;
			foreach (IDSElement root in DesignModelAccess.Model.GetRoots())
				ResetDependencyParticipants(root, oldUid, newUid);
		}

		/// <summary>The same for the design links that name a participant by its whole uin (written
		/// from its caller, 026's PostNamePropertyPerformer, which passes the element's uin now and the
		/// uin it had before the rename).</summary>
		public static void ResetDependencyLinkParticipantsTwo(string newUin, string oldUin)
		{
			if (newUin == null || oldUin == null || newUin == oldUin)
				return;
			foreach (IDSElement root in DesignModelAccess.Model.GetRoots())
				ResetDependencyParticipants(root, oldUin, newUin);
		}

		private static void ResetDependencyParticipants(IDSElement element, string oldUid, string newUid)
		{
			foreach (IDSElement child in element.GetChildElements())
			{
				IDSDiagramElement link = child as IDSDiagramElement;
				if (link != null && link.IsLink)
				{
					if (link.getSource() == oldUid)
						link.setSource(newUid);
					if (link.getDestination() == oldUid)
						link.setDestination(newUid);
				}
				ResetDependencyParticipants(child, oldUid, newUid);
			}
		}

		/// <summary>A link template carrying one element property (as 044's create actions give
		/// them in "ElementProperties"), which the link create performers read.</summary>
		private static Entity GetLinkTemplate(string propName, string propValue)
		{
			Entity template = ModelAccess.getInstance().createEntityTemplate();
			Hashtable properties = new Hashtable();
			if (propValue != null)
				properties[propName] = propValue;
			template.setObjectPropertyValue("ElementProperties", properties);
			return template;
		}

		/// <summary>The template of a dependency link of that stereotype (null for a plain dependency).</summary>
		public static Entity GetTemplateForStereotype(string stereotype)
		{
			return GetLinkTemplate("@stereotype", stereotype);
		}

		/// <summary>The template of an association link of the kind ("@link": association,
		/// aggregation ...) that the link (or the link a reference shows) has.</summary>
		public static Entity GetAssociationLinkTemplate(Element link)
		{
			Entity entity = ModelSearchHelper.GetEntity(link);
			return GetLinkTemplate("@link", entity == null ? null : entity.getPropertyValue("@link"));
		}

		/// <summary>The template of a dependency link of the stereotype that the link (or the
		/// link a reference shows) has.</summary>
		public static Entity GetDependencyLinkTemplate(Element link)
		{
			Entity entity = ModelSearchHelper.GetEntity(link);
			return GetTemplateForStereotype(entity == null ? null : entity.getPropertyValue("@stereotype"));
		}

		/// <summary>Moves a model element into a container (an entity, or a diagram's reference
		/// collection) through the model's copy helper; null when the model refuses.</summary>
		public static Element MoveElement(Element element, Entity container, Entity template)
		{
			if (element == null || container == null)
				return null;
			return ModelAccess.getInstance().getCopyHelper().MoveTo(element, container, template);
		}
	}

	/// <summary>
	/// The descriptor of a model entity made of a design element: its metaclass and name are the
	/// element's, its uin the design uin of the element (DSUtils.UinHelper).
	/// </summary>
	public class DesignUniqueNameDescriptorAdapter : Elrevia.Together.OpenAPI3.Model.Utils.UniqueName.UniqueNameDescriptorAdapter
	{
		private IDSElement dsElement;

		private string parentUin;
		private int autoSourceId = -1;

		public DesignUniqueNameDescriptorAdapter(IDSElement dsElement)
			: base(dsElement.getProperty("$metaclass"), dsElement.getProperty("$name"))
		{
			this.dsElement = dsElement;
		}

		/// <summary>A design element (a package, a project's package) under the metaclass the
		/// model gives it, with the element's name.</summary>
		public DesignUniqueNameDescriptorAdapter(IDSElement dsElement, string metaclass)
			: this(dsElement, metaclass, dsElement.getProperty("$name"), null)
		{
		}

		/// <summary>A design element under a metaclass and name of the caller's, in the model
		/// element of the parent uin (null: where the performer puts it).</summary>
		public DesignUniqueNameDescriptorAdapter(IDSElement dsElement, string metaclass, string name, string parentUin)
			: base(metaclass, name)
		{
			this.dsElement = dsElement;
			this.parentUin = parentUin;
		}

		public override string getUin()
		{
			return DSUtils.UinHelper.getUin(dsElement);
		}

		public override string getParentUin()
		{
			return parentUin;
		}

		/// <summary>The model id of the entity a default diagram belongs to.</summary>
		public void setAutoSourceId(int id)
		{
			autoSourceId = id;
		}

		public override int getAutoSourceId()
		{
			return autoSourceId;
		}
	}
}
