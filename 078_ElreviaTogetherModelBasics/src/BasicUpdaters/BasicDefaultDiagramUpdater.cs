using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;


namespace Elrevia.Together.ModelBasics.BasicUpdaters
{
	/// <summary> Updater for the default class diagram. It makes sure that all root
	/// nodes or nodes that have diagrams with default layouts come under the default
	/// class diagram node.It get the root nodes - entities and reference collections
	/// from the project and all the child nodes from the default class diagram. Then
	/// for each root node that is not an element of the class diagram, we add it
	/// under the class diagram.</summary>
	public class BasicDefaultDiagramUpdater : ReferenceCollectionUpdater
	{
		/// <summary>
		/// Combines the diagram's own children, the project entities whose $registrationClass the
		/// metadata accepts as a child node, and the project's other collections. The diagram
		/// itself is left out so it does not list itself, and duplicates are not removed.
		/// </summary>
		public override EntityEnumeration getChildReferenceEntities(ReferenceCollection refColl)
		{
			MetaInfo metaInfo = refColl.getMetaInfo();
			ArrayList list = new ArrayList();
	  
			// Get the child nodes of class diagram. 
			EntityEnumeration classDiagramChildren = base.getChildReferenceEntities(refColl);
			while (classDiagramChildren.hasMoreElements())
			{
				list.Add(classDiagramChildren.next());
			}
		  
			// Get the entities from the project.
			Entity project = refColl.getParent();
			EntityEnumeration projectChildren = project.childEntities();
			while (projectChildren.hasMoreElements())
			{
				Entity child = projectChildren.next();
		  
				string metaClass = child.getPropertyValue("$registrationClass");
				if (metaInfo.canHaveChildNode(metaClass)) 
				{
					list.Add(child);
				}
			}
		  
			// Get all the child diagrams.
			ReferenceCollectionEnumeration rcollEnum = project.childReferenceCollections();
			while (rcollEnum.hasMoreElements())
			{
				ReferenceCollection child = rcollEnum.next();
				// The object casts force a reference comparison, so any overloaded equality
				// operator is not used.
				if ((object)child != (object)refColl)
					list.Add(child);
			}
			
			return EnumerationConverter.CreateEntityEnumeration(list);
		}
  }
}
