/*
 * Widens the children that the updater lists for a namespace diagram to take in the namespace's
 * own entities as well.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.ModelBasics.BasicUpdaters;

namespace Elrevia.Together.DiagramClass.Update
{
	public class NamespaceDiagramUpdater : ReferenceCollectionUpdater
	{
		/// <summary>Returns a EntityEnumeration containing all the ChildReference plus all the child created direcltly within the namespace
		///</summary>
		public override EntityEnumeration getChildReferenceEntities(ReferenceCollection refColl)
		{
			EntityEnumeration childReferencesEnum = base.getChildReferenceEntities(refColl);

			Entity entity = refColl.getParent();
			// Entities owned by the collection's parent entity are appended after the base child
			// references, in order. Entries present in both are not deduplicated.
			EntityEnumeration classifiersEnum = entity.childEntities();
			ArrayList refL = new ArrayList();
			while(childReferencesEnum.hasMoreElements())
				refL.Add(childReferencesEnum.next());
			while(classifiersEnum.hasMoreElements())
				refL.Add(classifiersEnum.next());
			// The merged list is wrapped back into a single EntityEnumeration.
			return EnumerationConverter.CreateEntityEnumeration(refL);
		}
	}
}
