using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// The class diagram's rules for its generalization and implementation links, which the
	/// generalization link and pre-delete performers delegate to: a class or association class
	/// pointing to an interface implements it, any other pair generalizes; the declaring
	/// element's design element keeps the targets as "@mod__extends" or "@mod__implements".
	/// Written from its callers and IGeneralizationLinkHelper, as 052's helper is for the UML 2.0
	/// links.
	/// </summary>
	internal class GeneralizationLinkHelper : IGeneralizationLinkHelper
	{
		private static readonly string[] inheritanceLinkMetaclasses = { "Generalization Link", "Implementation Link" };

		public string AdjustLinkMetaclass(Entity source, Entity destination, string childRegclass)
		{
			if (source == null || destination == null)
				return childRegclass;
			return !IsInterface(source) && IsInterface(destination) ? "Implementation Link" : "Generalization Link";
		}

		public string AdjustLinkRegistrationClass(Entity source, Entity destination, string childRegclass)
		{
			if (source == null || destination == null)
				return childRegclass;
			return !IsInterface(source) && IsInterface(destination) ? "rc:design:ImplementationLink" : "rc:design:GeneralizationLink";
		}

		public bool IsLinkExists(Entity parent, Entity source, Entity destination)
		{
			if (destination == null)
				return false;
			EntityEnumeration children = parent.children();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				if (System.Array.IndexOf(inheritanceLinkMetaclasses, child.getUniqueName().getMetaclass()) >= 0
					&& ((OpenAPI3.Model.Elements.Link)child).Source == source && ((OpenAPI3.Model.Elements.Link)child).Destination == destination)
					return true;
			}
			return false;
		}

		public bool IsInterface(Entity entity)
		{
			return MetaInfoUtils.GetMetaType(entity) == "mt:design:Interface";
		}

		public string GetDSPropertyName(string linkMetaclass)
		{
			return linkMetaclass == "Generalization Link" ? "@mod__extends" : "@mod__implements";
		}

		public bool IsInheritanceExists(Entity clazz, Entity superClass)
		{
			return IsInheritanceExists(clazz, superClass, new Hashset());
		}

		/// <summary>Follows the inheritance links up from clazz; visited stops a cycle.</summary>
		private bool IsInheritanceExists(Entity clazz, Entity superClass, Hashset visited)
		{
			if (clazz == null || visited.Contains(clazz))
				return false;
			visited.Add(clazz);
			EntityEnumeration children = clazz.children();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				if (System.Array.IndexOf(inheritanceLinkMetaclasses, child.getUniqueName().getMetaclass()) < 0)
					continue;
				Element destination = ((OpenAPI3.Model.Elements.Link)child).Destination;
				if (superClass.Equals(destination) || IsInheritanceExists(destination as Entity, superClass, visited))
					return true;
			}
			return false;
		}

		public string[] InheritanceLinkMetaClasses
		{
			get { return inheritanceLinkMetaclasses; }
		}
	}
}
