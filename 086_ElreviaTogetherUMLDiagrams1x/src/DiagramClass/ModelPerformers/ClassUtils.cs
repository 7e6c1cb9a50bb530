using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Names of the class diagram's elements as their properties show them. Written from its
	/// callers (086's LinkedPropertyPerformer).
	/// </summary>
	public class ClassUtils
	{
		/// <summary>
		/// The name under which an element's property shows the element it links to (a use case's
		/// behavior, an attribute's type): the linked element's name, which the property's setter
		/// finds again in the design project (038's ProjectUtils.FindEntityByQName); "" for none.
		/// </summary>
		public static string GetClassName(Entity entity, Entity referencedType)
		{
			return referencedType == null ? "" : referencedType.getPropertyValue("$name");
		}

		/// <summary>
		/// The two halves of an association class (written from its caller, 026's
		/// PostAssociationClassNamePropertyPerformer, and the design class model performers): the
		/// class and the link aspect its connector (an AssociationClassConnectorAspect link, a child
		/// of the class) points to, found from either half; a half not found is null. The halves are
		/// known by their meta info's metaclass, as a design element's uin carries its registration
		/// class ("rc:design:AssociationClass") where the source model's carries the metaclass.
		/// </summary>
		public static AssociationClass CollectAssociationClass(Entity entity)
		{
			if (entity.getMetaInfo().TheMetaclass == "AssociationClass")
			{
				EntityEnumeration children = entity.childEntities();
				while (children.hasMoreElements())
				{
					Elrevia.Together.OpenAPI3.Model.Elements.Link connector = children.next() as Elrevia.Together.OpenAPI3.Model.Elements.Link;
					if (connector != null && ((Entity)connector).getMetaInfo().TheMetaclass == CONNECTOR)
						return new AssociationClass(entity, connector.Destination as Entity);
				}
				return new AssociationClass(entity, null);
			}
			foreach (Entity link in ModelAccess.getInstance().GetIncomingLinks(entity))
				if (link.getMetaInfo().TheMetaclass == CONNECTOR)
					return new AssociationClass(((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Source as Entity, entity);
			return new AssociationClass(null, entity);
		}

		private const string CONNECTOR = "AssociationClassConnectorAspect";
	}

	/// <summary>An association class's class and link aspect (see ClassUtils.CollectAssociationClass).</summary>
	public class AssociationClass
	{
		private Entity myClass;
		private Entity myLinkAspect;

		public AssociationClass(Entity cls, Entity linkAspect)
		{
			myClass = cls;
			myLinkAspect = linkAspect;
		}

		public Entity Class
		{
			get { return myClass; }
		}

		public Entity LinkAspect
		{
			get { return myLinkAspect; }
		}
	}
}
