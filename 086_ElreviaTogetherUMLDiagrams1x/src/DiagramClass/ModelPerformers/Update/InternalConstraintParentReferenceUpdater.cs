/*
 * Supplies the child entities that count for a reference to a container. It walks the referenced
 * entity's children and keeps every one whose metaclass is not "Constraint", returning them in
 * their original order as a new enumeration.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.ModelBasics.BasicUpdaters;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update
{
    /// <summary>
    /// An updater for the corresponding constraint reference.
    /// </summary>
    public class InternalConstraintParentReferenceUpdater : NodeReferenceUpdater
	{
		public override EntityEnumeration getChildReferenceEntities(Reference reference, ReferenceCollection refColl)
		{
			ArrayList rc = new ArrayList();
			// The cast has no check, so the referenced entity must be a Container.
			EntityEnumeration entities = ((Container)(reference.getEntity())).childEntities();
			while (entities.hasMoreElements())
			{
				Entity _entity = entities.next();
                if (_entity.getUniqueName().getMetaclass() != "Constraint")
                {
					rc.Add(_entity);
				}
			}
			return EnumerationConverter.CreateEntityEnumeration(rc);
		}
	}
}
