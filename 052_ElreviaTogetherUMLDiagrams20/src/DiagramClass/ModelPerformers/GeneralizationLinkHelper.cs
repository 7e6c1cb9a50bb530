/*
 * Supplies UML 2.0 generalization knowledge to the shared generalization performers: which link
 * kind to use between two classifiers, whether such a link already exists, which design-model
 * property a link kind maps to, and whether one classifier already inherits from another. The link
 * kind depends only on whether each end has the design interface meta type. Every query treats
 * Generalization20 and Implementation20 as the two inheritance link metaclasses.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{

	internal class GeneralizationLinkHelper : IGeneralizationLinkHelper
	{
		/// <summary>
		/// Example: a class source with an interface destination gives Implementation20, while
		/// class to class, interface to interface and interface to class all give Generalization20.
		/// If either end is missing, the incoming metaclass is returned unchanged.
		/// </summary>
		public string AdjustLinkRegistrationClass(Entity source, Entity destination, string childMetaclass)
		{
			string ret = null;
			if (source == null || destination == null) 
			{
				return childMetaclass;
			}
			bool srcInterface = IsInterface(source);
			bool destInterface = IsInterface(destination);
			if (!srcInterface && destInterface)
			{
				ret = "Implementation20";
			}
			else 
			{
				ret = "Generalization20";
			}
			return ret; 
		}

		/// <summary>
		/// Makes the same decision as AdjustLinkRegistrationClass and returns it as the link
		/// metaclass, because the registration class and metaclass strings coincide here.
		/// </summary>
		public string AdjustLinkMetaclass (Entity source, Entity destination, string childMetaclass)
		{
            string ret = null;
            if (source == null || destination == null)
            {
                return childMetaclass;
            }
            bool srcInterface = IsInterface(source);
            bool destInterface = IsInterface(destination);
            if (!srcInterface && destInterface)
            {
                ret = "Implementation20";
            }
            else
            {
                ret = "Generalization20";
            }
            return ret; 
		}



		/// <summary>
		/// Scans only the direct children of parent for an inheritance link of either kind with the
		/// same source and destination; a null destination always reports that no link exists.
		/// </summary>
		public bool IsLinkExists(Entity parent, Entity source, Entity destination)
		{
			if (destination == null)
			{
				return false;
			}
			bool exists = false;
			EntityEnumeration children = parent.children();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				string childMeta = child.getUniqueName().getMetaclass();
				if (("Generalization20" == childMeta) || ("Implementation20" == childMeta))
				{
					if ((((OpenAPI3.Model.Elements.Link)child).Source == source) && (((OpenAPI3.Model.Elements.Link)child).Destination == destination)) 
					{
						exists = true;
						break;
					}
				}
			}
			return exists;
		}

		public bool IsInterface(Entity entity)
		{
			return (MetaInfoUtils.GetMetaType(entity) == "mt:design:Interface");
		}

		public string GetDSPropertyName(string linkMetaclass)
		{
			// Any metaclass other than Generalization20, including Implementation20 or an unknown
			// value, maps to @mod__implements.
			return (linkMetaclass == "Generalization20" ? "@mod__extends" : "@mod__implements");
		}

        public string[] InheritanceLinkMetaClasses
        {
            get { return _SupportedMetaclassesArray; }
        }

        public bool IsInheritanceExists(Entity clazz, Entity superClass)
        {
            return IsInheritanceExists(clazz, superClass, new Hashset());
        }

        /// <summary>
        /// Depth-first walk from clazz along the destinations of its inheritance links, where
        /// visited stops the walk on cycles. Example: if A extends B and B implements C, a query
        /// for A and C checks A's link to B, recurses into B, and matches B's link to C.
        /// </summary>
        private bool IsInheritanceExists(Entity clazz, Entity superClass, Hashset visited)
        {
            bool exists = false;
            if (clazz == null)
            {
                return false;
            }
            if (visited.Contains(clazz))
            {
                return false;
            }
            visited.Add(clazz);
            EntityEnumeration children = clazz.children();
            // The loop ends as soon as any branch finds superClass.
            while (children.hasMoreElements() && (!exists))
            {
                Entity child = children.next();
                string childMeta = child.getUniqueName().getMetaclass();
                if (("Generalization20" == childMeta) || ("Implementation20" == childMeta))
                {
                    if (superClass.Equals(((OpenAPI3.Model.Elements.Link)child).Destination))
                    {
                        exists = true;
                    }
                    else
                    {
                        exists = IsInheritanceExists(((OpenAPI3.Model.Elements.Link)child).Destination as Entity, superClass, visited);
                    }
                }
            }
            return exists;
        }

        private static string[] _SupportedMetaclassesArray =
        {
            "Generalization20",
            "Implementation20"
        };
	}
	
}
